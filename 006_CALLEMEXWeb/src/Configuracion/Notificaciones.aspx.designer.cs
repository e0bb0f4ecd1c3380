namespace CALLEMEX.Web.Configuracion
{
    public partial class Notificaciones
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;

        protected global::System.Web.UI.WebControls.Panel PnlNoData;

        protected global::System.Web.UI.WebControls.GridView gvNotificaciones;
    }
}
