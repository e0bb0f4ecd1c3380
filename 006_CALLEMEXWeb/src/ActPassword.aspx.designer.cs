namespace CALLEMEX.Web
{
    public partial class ActPassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmLogin;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgLogo;

        protected global::System.Web.UI.WebControls.TextBox password;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator epassword;

        protected global::System.Web.UI.WebControls.TextBox passwordConfirm;

        protected global::System.Web.UI.WebControls.Button btnActualizar;

        protected global::System.Web.UI.WebControls.Label msg;

        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
