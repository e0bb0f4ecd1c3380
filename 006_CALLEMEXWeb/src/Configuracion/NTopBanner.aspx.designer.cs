namespace CALLEMEX.Web.Configuracion
{
    public partial class NTopBanner
    {
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtDescripcion;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtDescripcion;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtDescripcion;
        protected global::System.Web.UI.WebControls.TextBox txtHtml;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtHtml;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtHtml;
        protected global::System.Web.UI.WebControls.TextBox txtRetraso;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator vtxtRetraso;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator etxtRetraso;
        protected global::System.Web.UI.WebControls.CheckBox chkActivo;
        protected global::System.Web.UI.WebControls.Button btnGuardar;
        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
