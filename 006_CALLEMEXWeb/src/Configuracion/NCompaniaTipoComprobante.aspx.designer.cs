namespace CALLEMEX.Web.Configuracion
{
    public partial class NCompaniaTipoComprobante
    {
        protected global::System.Web.UI.WebControls.Label lblError;

        protected global::System.Web.UI.WebControls.TreeView TreeView1;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
