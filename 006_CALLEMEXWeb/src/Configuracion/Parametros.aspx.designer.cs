namespace CALLEMEX.Web.Configuracion
{
    public partial class Parametros
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;
        protected global::System.Web.UI.WebControls.Panel PnlNoData;
        protected global::System.Web.UI.WebControls.GridView gvParametros;
    }
}
