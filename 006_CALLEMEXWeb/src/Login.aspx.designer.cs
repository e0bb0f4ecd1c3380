namespace CALLEMEX.Web
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage imgLogo;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmLogin;

        protected global::System.Web.UI.WebControls.TextBox username;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        protected global::System.Web.UI.WebControls.TextBox password;

        protected global::System.Web.UI.WebControls.Button btnLogin;

        protected global::System.Web.UI.WebControls.LinkButton HlClave;
    }
}
