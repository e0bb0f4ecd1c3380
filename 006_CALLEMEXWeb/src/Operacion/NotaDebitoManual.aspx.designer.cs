namespace CALLEMEX.Web.Operacion
{
    public partial class NotaDebitoManual
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;

        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtFechaDesde;

        protected global::System.Web.UI.WebControls.TextBox txtNombreCia;

        protected global::System.Web.UI.WebControls.TextBox txtRazonSocialCia;

        protected global::System.Web.UI.WebControls.TextBox txtRuc;

        protected global::System.Web.UI.WebControls.TextBox txtRazonSocialCli;

        protected global::System.Web.UI.WebControls.TextBox txtDocumentoCli;

        protected global::System.Web.UI.WebControls.DropDownList cboComprobanteModi;

        protected global::System.Web.UI.WebControls.TextBox txtComprobante;

        protected global::System.Web.UI.WebControls.TextBox txtFechaEmisionModi;
    }
}
