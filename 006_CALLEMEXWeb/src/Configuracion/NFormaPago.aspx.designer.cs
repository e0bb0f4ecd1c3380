namespace CALLEMEX.Web.Configuracion
{
    public partial class NFormaPago
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TextBox txtCodigo;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtCodigo;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtCodigo;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtDescripcion;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtDescripcion;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
