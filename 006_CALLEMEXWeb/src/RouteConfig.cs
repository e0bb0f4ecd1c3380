/*
 * Enables ASP.NET Friendly URLs with default settings on the given route table, so pages can be
 * requested without the .aspx extension.
 */
using System.Web;
using System.Web.Routing;
using Microsoft.AspNet.FriendlyUrls;

namespace CALLEMEX.Web
{
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            var settings = new FriendlyUrlSettings();
            routes.EnableFriendlyUrls(settings);
        }
    }
}
