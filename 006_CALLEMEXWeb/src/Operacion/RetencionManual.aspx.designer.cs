namespace CALLEMEX.Web.Operacion
{
    public partial class RetencionManual
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;

        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtFechaDesde;

        protected global::System.Web.UI.WebControls.TextBox txtNombreCia;

        protected global::System.Web.UI.WebControls.TextBox txtRazonSocialCia;

        protected global::System.Web.UI.WebControls.TextBox txtRuc;

        protected global::System.Web.UI.WebControls.TextBox txtRazonSocialCli;

        protected global::System.Web.UI.WebControls.TextBox txtDocumentoCli;
    }
}
