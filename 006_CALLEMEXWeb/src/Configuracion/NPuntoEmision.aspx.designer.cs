namespace CALLEMEX.Web.Configuracion
{
    public partial class NPuntoEmision
    {
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtPuntoEmision;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtPuntoEmision;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtPuntoEmision;
        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtDescripcion;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtDescripcion;
        protected global::System.Web.UI.WebControls.Button btnGuardar;
        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
