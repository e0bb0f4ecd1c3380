namespace CALLEMEX.Web.Configuracion
{
    public partial class Establecimiento
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;

        protected global::System.Web.UI.WebControls.Panel PnlNoData;

        protected global::System.Web.UI.WebControls.GridView gvEstablecimiento;

        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
