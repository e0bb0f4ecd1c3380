namespace CALLEMEX.Web.Operacion
{
    public partial class GuiaRemisionManual
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtNombreCia;
        protected global::System.Web.UI.WebControls.TextBox txtRazonSocialCia;
        protected global::System.Web.UI.WebControls.TextBox txtRuc;
        protected global::System.Web.UI.WebControls.TextBox txtRazonSocialTrans;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentoTrans;
        protected global::System.Web.UI.WebControls.TextBox txtPlaca;
        protected global::System.Web.UI.WebControls.TextBox txtPuntoPartida;
        protected global::System.Web.UI.WebControls.TextBox txtComprobanteVenta;
        protected global::System.Web.UI.WebControls.TextBox txtNumeroAutorizacion;
        protected global::System.Web.UI.WebControls.TextBox txtMotivo;
        protected global::System.Web.UI.WebControls.TextBox txtDestino;
        protected global::System.Web.UI.WebControls.TextBox txtRazonSocialDest;
        protected global::System.Web.UI.WebControls.TextBox txtIdentificacion;
        protected global::System.Web.UI.WebControls.TextBox txtRuta;
    }
}
