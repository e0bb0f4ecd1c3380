/*
 * Code-behind for a control that shows whether the request is in the mobile or desktop view and
 * builds a link to the other view through the FriendlyUrls switch-view route. The control hides
 * itself when that route is not registered.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.AspNet.FriendlyUrls.Resolvers;
using System.Web.Routing;

namespace CALLEMEX.Web
{
    public partial class ViewSwitcher : System.Web.UI.UserControl
    {
        protected string CurrentView { get; private set; }
        protected string AlternateView { get; private set; }
        protected string SwitchUrl { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The FriendlyUrls resolver decides mobile or desktop from the current request
            // context.
            bool isMobileView = WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(Context));
            this.CurrentView = isMobileView ? "Mobile" : "Desktop";
            this.AlternateView = isMobileView ? "Desktop" : "Mobile";

            const string RouteName = "AspNet.FriendlyUrls.SwitchView";
            RouteBase switchRoute = RouteTable.Routes[RouteName];
            // Without the route no switch URL can be built, so the control is hidden.
            if (switchRoute == null)
            {
                this.Visible = false;
                return;
            }

            this.SwitchUrl = GetRouteUrl(RouteName, new { view = this.AlternateView, decision = true });
            // Adds the current raw URL, URL-encoded, as ReturnUrl, joining with & when the route
            // URL already has a query string and with ? when it does not.
            this.SwitchUrl = this.SwitchUrl + (this.SwitchUrl.Contains("?") ? "&" : "?") + "ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl);
        }
    }
}
