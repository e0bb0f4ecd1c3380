namespace CALLEMEX.Web.Configuracion
{
    public partial class NImpuesto
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TextBox txtImpuesto;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtImpuesto;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtImpuesto;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtDescripcion;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtDescripcion;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
