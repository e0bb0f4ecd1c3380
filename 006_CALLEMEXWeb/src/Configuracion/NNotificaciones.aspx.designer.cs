namespace CALLEMEX.Web.Configuracion
{
    public partial class NNotificaciones
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TextBox txtTitulo;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtTitulo;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtTitulo;

        protected global::System.Web.UI.WebControls.TextBox txtMensaje;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtMensaje;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtMensaje;

        protected global::System.Web.UI.WebControls.CheckBox chkActivo;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
