namespace CALLEMEX.Web.Configuracion
{
    public partial class NParametros
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TextBox txtNombre;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtNombre;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtNombre;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtDescripcion;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtDescripcion;

        protected global::System.Web.UI.WebControls.DropDownList cboTipoParametro;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vcboTipoParametro;

        protected global::System.Web.UI.WebControls.TextBox txtValor1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtValor1;

        protected global::System.Web.UI.WebControls.TextBox txtValor2;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
