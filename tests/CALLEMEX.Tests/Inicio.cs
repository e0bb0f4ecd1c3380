using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace CALLEMEX.Tests
{
    internal static class Inicio
    {
        /// <summary>
        /// Makes the test domain an ASP.NET application rooted at the output folder before anything
        /// touches System.Web, so configuration is read from its Web.config as the site's is.
        /// </summary>
        [ModuleInitializer]
        internal static void Iniciar()
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain.CurrentDomain.SetData(".appPath", raiz);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".hostingVirtualPath", "/");
            AppDomain.CurrentDomain.SetData(".hostingInstallDir", raiz);
            AppDomain.CurrentDomain.SetData(".appId", "CALLEMEX.Tests");
        }
    }
}
