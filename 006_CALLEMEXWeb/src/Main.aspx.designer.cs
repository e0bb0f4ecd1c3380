namespace CALLEMEX.Web
{
    public partial class Main
    {
        protected global::System.Web.UI.Timer Timer1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblFactura;

        protected global::System.Web.UI.WebControls.Label lblNotaCredito;

        protected global::System.Web.UI.WebControls.Label lblNotaDebito;

        protected global::System.Web.UI.WebControls.Label lblGuiaRemision;

        protected global::System.Web.UI.WebControls.Label lblRetenciones;

        protected global::System.Web.UI.WebControls.Label lblLiquidacionCompras;

        protected global::System.Web.UI.WebControls.Label lblRecepcionFactura;

        protected global::System.Web.UI.WebControls.Label lblRecepcionNotaCredito;

        protected global::System.Web.UI.WebControls.Label lblRecepcionNotaDebito;

        protected global::System.Web.UI.WebControls.Label lblRecepcionGuiaRemision;

        protected global::System.Web.UI.WebControls.Label lblRecepcionRetencion;

        protected global::System.Web.UI.WebControls.Label lblRecepcionLiquidacionCompras;

        protected global::System.Web.UI.WebControls.Label lblTotalVentas;

        protected global::System.Web.UI.WebControls.Label lblTotalClientes;

        protected global::System.Web.UI.WebControls.Panel PnlNoData;

        protected global::System.Web.UI.WebControls.GridView gvComprobanteDash;
    }
}
