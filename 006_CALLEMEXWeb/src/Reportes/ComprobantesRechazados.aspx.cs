/*
 * Reuses the approval page's date range, loading and binding, but lists rejected received vouchers
 * instead. Only the Restaurar command is handled, and it sends the row's command argument back to
 * approval. Any command, recognised or not, then reloads the grid.
 */
using System;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Reportes
{
    /// <summary>
    /// Rejected received vouchers, each restored to waiting for approval by its token.
    /// </summary>
    public partial class ComprobantesRechazados : ComprobantesAprobar
    {
        protected override void gvComprobantes_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Restaurar")
                new Recepcion().RecepcionComprobante_Restaurar(e.CommandArgument.ToString());
            Cargar();
        }

        protected override object Consultar(string usuario, DateTime desde, DateTime hasta)
        {
            return new Recepcion().RecepcionRechazarComprobantes_Consultar(usuario, 0, desde, hasta, 0, "", 0, "");
        }
    }
}
