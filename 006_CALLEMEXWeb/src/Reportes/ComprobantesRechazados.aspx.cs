using System;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Reportes
{
    /// <summary>
    /// Rejected received vouchers, each restored to waiting for approval by its token.
    /// </summary>
    public partial class ComprobantesRechazados : System.Web.UI.Page
    {
        protected TextBox txtFechaDesde;
        protected TextBox txtFechaHasta;
        protected GridView gvComprobantes;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                txtFechaDesde.Text = DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd");
                txtFechaHasta.Text = DateTime.Today.ToString("yyyy-MM-dd");
                Cargar();
            }
        }

        protected void btnBuscar_Click(object sender, EventArgs e)
        {
            Cargar();
        }

        protected void gvComprobantes_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Restaurar")
                new Recepcion().RecepcionComprobante_Restaurar(e.CommandArgument.ToString());
            Cargar();
        }

        private void Cargar()
        {
            gvComprobantes.DataSource = new Recepcion().RecepcionRechazarComprobantes_Consultar(((LoggedUser)Session["LoggedUser"]).Usuario, 0,
                DateTime.Parse(txtFechaDesde.Text), DateTime.Parse(txtFechaHasta.Text), 0, "", 0, "");
            gvComprobantes.DataBind();
        }
    }
}
