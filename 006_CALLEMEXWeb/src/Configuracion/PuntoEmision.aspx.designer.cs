namespace CALLEMEX.Web.Configuracion
{
    public partial class PuntoEmision
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;
        protected global::System.Web.UI.WebControls.Panel PnlNoData;
        protected global::System.Web.UI.WebControls.GridView gvPuntoEmision;
        protected global::System.Web.UI.WebControls.Button btnRegresar;
    }
}
