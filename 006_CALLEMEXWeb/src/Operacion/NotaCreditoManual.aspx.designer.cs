namespace CALLEMEX.Web.Operacion
{
    public partial class NotaCreditoManual
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;

        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;

        protected global::System.Web.UI.WebControls.DropDownList cboComprobanteModi;
    }
}
