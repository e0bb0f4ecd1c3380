/*
 * Lists the logged user's received vouchers awaiting approval in a date range, and approves or
 * rejects one voucher per grid command by the token in its command argument. Cargar rebinds the
 * grid and ends the first load, the search and each row command. Consultar and the row handler are
 * virtual, so a derived page can swap the query and the commands.
 */
using System;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Reportes
{
    /// <summary>
    /// Received vouchers waiting for approval, each approved or rejected by its token.
    /// </summary>
    public partial class ComprobantesAprobar : System.Web.UI.Page
    {
        protected TextBox txtFechaDesde;
        protected TextBox txtFechaHasta;
        protected GridView gvComprobantes;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // AddMonths clamps the day: on the 31st after a 30-day month, the range starts on
                // the 30th.
                txtFechaDesde.Text = DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd");
                txtFechaHasta.Text = DateTime.Today.ToString("yyyy-MM-dd");
                Cargar();
            }
        }

        protected void btnBuscar_Click(object sender, EventArgs e)
        {
            Cargar();
        }

        protected virtual void gvComprobantes_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            Recepcion recepcion = new Recepcion();
            if (e.CommandName == "Aprobar")
                recepcion.RecepcionComprobante_Aprobar(e.CommandArgument.ToString());
            else if (e.CommandName == "Rechazar")
                recepcion.RecepcionComprobante_Rechazar(e.CommandArgument.ToString());
            Cargar();
        }

        protected void Cargar()
        {
            // Date text that DateTime.Parse cannot read makes it throw FormatException.
            gvComprobantes.DataSource = Consultar(((LoggedUser)Session["LoggedUser"]).Usuario, DateTime.Parse(txtFechaDesde.Text), DateTime.Parse(txtFechaHasta.Text));
            gvComprobantes.DataBind();
        }

        protected virtual object Consultar(string usuario, DateTime desde, DateTime hasta)
        {
            return new Recepcion().RecepcionAprobarComprobantes_Consultar(usuario, 0, desde, hasta, 0, "", 0, "");
        }
    }
}
