using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Services;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;
using CALLEMEX.DLL.Datatable.Core;
using CALLEMEX.Web.Datatable;
using ClosedXML.Excel;
using Newtonsoft.Json;

namespace CALLEMEX.Web.Reportes
{
    /// <summary>
    /// Issued vouchers: the DataTables grid (DTComprobante) by date range, type and search text, and the
    /// export of that list to Excel (a sheet per voucher type).
    /// </summary>
    public partial class RptComprobantes : System.Web.UI.Page
    {
        protected TextBox txtFechaDesde;
        protected TextBox txtFechaHasta;
        protected DropDownList cboTipoComprobante;
        protected TextBox txtBuscar;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // AddDays(1 - Day) goes back to day 1: on the 17th it subtracts 16.
                txtFechaDesde.Text = DateTime.Today.AddDays(1 - DateTime.Today.Day).ToString("yyyy-MM-dd");
                txtFechaHasta.Text = DateTime.Today.ToString("yyyy-MM-dd");
                cboTipoComprobante.Items.Add(new ListItem("-Todos-", "0"));
                foreach (spTipoComprobante_Consultar_Result tipo in new CALLEMEX.DLL.Configuracion().TipoComprobante_Consultar(0))
                    cboTipoComprobante.Items.Add(new ListItem(tipo.Nombre, tipo.IdTipoComprobante.ToString()));
            }
        }

        [WebMethod]
        public static string Listar(DTRequest request)
        {
            // As a static page method it has no page instance and reads no control, so the posted
            // DTRequest is its only input.
            drabevo_FEEntities db = new drabevo_FEEntities();
            return JsonConvert.SerializeObject(new DTComprobante(ref db).GetDTResponse(request));
        }

        protected void btnExcel_Click(object sender, EventArgs e)
        {
            byte[] libro = Excel(((LoggedUser)Session["LoggedUser"]).Usuario, int.Parse(cboTipoComprobante.SelectedValue), txtBuscar.Text,
                DateTime.Parse(txtFechaDesde.Text), DateTime.Parse(txtFechaHasta.Text));
            Response.Clear();
            Response.AddHeader("content-disposition", "attachment; filename=ComprobantesEmitidos.xlsx");
            Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
            Response.BinaryWrite(libro);
            // Response.End ends the request by throwing ThreadAbortException, so no page markup is
            // written after the workbook bytes.
            Response.End();
        }

        /// <summary>The user's vouchers of the type (0: every type with a report) as an Excel workbook.</summary>
        public static byte[] Excel(string usuario, int tipo, string texto, DateTime desde, DateTime hasta)
        {
            CALLEMEX.DLL.Reportes reportes = new CALLEMEX.DLL.Reportes();
            using (XLWorkbook libro = new XLWorkbook())
            {
                // Each id from 1 to 5 adds its one sheet, and 0 adds all five. Any other id adds
                // none and falls through to the placeholder below.
                if (tipo == 0 || tipo == 1) Hoja(libro, "Facturas", reportes.ReporteFactura_Excel(0, usuario, texto, 0, 0, "", desde, hasta));
                if (tipo == 0 || tipo == 2) Hoja(libro, "Notas de crédito", reportes.ReporteNotaCredito_Excel(0, usuario, texto, 0, 0, "", desde, hasta));
                if (tipo == 0 || tipo == 3) Hoja(libro, "Notas de débito", reportes.ReporteNotaDebito_Excel(0, usuario, texto, 0, 0, "", desde, hasta));
                if (tipo == 0 || tipo == 4) Hoja(libro, "Guías de remisión", reportes.ReporteGuiaRemision_Excel(0, usuario, texto, 0, 0, "", desde, hasta));
                if (tipo == 0 || tipo == 5) Hoja(libro, "Retenciones", reportes.ReporteRetencion_Excel(0, usuario, texto, 0, 0, "", desde, hasta));
                // ClosedXML refuses to save a workbook without worksheets, so this empty
                // 'Comprobantes' sheet keeps an unmatched id from failing the save.
                if (libro.Worksheets.Count == 0) libro.Worksheets.Add("Comprobantes");
                using (MemoryStream salida = new MemoryStream())
                {
                    libro.SaveAs(salida);
                    return salida.ToArray();
                }
            }
        }

        private static void Hoja<T>(XLWorkbook libro, string nombre, List<T> filas)
        {
            // InsertTable lays the rows out from A1 as an Excel table headed by T's property
            // names.
            libro.Worksheets.Add(nombre).Cell(1, 1).InsertTable(filas);
        }
    }
}
