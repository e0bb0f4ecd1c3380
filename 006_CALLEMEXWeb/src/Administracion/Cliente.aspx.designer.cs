namespace CALLEMEX.Web.Administracion
{
    public partial class Cliente
    {
        protected global::System.Web.UI.WebControls.LinkButton lkNuevo;
        protected global::System.Web.UI.WebControls.Panel PnlNoData;
        protected global::System.Web.UI.WebControls.GridView gvCliente;
    }
}
