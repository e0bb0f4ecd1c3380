using System.Collections;
using System.IO;
using System.Web;
using System.Web.SessionState;
using CALLEMEX.DLL;

namespace CALLEMEX.Tests
{
    /// <summary>
    /// Sets HttpContext.Current to a request from Chrome with a session, as the site gives the code.
    /// </summary>
    public static class Contexto
    {
        // Entity Framework reads its configuration once: read it before any request is current,
        // since a request built here can't be mapped to the application's Web.config.
        static Contexto()
        {
            HttpContext.Current = null;
            _ = BaseDatos.Cadena;
        }

        public static HttpContext Crear(LoggedUser usuario = null)
        {
            var request = new HttpRequest("Main.aspx", "http://127.0.0.1/Main.aspx", "");
            request.Browser = new HttpBrowserCapabilities
            {
                Capabilities = new Hashtable { { "browser", "Chrome" }, { "version", "120.0" }, { "majorversion", "120" },
                    { "minorversion", "0" }, { "type", "Chrome120" }, { "platform", "Unix" }, { "ismobiledevice", "false" } }
            };
            var context = new HttpContext(request, new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("prueba",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.Session["LoggedUser"] = usuario;
            HttpContext.Current = context;
            return context;
        }
    }
}
