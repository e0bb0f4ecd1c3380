// Stand-in for the Microsoft.AspNet.FriendlyUrls library: only the members this project calls.
using System.Web;

namespace Microsoft.AspNet.FriendlyUrls.Resolvers
{
    /// <summary>Desktop-only: there are no mobile views, so no request is ever a mobile view.</summary>
    public static class WebFormsFriendlyUrlResolver
    {
        public static bool IsMobileView(HttpContextBase httpContext) => false;
    }
}
