namespace CALLEMEX.Web.Reportes
{
    public partial class GenerarATS
    {
        protected global::System.Web.UI.WebControls.DropDownList cboAnio;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vcboAnio;

        protected global::System.Web.UI.WebControls.DropDownList cboMes;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator vcboMes;

        protected global::System.Web.UI.WebControls.Panel PnlCompania;

        protected global::System.Web.UI.WebControls.DropDownList cboCompania;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rcboCompania;

        protected global::System.Web.UI.WebControls.Button BtnFiltrar;

        protected global::System.Web.UI.WebControls.Panel PnlNoData;
    }
}
