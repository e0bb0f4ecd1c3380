namespace CALLEMEX.Web.Configuracion
{
    public partial class NEstablecimiento
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TextBox txtEstablecimiento;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtEstablecimiento;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtEstablecimiento;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtDescripcion;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtDescripcion;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
