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
