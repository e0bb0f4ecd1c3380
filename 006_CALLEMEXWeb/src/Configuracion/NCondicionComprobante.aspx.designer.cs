namespace CALLEMEX.Web.Configuracion
{
    public partial class NCondicionComprobante
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TextBox txtCondicionTipoComprobante;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtCondicionTipoComprobante;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtCondicionTipoComprobante;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtDescripcion;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtDescripcion;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
