/*
 * Registers the application's URL routes once, when the application starts, through RouteConfig.
 */
using System;
using System.Web;
using System.Web.Routing;

namespace CALLEMEX.Web
{
    public class Global : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
