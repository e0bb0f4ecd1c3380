// Stand-in for the Microsoft.AspNet.FriendlyUrls library: only the members this project calls.
using System.Security.Principal;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;

namespace Microsoft.AspNet.FriendlyUrls
{
    /// <summary>Options for <see cref="FriendlyUrlsRouteCollectionExtensions.EnableFriendlyUrls"/>; the project only uses the defaults.</summary>
    public class FriendlyUrlSettings
    {
    }

    public static class FriendlyUrlsRouteCollectionExtensions
    {
        /// <summary>Serves extensionless URLs such as /Main or /Operacion/Anulacion from the matching .aspx page.</summary>
        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            routes.Add("AspNet.FriendlyUrls", new FriendlyUrlRoute());
        }
    }

    /// <summary>Matches a request path without extension to the longest existing "path.aspx"; later segments are kept as route values.</summary>
    internal sealed class FriendlyUrlRoute : RouteBase
    {
        internal const string PageToken = "FriendlyUrlPage";

        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            string path = httpContext.Request.AppRelativeCurrentExecutionFilePath?.TrimEnd('/');
            if (string.IsNullOrEmpty(path) || path == "~" || VirtualPathUtility.GetExtension(path).Length > 0) return null;
            VirtualPathProvider provider = HostingEnvironment.VirtualPathProvider;
            if (provider == null) return null;
            for (string candidate = path; candidate.Length > 2; candidate = candidate.Substring(0, candidate.LastIndexOf('/')))
            {
                string page = candidate + ".aspx";
                if (!provider.FileExists(page)) continue;
                var data = new RouteData(this, new FriendlyUrlRouteHandler());
                data.DataTokens[PageToken] = page;
                if (candidate.Length < path.Length) data.Values["segments"] = path.Substring(candidate.Length + 1);
                return data;
            }
            return null;
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values) => null;
    }

    /// <summary>Builds the page found by <see cref="FriendlyUrlRoute"/>, applying the URL authorization rules of the .aspx path.</summary>
    internal sealed class FriendlyUrlRouteHandler : IRouteHandler
    {
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            string page = (string)requestContext.RouteData.DataTokens[FriendlyUrlRoute.PageToken];
            HttpContextBase http = requestContext.HttpContext;
            IPrincipal user = http.User ?? new GenericPrincipal(new GenericIdentity(string.Empty), new string[0]);
            if (!UrlAuthorizationModule.CheckUrlAccessForPrincipal(page, user, http.Request.HttpMethod)) return new UnauthorizedHandler();
            return (IHttpHandler)BuildManager.CreateInstanceFromVirtualPath(page, typeof(Page));
        }

        /// <summary>Answers 401 so that forms authentication sends the user to the login page.</summary>
        private sealed class UnauthorizedHandler : IHttpHandler
        {
            public bool IsReusable => true;
            public void ProcessRequest(HttpContext context) => context.Response.StatusCode = 401;
        }
    }
}
