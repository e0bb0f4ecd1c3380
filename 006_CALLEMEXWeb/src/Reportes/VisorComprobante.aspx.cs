/*
 * Renders one electronic voucher as a PDF and streams it to the browser, using a token from the
 * query string to find the document. The Tipo query value selects between issued vouchers ("1")
 * and received vouchers ("3"). Within each, the voucher type chooses which lists to query, which
 * report datasets to bind and which RDLC layout to load. Issued vouchers take their layout from
 * per-company configuration, while received vouchers use fixed file names. Each path generates a
 * barcode image, renders the PDF, saves it to the RutaArchivos folder, reads it back, deletes the
 * temporary files and writes the bytes as the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using System.IO;
using System.Net;

namespace CALLEMEX.Web.Reportes
{
    public partial class VisorComprobante : System.Web.UI.Page
    {
        /// <summary>
        /// Does all of its work on the first request. When the token lookup succeeds, the response
        /// is replaced by PDF bytes and ended. In every other case it returns without writing
        /// anything, so the page's own markup is sent as usual.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip generation completely, so PDF generation happens only on the first
            // request.
            if (!IsPostBack)
            {
                // The session value is cast directly. A missing entry yields null without an
                // exception, but an object of another type stored under this key would throw
                // InvalidCastException.
                CALLEMEX.DLL.LoggedUser LoggedUser = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
                string PdfFile = Request.QueryString["PdfFile"];
                // Tipo is compared as an exact string. Only "1" and "3" lead anywhere, so a
                // missing parameter, "01" or any other value ends the method with no output.
                string Tipo = Request.QueryString["Tipo"];
                // The token goes unchanged to the lookup procedures, including a null value when
                // the parameter is absent.
                string Token = Request.QueryString["Token"];
                // Used only to produce the barcode image for the access key. The file name it
                // returns is kept so the image can be deleted after the response is built.
                CALLEMEX.Web.Funciones.GenerarArchivo ga = new Funciones.GenerarArchivo();
                // Supplies the token lookup and every document query in the issued-voucher path.
                CALLEMEX.DLL.Comprobantes Com = new CALLEMEX.DLL.Comprobantes();
                // Queried only for the per-company, per-voucher-type layout settings in the
                // issued-voucher path.
                CALLEMEX.DLL.Configuracion Con = new CALLEMEX.DLL.Configuracion();

                //Si pertenece a comprobantes
                if (Tipo == "1")
                {
                    List<CALLEMEX.DLL.spComprobantes_TokenConsultar_Result> tknResult = new List<CALLEMEX.DLL.spComprobantes_TokenConsultar_Result>();
                    // The token lookup is expected to return at most one row. That row carries the
                    // status code, the document id, the voucher type, the access key and the
                    // company.
                    tknResult = Com.Comprobantes_TokenConsultar(Token);
                    // A null or empty result ends the request without a PDF.
                    if (tknResult != null && tknResult.Count > 0)
                    {
                        // SingleOrDefault throws InvalidOperationException if the lookup returns
                        // more than one row. Codigo is nullable, so a null code throws on .Value.
                        // Only code 0 continues, and any other code quietly produces no output.
                        if (tknResult.SingleOrDefault().Codigo.Value == 0)
                        {
                            // Document id passed to every query below. Header queries receive it
                            // first, and child queries receive it in a later position.
                            int IdDocumento = tknResult.SingleOrDefault().IdDocumento.Value;
                            // Selects the branch below. Values 1 to 6 are handled; any other value
                            // leaves the report with no definition or data.
                            int IdTipoComprobante = tknResult.SingleOrDefault().IdTipoComprobante.Value;
                            // The access key names the barcode image, the URL passed to the report
                            // and the saved PDF file.
                            string ClaveAcceso = tknResult.SingleOrDefault().ClaveAcceso.ToString();
                            // Read with FirstOrDefault from the same single row. Together with the
                            // voucher type it selects the layout configuration, and it switches
                            // the delivery-guide branch into its special case for company 1005.
                            int IdCompania = tknResult.FirstOrDefault().IdCompania;

                            //Proceso para generar el pdf del comprobante de venta
                            Warning[] warnings;
                            // These out variables exist only because Render requires them. The
                            // MIME type, encoding, extension, stream ids and warnings that Render
                            // reports are not consulted before the response is written.
                            string[] streamids;
                            string mimeType = string.Empty;
                            string encoding = string.Empty;
                            string filenameExtension = string.Empty;
                            // The viewer is created in code and never placed on the page. Only its
                            // LocalReport is used, as an in-process rendering engine.
                            ReportViewer rpt = new ReportViewer();
                            // Local mode renders from an RDLC file and data supplied in memory
                            // rather than from a report server.
                            rpt.ProcessingMode = ProcessingMode.Local;
                            //Codigo de barras
                            string ImageFileName = ga.GenerarCodigoBarras(ClaveAcceso);
                            // The barcode URL is built from the application base directory, the
                            // TmpBarcode folder and the access key, independently of the name
                            // returned by GenerarCodigoBarras. For example, base "C:\app\" and key
                            // "123" give "file:\C:\app\TmpBarcode\123.jpg". The report receives
                            // this URL, while the returned name is used only for deletion.
                            string url = "file:\\" + AppDomain.CurrentDomain.BaseDirectory + "TmpBarcode\\" + ClaveAcceso + ".jpg";

                            // LocalReport blocks external images unless this is enabled, so
                            // without it the barcode referenced by file URL would not appear in
                            // the PDF.
                            rpt.LocalReport.EnableExternalImages = true;
                            // Plain concatenation, so RutaArchivos must end with a path separator.
                            // For example, "D:\pdf\" with key "123" gives "D:\pdf\123.pdf";
                            // without the trailing separator, the key would be glued onto the
                            // folder name.
                            string path = System.Configuration.ConfigurationManager.AppSettings["RutaArchivos"] + ClaveAcceso + ".pdf";
                            // The folder is checked below and created when it is missing.
                            string pathCarpeta = System.Configuration.ConfigurationManager.AppSettings["RutaArchivos"];

                            ////Factura de Venta
                            if (IdTipoComprobante == 1)
                            {
                                //Carga los datos del documento
                                List<CALLEMEX.DLL.spFacturas_Consultar_Result> DsFacturasResult = new List<CALLEMEX.DLL.spFacturas_Consultar_Result>();
                                // The invoice header is queried with the document id first and 0
                                // second. The child queries that follow swap the positions,
                                // passing 0 first and the id second.
                                DsFacturasResult = Com.Facturas_Consultar(IdDocumento, 0);
                                List<CALLEMEX.DLL.spFacturasPago_Consultar_Result> DsFacturasPagoResult = new List<CALLEMEX.DLL.spFacturasPago_Consultar_Result>();
                                // Payment rows for the same document. Each list becomes one named
                                // dataset in the report.
                                DsFacturasPagoResult = Com.FacturasPago_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spFacturasAdicional_Consultar_Result> DsFacturasAdicionalResult = new List<CALLEMEX.DLL.spFacturasAdicional_Consultar_Result>();
                                DsFacturasAdicionalResult = Com.FacturasAdicional_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spFacturasImpuesto_Consultar_Result> DsFacturasImpuestoResult = new List<CALLEMEX.DLL.spFacturasImpuesto_Consultar_Result>();
                                DsFacturasImpuestoResult = Com.FacturasImpuesto_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spFacturasDetalle_Consultar_Result> DsFacturasDetalleResult = new List<CALLEMEX.DLL.spFacturasDetalle_Consultar_Result>();
                                DsFacturasDetalleResult = Com.FacturasDetalle_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spFacturasDetalleAdicional_Consultar_Result> DsFacturasDetalleAdicionalResult = new List<CALLEMEX.DLL.spFacturasDetalleAdicional_Consultar_Result>();
                                // The three-argument detail queries put the document id in the
                                // last position, after two zeros.
                                DsFacturasDetalleAdicionalResult = Com.FacturasDetalleAdicional_Consultar(0, 0, IdDocumento);
                                List<CALLEMEX.DLL.spFacturasDetalleImpuesto_Consultar_Result> DsFacturasDetalleImpuestoResult = new List<CALLEMEX.DLL.spFacturasDetalleImpuesto_Consultar_Result>();
                                DsFacturasDetalleImpuestoResult = Com.FacturasDetalleImpuesto_Consultar(0, 0, IdDocumento);

                                //Carga los datos del dataset
                                ReportDataSource DsFacturas = new ReportDataSource("DsFacturas", DsFacturasResult);
                                // The names given to ReportDataSource must match the dataset names
                                // declared in the RDLC. Renaming either side leaves that dataset
                                // without data when the report is rendered.
                                ReportDataSource DsFacturasPago = new ReportDataSource("DsFacturasPago", DsFacturasPagoResult);
                                ReportDataSource DsFacturasAdicional = new ReportDataSource("DsFacturasAdicional", DsFacturasAdicionalResult);
                                ReportDataSource DsFacturasImpuesto = new ReportDataSource("DsFacturasImpuesto", DsFacturasImpuestoResult);
                                ReportDataSource DsFacturasDetalle = new ReportDataSource("DsFacturasDetalle", DsFacturasDetalleResult);
                                ReportDataSource DsFacturasDetalleImpuesto = new ReportDataSource("DsFacturasDetalleImpuesto", DsFacturasDetalleImpuestoResult);
                                ReportDataSource DsFacturasDetalleAdicional = new ReportDataSource("DsFacturasDetalleAdicional", DsFacturasDetalleAdicionalResult);

                                //Carga la ruta del reporte personalizado
                                CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result Ride = new CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result();
                                // FirstOrDefault gives null when no configuration row exists for
                                // this company and voucher type. The next line would then throw
                                // NullReferenceException, so every company needs a row for every
                                // type it issues.
                                Ride = Con.CompaniaTipoComprobante_Consultar(IdTipoComprobante, IdCompania).FirstOrDefault();

                                // A custom layout path is used exactly as stored and is later
                                // opened with FileStream, so it must be reachable from the web
                                // server process. Otherwise the default file name is combined with
                                // the mapped RutaRDLC folder.
                                if (Ride.ChkRidePersonalizado)
                                    rpt.LocalReport.ReportPath = Ride.RidePersonalizado;
                                else
                                    rpt.LocalReport.ReportPath = Path.Combine(Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"]), Ride.RideDefault);
                                //Parámetros
                                List<ReportParameter> reportParameters = new List<ReportParameter>();
                                rpt.LocalReport.EnableExternalImages = true;
                                // Passes the barcode URL to the report. The third argument marks
                                // the parameter as visible.
                                reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                // Parameters are set against the definition at ReportPath, so the
                                // chosen layout must declare a parameter named UrlImageBarcode.
                                rpt.LocalReport.SetParameters(reportParameters);
                                //Lee el formato del reporte
                                using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                {
                                    // The definition is read again from an explicit stream of the
                                    // same file. The using block closes the file before rendering.
                                    rpt.LocalReport.LoadReportDefinition(fs);
                                }
                                // The datasets are added after this call and take effect when
                                // Render runs further down.
                                rpt.LocalReport.Refresh();

                                //Añade los datatable al dataset
                                rpt.LocalReport.DataSources.Add(DsFacturas);
                                // All seven invoice datasets must be registered before Render. If
                                // the layout declares a dataset that is not supplied here,
                                // rendering fails.
                                rpt.LocalReport.DataSources.Add(DsFacturasPago);
                                rpt.LocalReport.DataSources.Add(DsFacturasAdicional);
                                rpt.LocalReport.DataSources.Add(DsFacturasImpuesto);
                                rpt.LocalReport.DataSources.Add(DsFacturasDetalle);
                                rpt.LocalReport.DataSources.Add(DsFacturasDetalleImpuesto);
                                rpt.LocalReport.DataSources.Add(DsFacturasDetalleAdicional);
                            }
                            //////Nota de Crédito
                            else if (IdTipoComprobante == 2)
                            {
                                //Carga los datos del documento
                                List<CALLEMEX.DLL.spNotasCredito_Consultar_Result> DsNotaCreditoResult = new List<CALLEMEX.DLL.spNotasCredito_Consultar_Result>();
                                // Credit notes bind five datasets: header, taxes, additional
                                // fields, detail and detail taxes. There are no payment rows. The
                                // header query again takes the document id first.
                                DsNotaCreditoResult = Com.NotasCredito_Consultar(IdDocumento, 0);
                                List<CALLEMEX.DLL.spNotasCreditoImpuesto_Consultar_Result> DsNotaCreditoImpuestoResult = new List<CALLEMEX.DLL.spNotasCreditoImpuesto_Consultar_Result>();
                                DsNotaCreditoImpuestoResult = Com.NotasCreditoImpuesto_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spNotasCreditoAdicional_Consultar_Result> DsNotaCreditoAdicionalResult = new List<CALLEMEX.DLL.spNotasCreditoAdicional_Consultar_Result>();
                                DsNotaCreditoAdicionalResult = Com.NotasCreditoAdicional_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spNotasCreditoDetalle_Consultar_Result> DsNotaCreditoDetalleResult = new List<CALLEMEX.DLL.spNotasCreditoDetalle_Consultar_Result>();
                                DsNotaCreditoDetalleResult = Com.NotasCreditoDetalle_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spNotasCreditoDetalleImpuesto_Consultar_Result> DsNotaCreditoDetalleImpuestoResult = new List<CALLEMEX.DLL.spNotasCreditoDetalleImpuesto_Consultar_Result>();
                                // The detail-tax query uses the same (0, 0, document id) argument
                                // order as the invoice detail queries.
                                DsNotaCreditoDetalleImpuestoResult = Com.NotasCreditoDetalleImpuesto_Consultar(0, 0, IdDocumento);

                                // These dataset names must exist in whichever credit-note layout
                                // is configured for the company.
                                ReportDataSource DsNotaCredito = new ReportDataSource("DsNotaCredito", DsNotaCreditoResult);
                                ReportDataSource DsNotaCreditoImpuesto = new ReportDataSource("DsNotaCreditoImpuesto", DsNotaCreditoImpuestoResult);
                                ReportDataSource DsNotaCreditoAdicional = new ReportDataSource("DsNotaCreditoAdicional", DsNotaCreditoAdicionalResult);
                                ReportDataSource DsNotaCreditoDetalle = new ReportDataSource("DsNotaCreditoDetalle", DsNotaCreditoDetalleResult);
                                ReportDataSource DsNotaCreditoDetalleImpuesto = new ReportDataSource("DsNotaCreditoDetalleImpuesto", DsNotaCreditoDetalleImpuestoResult);

                                //Carga la ruta del reporte personalizado
                                CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result Ride = new CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result();
                                // Uses the same company and type lookup as the invoice branch, and
                                // needs the same configuration row.
                                Ride = Con.CompaniaTipoComprobante_Consultar(IdTipoComprobante, IdCompania).FirstOrDefault();

                                // The custom or default layout is chosen per company, just as for
                                // invoices.
                                if (Ride.ChkRidePersonalizado)
                                    rpt.LocalReport.ReportPath = Ride.RidePersonalizado;
                                else
                                    rpt.LocalReport.ReportPath = Path.Combine(Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"]), Ride.RideDefault);
                                //Parámetros
                                List<ReportParameter> reportParameters = new List<ReportParameter>();
                                // Enables external images again. It was already enabled before the
                                // branch, so the barcode loads either way.
                                rpt.LocalReport.EnableExternalImages = true;
                                reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                // The credit-note layout must also declare UrlImageBarcode.
                                rpt.LocalReport.SetParameters(reportParameters);
                                //Lee el formato del reporte
                                using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                {
                                    // The stream is disposed immediately after the definition is
                                    // loaded.
                                    rpt.LocalReport.LoadReportDefinition(fs);
                                }
                                // Data is bound after the refresh and used at render time.
                                rpt.LocalReport.Refresh();

                                //Añade los datatable al dataset
                                rpt.LocalReport.DataSources.Add(DsNotaCredito);
                                // These five sources match the five lists queried above. Adding or
                                // removing a dataset in the layout requires the same change here.
                                rpt.LocalReport.DataSources.Add(DsNotaCreditoImpuesto);
                                rpt.LocalReport.DataSources.Add(DsNotaCreditoAdicional);
                                rpt.LocalReport.DataSources.Add(DsNotaCreditoDetalle);
                                rpt.LocalReport.DataSources.Add(DsNotaCreditoDetalleImpuesto);
                            }
                            //////Nota de Débito
                            else if (IdTipoComprobante == 3)
                            {
                                //Carga los datos del documento
                                List<CALLEMEX.DLL.spNotasDebito_Consultar_Result> DsNotaDebitoResult = new List<CALLEMEX.DLL.spNotasDebito_Consultar_Result>();
                                // Debit notes bind header, additional fields, taxes, reasons and
                                // payments. They have no detail lines, unlike invoices and credit
                                // notes.
                                DsNotaDebitoResult = Com.NotasDebito_Consultar(IdDocumento, 0);
                                List<CALLEMEX.DLL.spNotasDebitoAdicional_Consultar_Result> DsNotaDebitoAdicionalResult = new List<CALLEMEX.DLL.spNotasDebitoAdicional_Consultar_Result>();
                                DsNotaDebitoAdicionalResult = Com.NotasDebitoAdicional_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spNotasDebitoImpuesto_Consultar_Result> DsNotaDebitoImpuestoResult = new List<CALLEMEX.DLL.spNotasDebitoImpuesto_Consultar_Result>();
                                DsNotaDebitoImpuestoResult = Com.NotasDebitoImpuesto_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spNotasDebitoMotivo_Consultar_Result> DsNotaDebitoMotivoResult = new List<CALLEMEX.DLL.spNotasDebitoMotivo_Consultar_Result>();
                                // Reason rows are queried by document id in the second position,
                                // like the other child lists.
                                DsNotaDebitoMotivoResult = Com.NotasDebitoMotivo_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spNotasDebitoPago_Consultar_Result> DsNotaDebitoPagoResult = new List<CALLEMEX.DLL.spNotasDebitoPago_Consultar_Result>();
                                // Payment rows for the debit note, bound as DsNotaDebitoPago.
                                DsNotaDebitoPagoResult = Com.NotasDebitoPago_Consultar(0, IdDocumento);

                                // Dataset names for the debit-note layout. They must match the
                                // RDLC exactly.
                                ReportDataSource DsNotaDebito = new ReportDataSource("DsNotaDebito", DsNotaDebitoResult);
                                ReportDataSource DsNotaDebitoAdicional = new ReportDataSource("DsNotaDebitoAdicional", DsNotaDebitoAdicionalResult);
                                ReportDataSource DsNotaDebitoImpuesto = new ReportDataSource("DsNotaDebitoImpuesto", DsNotaDebitoImpuestoResult);
                                ReportDataSource DsNotaDebitoMotivo = new ReportDataSource("DsNotaDebitoMotivo", DsNotaDebitoMotivoResult);
                                ReportDataSource DsNotaDebitoPago = new ReportDataSource("DsNotaDebitoPago", DsNotaDebitoPagoResult);

                                //Carga la ruta del reporte personalizado
                                CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result Ride = new CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result();
                                // The layout lookup uses voucher type 3 and this company, and
                                // needs an existing configuration row.
                                Ride = Con.CompaniaTipoComprobante_Consultar(IdTipoComprobante, IdCompania).FirstOrDefault();

                                // A custom layout for debit notes is used when the company flag is
                                // set.
                                if (Ride.ChkRidePersonalizado)
                                    rpt.LocalReport.ReportPath = Ride.RidePersonalizado;
                                else
                                    rpt.LocalReport.ReportPath = Path.Combine(Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"]), Ride.RideDefault);
                                //Parámetros
                                List<ReportParameter> reportParameters = new List<ReportParameter>();
                                rpt.LocalReport.EnableExternalImages = true;
                                reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                // The debit-note layout must declare the UrlImageBarcode
                                // parameter.
                                rpt.LocalReport.SetParameters(reportParameters);
                                //Lee el formato del reporte
                                using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                {
                                    // Loads the layout from the path chosen above.
                                    rpt.LocalReport.LoadReportDefinition(fs);
                                }
                                // Data sources follow the refresh, as in the other branches.
                                rpt.LocalReport.Refresh();

                                //Añade los datatable al dataset
                                rpt.LocalReport.DataSources.Add(DsNotaDebito);
                                // Order of registration is the same as the order of the queries
                                // above.
                                rpt.LocalReport.DataSources.Add(DsNotaDebitoAdicional);
                                rpt.LocalReport.DataSources.Add(DsNotaDebitoImpuesto);
                                rpt.LocalReport.DataSources.Add(DsNotaDebitoMotivo);
                                rpt.LocalReport.DataSources.Add(DsNotaDebitoPago);
                            }
                            //////Guía de Remisión
                            else if (IdTipoComprobante == 4)
                            {
                                //Carga los datos del documento
                                List<CALLEMEX.DLL.spGuiasRemision_Consultar_Result> DsGuiaRemisionResult = new List<CALLEMEX.DLL.spGuiasRemision_Consultar_Result>();
                                // The delivery-guide header query passes the document id first.
                                DsGuiaRemisionResult = Com.GuiasRemision_Consultar(IdDocumento, 0);
                                List<CALLEMEX.DLL.spGuiasRemisionDetalle_Consultar_Result> DsGuiaRemisionDetalleResult = new List<CALLEMEX.DLL.spGuiasRemisionDetalle_Consultar_Result>();
                                // Unlike the other detail queries in this path, the guide detail
                                // query passes the document id first, followed by two zeros.
                                DsGuiaRemisionDetalleResult = Com.GuiasRemisionDetalle_Consultar(IdDocumento, 0, 0);
                                List<CALLEMEX.DLL.spGuiasRemisionDetalleAdicional_Consultar_Result> DsGuiaRemisionDetalleAdicionalResult = new List<CALLEMEX.DLL.spGuiasRemisionDetalleAdicional_Consultar_Result>();
                                // Additional fields for each detail row, queried by document id in
                                // the second position.
                                DsGuiaRemisionDetalleAdicionalResult = Com.GuiasRemisionDetalleAdicional_Consultar(0, IdDocumento);

                                // Declared here because its source differs by company. Both
                                // branches below assign it.
                                ReportDataSource DsGuiaRemisionAdicional = null;
                                // Stays null except for company 1005. For other companies it is
                                // never added to the report.
                                ReportDataSource DsGuiaRemisionCompartimento = null;

                                // Company 1005 gets a different additional-fields query and an
                                // extra compartment dataset. Every other company uses the general
                                // additional-fields query.
                                if (IdCompania == 1005)
                                {
                                    List<CALLEMEX.DLL.spGuiasRemisionAdicionalEVVORIO_Consultar_Result> DsGuiaRemisionAdicionalResult = new List<CALLEMEX.DLL.spGuiasRemisionAdicionalEVVORIO_Consultar_Result>();
                                    // The company-specific additional-fields query still publishes
                                    // its data under the common DsGuiaRemisionAdicional name, so
                                    // the layout sees one name either way.
                                    DsGuiaRemisionAdicionalResult = Com.GuiasRemisionAdicionalEVVORIO_Consultar(0, IdDocumento);

                                    List<CALLEMEX.DLL.spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result> DsGuiasRemisionCompartimentoResult = new List<CALLEMEX.DLL.spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result>();
                                    // Compartment rows exist only in this company-specific path.
                                    DsGuiasRemisionCompartimentoResult = Com.GuiasRemisionAdicionalEVVORIO_ConsultarCompartimento(0, IdDocumento);

                                    DsGuiaRemisionAdicional = new ReportDataSource("DsGuiaRemisionAdicional", DsGuiaRemisionAdicionalResult);
                                    // The 1005 layout must declare a DsGuiaRemisionCompartimento
                                    // dataset; the layouts of other companies are never given one.
                                    DsGuiaRemisionCompartimento = new ReportDataSource("DsGuiaRemisionCompartimento", DsGuiasRemisionCompartimentoResult);
                                }
                                else
                                {
                                    List<CALLEMEX.DLL.spGuiasRemisionAdicional_Consultar_Result> DsGuiaRemisionAdicionalResult = new List<CALLEMEX.DLL.spGuiasRemisionAdicional_Consultar_Result>();
                                    DsGuiaRemisionAdicionalResult = Com.GuiasRemisionAdicional_Consultar(0, IdDocumento);
                                    // Builds the same dataset name from the general query, so a
                                    // shared layout can still bind it.
                                    DsGuiaRemisionAdicional = new ReportDataSource("DsGuiaRemisionAdicional", DsGuiaRemisionAdicionalResult);
                                }

                                // The lowercase "dsGuiaRemision" name differs from the other Ds
                                // prefixes and must match the dataset name in the guide layouts
                                // exactly.
                                ReportDataSource dsGuiaRemision = new ReportDataSource("dsGuiaRemision", DsGuiaRemisionResult);
                                ReportDataSource DsGuiaRemisionDetalle = new ReportDataSource("DsGuiaRemisionDetalle", DsGuiaRemisionDetalleResult);
                                ReportDataSource DsGuiaRemisionDetalleAdicional = new ReportDataSource("DsGuiaRemisionDetalleAdicional", DsGuiaRemisionDetalleAdicionalResult);

                                //Carga la ruta del reporte personalizado
                                CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result Ride = new CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result();
                                // The configuration row is looked up with voucher type 4 and the
                                // company, and must exist.
                                Ride = Con.CompaniaTipoComprobante_Consultar(IdTipoComprobante, IdCompania).FirstOrDefault();

                                // A company-specific layout here must include the compartment
                                // dataset when the company is 1005.
                                if (Ride.ChkRidePersonalizado)
                                    rpt.LocalReport.ReportPath = Ride.RidePersonalizado;
                                else
                                    rpt.LocalReport.ReportPath = Path.Combine(Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"]), Ride.RideDefault);

                                //Parámetros
                                List<ReportParameter> reportParameters = new List<ReportParameter>();
                                // This branch does not enable external images again. It relies on
                                // the setting made before the type branches.
                                reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                // The guide layout must declare UrlImageBarcode.
                                rpt.LocalReport.SetParameters(reportParameters);
                                //Lee el formato del reporte
                                using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                {
                                    // Reads the delivery-guide definition from the chosen file.
                                    rpt.LocalReport.LoadReportDefinition(fs);
                                }
                                // Data follows the refresh, as elsewhere.
                                rpt.LocalReport.Refresh();

                                //Añade los datatable al dataset
                                rpt.LocalReport.DataSources.Add(dsGuiaRemision);
                                // The header, detail and additional sources are always added,
                                // whichever company applies.
                                rpt.LocalReport.DataSources.Add(DsGuiaRemisionDetalle);
                                rpt.LocalReport.DataSources.Add(DsGuiaRemisionAdicional);

                                // Repeats the company test so the compartment source is added only
                                // in the case where it was created. This keeps a null source out
                                // of the collection.
                                if (IdCompania == 1005)
                                {
                                    // Only company 1005 reaches this add.
                                    rpt.LocalReport.DataSources.Add(DsGuiaRemisionCompartimento);
                                }

                                // Detail additional fields are bound last, for every company.
                                rpt.LocalReport.DataSources.Add(DsGuiaRemisionDetalleAdicional);

                            }
                            //////Comprobante de Retención
                            if (IdTipoComprobante == 5)
                            {
                                //Carga los datos del documento
                                List<CALLEMEX.DLL.spRetenciones_Consultar_Result> DsRetencionResult = new List<CALLEMEX.DLL.spRetenciones_Consultar_Result>();
                                // The retention check starts a new if chain. Because the voucher
                                // type holds one value, at most one branch across both chains
                                // runs.
                                DsRetencionResult = Com.Retenciones_Consultar(IdDocumento, 0);
                                List<CALLEMEX.DLL.spRetencionesImpuesto_Consultar_Result> DsRetencionImpuestoResult = new List<CALLEMEX.DLL.spRetencionesImpuesto_Consultar_Result>();
                                // Tax rows of the retention, queried with the document id in the
                                // second position.
                                DsRetencionImpuestoResult = Com.RetencionesImpuesto_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spRetencionesAdicional_Consultar_Result> DsRetencionAdicionalResult = new List<CALLEMEX.DLL.spRetencionesAdicional_Consultar_Result>();
                                // Additional fields of the retention.
                                DsRetencionAdicionalResult = Com.RetencionesAdicional_Consultar(0, IdDocumento);

                                // Retention layouts bind only three datasets: header, taxes and
                                // additional fields.
                                ReportDataSource DsRetencion = new ReportDataSource("DsRetencion", DsRetencionResult);
                                ReportDataSource DsRetencionImpuesto = new ReportDataSource("DsRetencionImpuesto", DsRetencionImpuestoResult);
                                ReportDataSource DsRetencionAdicional = new ReportDataSource("DsRetencionAdicional", DsRetencionAdicionalResult);

                                //Carga la ruta del reporte personalizado
                                CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result Ride = new CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result();
                                // The layout lookup uses voucher type 5 and needs a configuration
                                // row.
                                Ride = Con.CompaniaTipoComprobante_Consultar(IdTipoComprobante, IdCompania).FirstOrDefault();

                                // A custom retention layout is used as stored when the company
                                // flag is set.
                                if (Ride.ChkRidePersonalizado)
                                    rpt.LocalReport.ReportPath = Ride.RidePersonalizado;
                                else
                                    rpt.LocalReport.ReportPath = Path.Combine(Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"]), Ride.RideDefault);
                                //Parámetros
                                List<ReportParameter> reportParameters = new List<ReportParameter>();
                                rpt.LocalReport.EnableExternalImages = true;
                                reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                // The retention layout must declare UrlImageBarcode.
                                rpt.LocalReport.SetParameters(reportParameters);
                                //Lee el formato del reporte
                                using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                {
                                    // Loads the retention definition.
                                    rpt.LocalReport.LoadReportDefinition(fs);
                                }
                                // Sources are attached after the refresh.
                                rpt.LocalReport.Refresh();

                                //Añade los datatable al dataset
                                rpt.LocalReport.DataSources.Add(DsRetencion);
                                // The three sources correspond one to one with the queries above.
                                rpt.LocalReport.DataSources.Add(DsRetencionImpuesto);
                                rpt.LocalReport.DataSources.Add(DsRetencionAdicional);
                            }

                            //////Liquidación de compras
                            else if (IdTipoComprobante == 6)
                            {
                                //Carga los datos del documento
                                List<CALLEMEX.DLL.spLiquidacionCompras_Consultar_Result> DsLiquidacionComprasResult = new List<CALLEMEX.DLL.spLiquidacionCompras_Consultar_Result>();
                                // Purchase settlements are handled only for issued vouchers; the
                                // received-voucher path has no type 6 branch. The header query
                                // takes the document id first.
                                DsLiquidacionComprasResult = Com.LiquidacionCompras_Consultar(IdDocumento, 0);
                                List<CALLEMEX.DLL.spLiquidacionComprasPago_Consultar_Result> DsLiquidacionComprasPagoResult = new List<CALLEMEX.DLL.spLiquidacionComprasPago_Consultar_Result>();
                                // Payment rows, queried with the document id second.
                                DsLiquidacionComprasPagoResult = Com.LiquidacionComprasPago_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spLiquidacionComprasAdicional_Consultar_Result> DsLiquidacionComprasAdicionalResult = new List<CALLEMEX.DLL.spLiquidacionComprasAdicional_Consultar_Result>();
                                DsLiquidacionComprasAdicionalResult = Com.LiquidacionComprasAdicional_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spLiquidacionComprasImpuesto_Consultar_Result> DsLiquidacionComprasImpuestoResult = new List<CALLEMEX.DLL.spLiquidacionComprasImpuesto_Consultar_Result>();
                                // Tax rows of the settlement header.
                                DsLiquidacionComprasImpuestoResult = Com.LiquidacionComprasImpuesto_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spLiquidacionComprasDetalle_Consultar_Result> DsLiquidacionComprasDetalleResult = new List<CALLEMEX.DLL.spLiquidacionComprasDetalle_Consultar_Result>();
                                // Detail lines take two arguments here, with the document id
                                // second, unlike the invoice detail query.
                                DsLiquidacionComprasDetalleResult = Com.LiquidacionComprasDetalle_Consultar(0, IdDocumento);
                                List<CALLEMEX.DLL.spLiquidacionComprasDetalleImpuesto_Consultar_Result> DsLiquidacionComprasDetalleImpuestoResult = new List<CALLEMEX.DLL.spLiquidacionComprasDetalleImpuesto_Consultar_Result>();
                                // Detail-line taxes use the three-argument form with the document
                                // id last.
                                DsLiquidacionComprasDetalleImpuestoResult = Com.LiquidacionComprasDetalleImpuesto_Consultar(0, 0, IdDocumento);

                                //Carga los datos del dataset
                                ReportDataSource DsLiquidacionCompras = new ReportDataSource("DsLiquidacionCompras", DsLiquidacionComprasResult);
                                // Names must match the settlement layout's datasets. Unlike
                                // invoices, there is no detail-additional dataset.
                                ReportDataSource DsLiquidacionComprasPago = new ReportDataSource("DsLiquidacionComprasPago", DsLiquidacionComprasPagoResult);
                                ReportDataSource DsLiquidacionComprasAdicional = new ReportDataSource("DsLiquidacionComprasAdicional", DsLiquidacionComprasAdicionalResult);
                                ReportDataSource DsLiquidacionComprasImpuesto = new ReportDataSource("DsLiquidacionComprasImpuesto", DsLiquidacionComprasImpuestoResult);
                                ReportDataSource DsLiquidacionComprasDetalle = new ReportDataSource("DsLiquidacionComprasDetalle", DsLiquidacionComprasDetalleResult);
                                ReportDataSource DsLiquidacionComprasDetalleImpuesto = new ReportDataSource("DsLiquidacionComprasDetalleImpuesto", DsLiquidacionComprasDetalleImpuestoResult);

                                //Carga la ruta del reporte personalizado
                                CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result Ride = new CALLEMEX.DLL.spCompaniasTipoComprobante_Consultar_Result();
                                // The layout lookup uses voucher type 6 and must find a
                                // configuration row.
                                Ride = Con.CompaniaTipoComprobante_Consultar(IdTipoComprobante, IdCompania).FirstOrDefault();

                                // The custom or default settlement layout is chosen per company.
                                if (Ride.ChkRidePersonalizado)
                                    rpt.LocalReport.ReportPath = Ride.RidePersonalizado;
                                else
                                    rpt.LocalReport.ReportPath = Path.Combine(Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"]), Ride.RideDefault);
                                //Parámetros
                                List<ReportParameter> reportParameters = new List<ReportParameter>();
                                rpt.LocalReport.EnableExternalImages = true;
                                reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                // The settlement layout must declare UrlImageBarcode.
                                rpt.LocalReport.SetParameters(reportParameters);
                                //Lee el formato del reporte
                                using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                {
                                    // Loads the settlement definition.
                                    rpt.LocalReport.LoadReportDefinition(fs);
                                }
                                // Data follows the refresh.
                                rpt.LocalReport.Refresh();

                                //Añade los datatable al dataset
                                rpt.LocalReport.DataSources.Add(DsLiquidacionCompras);
                                // All six settlement sources must be present before rendering.
                                rpt.LocalReport.DataSources.Add(DsLiquidacionComprasPago);
                                rpt.LocalReport.DataSources.Add(DsLiquidacionComprasAdicional);
                                rpt.LocalReport.DataSources.Add(DsLiquidacionComprasImpuesto);
                                rpt.LocalReport.DataSources.Add(DsLiquidacionComprasDetalle);
                                rpt.LocalReport.DataSources.Add(DsLiquidacionComprasDetalleImpuesto);
                            }

                            // Renderiza el reporte en un array de bytes
                            byte[] bytes = rpt.LocalReport.Render
                            ("PDF", "<DeviceInfo><OutputFormat>PDF</OutputFormat><HumanReadablePDF>False</HumanReadablePDF></DeviceInfo>"

                            , out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                            // The report has just been rendered to PDF bytes; the device info asks
                            // for non-human-readable output. If the target folder exists, the code
                            // first searches for an unused file name. Otherwise it creates the
                            // folder and writes to the base name directly.
                            if (System.IO.Directory.Exists(pathCarpeta))
                            {
                                //Verifica si el nombre del archivo pdf ya existe
                                int nSecuencial1 = 0;
                                // Probes for a free name. If "123.pdf" exists, it tries
                                // "123_1.pdf"; if that exists too, "123_2.pdf", and so on until a
                                // name is free.
                                while (System.IO.File.Exists(path))
                                {
                                    nSecuencial1 = nSecuencial1 + 1;
                                    // The candidate is rebuilt from the setting and the key on
                                    // every pass, so suffixes never stack (no "123_1_2.pdf").
                                    path = System.Configuration.ConfigurationManager.AppSettings["RutaArchivos"] + ClaveAcceso + "_" + nSecuencial1 + ".pdf";
                                }
                                //Guardar Archivo PDF
                                if (System.IO.Directory.Exists(pathCarpeta))
                                {
                                    // FileMode.Create creates the file, or truncates it if the
                                    // name is taken by then. The name was just found free, so
                                    // normally a new file is created.
                                    using (FileStream fs = new FileStream(path, FileMode.Create))
                                    {
                                        // Writes the whole rendered PDF in one call, and the using
                                        // block closes the file so it can be read back below.
                                        fs.Write(bytes, 0, bytes.Length);
                                    }
                                }
                            }
                            else
                            {
                                // Creates the full folder path, including any missing parents. A
                                // new folder cannot yet hold the base name, so no suffix search is
                                // needed.
                                System.IO.Directory.CreateDirectory(pathCarpeta);
                                // Writes to the unsuffixed path built before the branches.
                                using (FileStream fs = new FileStream(path, FileMode.Create))
                                {
                                    fs.Write(bytes, 0, bytes.Length);
                                    // The explicit Close comes before the using block disposes the
                                    // stream; disposing would close it anyway.
                                    fs.Close();
                                }
                            }

                            //Carga el archivo desde el directorio
                            var client = new WebClient();
                            // Reads the saved file back into memory through WebClient, using the
                            // same path it was written to.
                            var myDoc = client.DownloadData(path);

                            //Muestra el archivo en el navegador
                            if (myDoc != null)
                            {
                                //Elimina los archivos generados...
                                while (System.IO.File.Exists(path))
                                {
                                    // The PDF is deleted while it still exists. The barcode image
                                    // is deleted alongside it, and File.Delete does not throw for
                                    // a file that is already gone, so a repeated pass is harmless.
                                    System.IO.File.Delete(path);
                                    // Removes the barcode image created for this key, using the
                                    // name returned by the generator.
                                    System.IO.File.Delete(ImageFileName);
                                }

                                //Descarga del pdf
                                Response.ContentType = "application/pdf";
                                // The content length is the exact byte count of the document read
                                // back from disk.
                                Response.AddHeader("content-length", myDoc.Length.ToString());
                                // Writes the PDF bytes. No Content-Disposition header is set, so
                                // the browser decides whether to display or download the file.
                                Response.BinaryWrite(myDoc);
                                // Pushes the buffered bytes to the client before the request ends.
                                Response.Flush();
                                // Ends the request so no page markup is appended to the PDF. It
                                // also stops further processing of this request.
                                Response.End();
                            }
                        }
                    }
                }

                //Si pertenece a Recepcion de Comprobantes (Descargos Electrónicos)
                else if (Tipo == "3")
                {
                    // The received-voucher path uses this object for the token lookup and for
                    // every document query; the issued-voucher objects are not used here.
                    CALLEMEX.DLL.Recepcion rp = new DLL.Recepcion();
                    List<CALLEMEX.DLL.spRecepcionComprobantes_TokenConsultar_Result> tknResult = new List<CALLEMEX.DLL.spRecepcionComprobantes_TokenConsultar_Result>();
                    // The lookup for received vouchers returns the same kind of fields as the
                    // issued one, except the company.
                    tknResult = rp.RecepcionComprobantes_TokenConsultar(Token);
                    // A null result ends the request with no output.
                    if (tknResult != null)
                    {
                        // An empty result also ends without output.
                        if (tknResult.Count > 0)
                        {
                            // SingleOrDefault throws if the lookup returns more than one row, and
                            // a null Codigo throws on .Value. Only code 0 continues.
                            if (tknResult.SingleOrDefault().Codigo.Value == 0)
                            {
                                // No company is read in this path, because received-voucher
                                // layouts are fixed per voucher type.
                                int IdDocumento = tknResult.SingleOrDefault().IdDocumento.Value;
                                // Received types 1 to 5 are handled; 6 and any other value leave
                                // the report without a definition.
                                int IdTipoComprobante = tknResult.SingleOrDefault().IdTipoComprobante.Value;
                                // The access key names the barcode image, the URL passed to the
                                // report and the saved PDF, as in the issued path.
                                string ClaveAcceso = tknResult.SingleOrDefault().ClaveAcceso.ToString();

                                //Proceso para generar el pdf del comprobante de venta
                                Warning[] warnings;
                                // These out variables are required by Render; their values are not
                                // consulted afterwards.
                                string[] streamids;
                                string mimeType = string.Empty;
                                string encoding = string.Empty;
                                string filenameExtension = string.Empty;
                                // A fresh viewer is used only as a local rendering engine, never
                                // shown on the page.
                                ReportViewer rpt = new ReportViewer();
                                // Local processing renders from an RDLC file and in-memory data.
                                rpt.ProcessingMode = ProcessingMode.Local;
                                //Codigo de barras
                                string ImageFileName = ga.GenerarCodigoBarras(ClaveAcceso);
                                // The barcode URL is built the same way as in the issued path, so
                                // both paths expect the image under TmpBarcode with the key as its
                                // name.
                                string url = "file:\\" + AppDomain.CurrentDomain.BaseDirectory + "TmpBarcode\\" + ClaveAcceso + ".jpg";

                                // Needed so the report can load the barcode through its file URL.
                                // No branch in this path enables it again.
                                rpt.LocalReport.EnableExternalImages = true;
                                // RutaArchivos needs a trailing separator here as well, since the
                                // key is concatenated directly onto it.
                                string path = System.Configuration.ConfigurationManager.AppSettings["RutaArchivos"] + ClaveAcceso + ".pdf";
                                // The folder is created below if it does not exist.
                                string pathCarpeta = System.Configuration.ConfigurationManager.AppSettings["RutaArchivos"];

                                ////Factura de Venta
                                if (IdTipoComprobante == 1)
                                {
                                    //Carga los datos del documento
                                    List<CALLEMEX.DLL.spRecepcionFacturas_Consultar_Result> DsRecepcionFacturasResult = new List<CALLEMEX.DLL.spRecepcionFacturas_Consultar_Result>();
                                    // A received invoice binds six datasets: header, payments,
                                    // additional fields, taxes, detail and detail taxes. It has no
                                    // detail-additional dataset.
                                    DsRecepcionFacturasResult = rp.RecepcionFacturas_Consultar(IdDocumento, 0);
                                    List<CALLEMEX.DLL.spRecepcionFacturasPago_Consultar_Result> DsFacturasPagoResult = new List<CALLEMEX.DLL.spRecepcionFacturasPago_Consultar_Result>();
                                    // Child queries pass the document id in the second position,
                                    // as in the issued path.
                                    DsFacturasPagoResult = rp.RecepcionFacturasPago_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionFacturasAdicional_Consultar_Result> DsFacturasAdicionalResult = new List<CALLEMEX.DLL.spRecepcionFacturasAdicional_Consultar_Result>();
                                    DsFacturasAdicionalResult = rp.RecepcionFacturasAdicional_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionFacturasImpuesto_Consultar_Result> DsFacturasImpuestoResult = new List<CALLEMEX.DLL.spRecepcionFacturasImpuesto_Consultar_Result>();
                                    DsFacturasImpuestoResult = rp.RecepcionFacturasImpuesto_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionFacturasDetalle_Consultar_Result> DsFacturasDetalleResult = new List<CALLEMEX.DLL.spRecepcionFacturasDetalle_Consultar_Result>();
                                    DsFacturasDetalleResult = rp.RecepcionFacturasDetalle_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionFacturasDetalleImpuesto_Consultar_Result> DsFacturasDetalleImpuestoResult = new List<CALLEMEX.DLL.spRecepcionFacturasDetalleImpuesto_Consultar_Result>();
                                    // Detail taxes use the three-argument form with the document
                                    // id last.
                                    DsFacturasDetalleImpuestoResult = rp.RecepcionFacturasDetalleImpuesto_Consultar(0, 0, IdDocumento);

                                    //Carga los datos del dataset
                                    ReportDataSource DsRecepcionFacturas = new ReportDataSource("DsRecepcionFacturas", DsRecepcionFacturasResult);
                                    // The local variables reuse the issued-invoice names, but the
                                    // dataset names carry the DsRecepcion prefix, which the
                                    // received-invoice layout must match.
                                    ReportDataSource DsFacturasPago = new ReportDataSource("DsRecepcionFacturasPago", DsFacturasPagoResult);
                                    ReportDataSource DsFacturasAdicional = new ReportDataSource("DsRecepcionFacturasAdicional", DsFacturasAdicionalResult);
                                    ReportDataSource DsFacturasImpuesto = new ReportDataSource("DsRecepcionFacturasImpuesto", DsFacturasImpuestoResult);
                                    ReportDataSource DsFacturasDetalle = new ReportDataSource("DsRecepcionFacturasDetalle", DsFacturasDetalleResult);
                                    ReportDataSource DsFacturasDetalleImpuesto = new ReportDataSource("DsRecepcionFacturasDetalleImpuesto", DsFacturasDetalleImpuestoResult);
                                    //Carga la ruta del reporte personalizado
                                    rpt.LocalReport.ReportPath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptRecepcionFacturaSRI.rdlc");
                                    //Parámetros
                                    List<ReportParameter> reportParameters = new List<ReportParameter>();
                                    reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                    // Parameters are checked against a fixed layout. Its path is
                                    // built by concatenating RutaRDLC with the file name before
                                    // MapPath, so that setting needs a trailing slash. No
                                    // per-company custom layout is looked up.
                                    rpt.LocalReport.SetParameters(reportParameters);
                                    //Lee el formato del reporte
                                    using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                    {
                                        // Reads the fixed received-invoice definition from disk.
                                        rpt.LocalReport.LoadReportDefinition(fs);
                                    }
                                    // The datasets below are attached after the refresh and used
                                    // at render time.
                                    rpt.LocalReport.Refresh();

                                    //Añade los datatable al dataset
                                    rpt.LocalReport.DataSources.Add(DsRecepcionFacturas);
                                    // Each source added here must correspond to a dataset in
                                    // RptRecepcionFacturaSRI.rdlc.
                                    rpt.LocalReport.DataSources.Add(DsFacturasPago);
                                    rpt.LocalReport.DataSources.Add(DsFacturasAdicional);
                                    rpt.LocalReport.DataSources.Add(DsFacturasImpuesto);
                                    rpt.LocalReport.DataSources.Add(DsFacturasDetalle);
                                    rpt.LocalReport.DataSources.Add(DsFacturasDetalleImpuesto);
                                }
                                //////Nota de Crédito
                                else if (IdTipoComprobante == 2)
                                {
                                    //Carga los datos del documento
                                    List<CALLEMEX.DLL.spRecepcionNotasCredito_Consultar_Result> DsRecepcionNotaCreditoResult = new List<CALLEMEX.DLL.spRecepcionNotasCredito_Consultar_Result>();
                                    // A received credit note binds the same five kinds of list as
                                    // an issued one, using the reception procedures.
                                    DsRecepcionNotaCreditoResult = rp.RecepcionNotasCredito_Consultar(IdDocumento, 0);
                                    List<CALLEMEX.DLL.spRecepcionNotasCreditoImpuesto_Consultar_Result> DsNotaCreditoImpuestoResult = new List<CALLEMEX.DLL.spRecepcionNotasCreditoImpuesto_Consultar_Result>();
                                    DsNotaCreditoImpuestoResult = rp.RecepcionNotasCreditoImpuesto_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionNotasCreditoAdicional_Consultar_Result> DsNotaCreditoAdicionalResult = new List<CALLEMEX.DLL.spRecepcionNotasCreditoAdicional_Consultar_Result>();
                                    DsNotaCreditoAdicionalResult = rp.RecepcionNotasCreditoAdicional_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionNotasCreditoDetalle_Consultar_Result> DsNotaCreditoDetalleResult = new List<CALLEMEX.DLL.spRecepcionNotasCreditoDetalle_Consultar_Result>();
                                    DsNotaCreditoDetalleResult = rp.RecepcionNotasCreditoDetalle_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result> DsNotaCreditoDetalleImpuestoResult = new List<CALLEMEX.DLL.spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result>();
                                    // Detail taxes take the document id in the last of three
                                    // positions.
                                    DsNotaCreditoDetalleImpuestoResult = rp.RecepcionNotasCreditoDetalleImpuesto_Consultar(0, 0, IdDocumento);

                                    // Dataset names carry the DsRecepcion prefix, matching the
                                    // fixed received credit-note layout.
                                    ReportDataSource DsNotaCredito = new ReportDataSource("DsRecepcionNotaCredito", DsRecepcionNotaCreditoResult);
                                    ReportDataSource DsNotaCreditoImpuesto = new ReportDataSource("DsRecepcionNotaCreditoImpuesto", DsNotaCreditoImpuestoResult);
                                    ReportDataSource DsNotaCreditoAdicional = new ReportDataSource("DsRecepcionNotaCreditoAdicional", DsNotaCreditoAdicionalResult);
                                    ReportDataSource DsNotaCreditoDetalle = new ReportDataSource("DsRecepcionNotaCreditoDetalle", DsNotaCreditoDetalleResult);
                                    ReportDataSource DsNotaCreditoDetalleImpuesto = new ReportDataSource("DsRecepcionNotaCreditoDetalleImpuesto", DsNotaCreditoDetalleImpuestoResult);
                                    //Carga la ruta del reporte personalizado
                                    rpt.LocalReport.ReportPath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptRecepcionNotaCreditoSRI.rdlc");
                                    //Parámetros
                                    List<ReportParameter> reportParameters = new List<ReportParameter>();
                                    reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                    // The fixed credit-note layout must declare UrlImageBarcode.
                                    rpt.LocalReport.SetParameters(reportParameters);
                                    //Lee el formato del reporte
                                    using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                    {
                                        // Loads the received credit-note definition.
                                        rpt.LocalReport.LoadReportDefinition(fs);
                                    }
                                    // Data follows the refresh.
                                    rpt.LocalReport.Refresh();

                                    //Añade los datatable al dataset
                                    rpt.LocalReport.DataSources.Add(DsNotaCredito);
                                    // These five adds mirror the five queries above.
                                    rpt.LocalReport.DataSources.Add(DsNotaCreditoImpuesto);
                                    rpt.LocalReport.DataSources.Add(DsNotaCreditoAdicional);
                                    rpt.LocalReport.DataSources.Add(DsNotaCreditoDetalle);
                                    rpt.LocalReport.DataSources.Add(DsNotaCreditoDetalleImpuesto);
                                }
                                //////Nota de Débito
                                else if (IdTipoComprobante == 3)
                                {
                                    //Carga los datos del documento
                                    List<CALLEMEX.DLL.spRecepcionNotasDebito_Consultar_Result> DsNotaDebitoResult = new List<CALLEMEX.DLL.spRecepcionNotasDebito_Consultar_Result>();
                                    // A received debit note binds header, additional fields,
                                    // taxes, reasons and payments, the same shape as the issued
                                    // path.
                                    DsNotaDebitoResult = rp.RecepcionNotasDebito_Consultar(IdDocumento, 0);
                                    List<CALLEMEX.DLL.spRecepcionNotasDebitoAdicional_Consultar_Result> DsNotaDebitoAdicionalResult = new List<CALLEMEX.DLL.spRecepcionNotasDebitoAdicional_Consultar_Result>();
                                    DsNotaDebitoAdicionalResult = rp.RecepcionNotasDebitoAdicional_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionNotasDebitoImpuesto_Consultar_Result> DsNotaDebitoImpuestoResult = new List<CALLEMEX.DLL.spRecepcionNotasDebitoImpuesto_Consultar_Result>();
                                    DsNotaDebitoImpuestoResult = rp.RecepcionNotasDebitoImpuesto_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionNotasDebitoMotivo_Consultar_Result> DsNotaDebitoMotivoResult = new List<CALLEMEX.DLL.spRecepcionNotasDebitoMotivo_Consultar_Result>();
                                    // Reason rows are queried with the document id second.
                                    DsNotaDebitoMotivoResult = rp.RecepcionNotasDebitoMotivo_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionNotasDebitoPago_Consultar_Result> DsNotaDebitoPagoResult = new List<CALLEMEX.DLL.spRecepcionNotasDebitoPago_Consultar_Result>();
                                    DsNotaDebitoPagoResult = rp.RecepcionNotasDebitoPago_Consultar(0, IdDocumento);

                                    // The DsRecepcion prefix again has to match the fixed
                                    // debit-note layout.
                                    ReportDataSource DsNotaDebito = new ReportDataSource("DsRecepcionNotaDebito", DsNotaDebitoResult);
                                    ReportDataSource DsNotaDebitoAdicional = new ReportDataSource("DsRecepcionNotaDebitoAdicional", DsNotaDebitoAdicionalResult);
                                    ReportDataSource DsNotaDebitoImpuesto = new ReportDataSource("DsRecepcionNotaDebitoImpuesto", DsNotaDebitoImpuestoResult);
                                    ReportDataSource DsNotaDebitoMotivo = new ReportDataSource("DsRecepcionNotaDebitoMotivo", DsNotaDebitoMotivoResult);
                                    ReportDataSource DsNotaDebitoPago = new ReportDataSource("DsRecepcionNotaDebitoPago", DsNotaDebitoPagoResult);

                                    //Carga la ruta del reporte personalizado
                                    rpt.LocalReport.ReportPath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptRecepcionNotaDebitoSRI.rdlc");
                                    //Parámetros
                                    List<ReportParameter> reportParameters = new List<ReportParameter>();
                                    reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                    // The received debit-note layout must declare UrlImageBarcode.
                                    rpt.LocalReport.SetParameters(reportParameters);
                                    //Lee el formato del reporte
                                    using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                    {
                                        // Loads the fixed debit-note definition.
                                        rpt.LocalReport.LoadReportDefinition(fs);
                                    }
                                    // Data follows the refresh.
                                    rpt.LocalReport.Refresh();

                                    //Añade los datatable al dataset
                                    rpt.LocalReport.DataSources.Add(DsNotaDebito);
                                    // Registration follows the order of the queries above.
                                    rpt.LocalReport.DataSources.Add(DsNotaDebitoAdicional);
                                    rpt.LocalReport.DataSources.Add(DsNotaDebitoImpuesto);
                                    rpt.LocalReport.DataSources.Add(DsNotaDebitoMotivo);
                                    rpt.LocalReport.DataSources.Add(DsNotaDebitoPago);
                                }
                                //////Guía de Remisión
                                else if (IdTipoComprobante == 4)
                                {
                                    //Carga los datos del documento
                                    List<CALLEMEX.DLL.spRecepcionGuiasRemision_Consultar_Result> DsGuiaRemisionResult = new List<CALLEMEX.DLL.spRecepcionGuiasRemision_Consultar_Result>();
                                    // The received-guide header query takes the document id first.
                                    DsGuiaRemisionResult = rp.RecepcionGuiasRemision_Consultar(IdDocumento, 0);
                                    List<CALLEMEX.DLL.spRecepcionGuiasRemisionDetalle_Consultar_Result> DsGuiaRemisionDetalleResult = new List<CALLEMEX.DLL.spRecepcionGuiasRemisionDetalle_Consultar_Result>();
                                    // Unlike the issued-guide detail query, this one puts the
                                    // document id last of three.
                                    DsGuiaRemisionDetalleResult = rp.RecepcionGuiasRemisionDetalle_Consultar(0, 0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionGuiasRemisionAdicional_Consultar_Result> DsGuiaRemisionAdicionalResult = new List<CALLEMEX.DLL.spRecepcionGuiasRemisionAdicional_Consultar_Result>();
                                    // In this path, additional fields come from a single query for
                                    // all companies; there is no company-specific variant or
                                    // compartment dataset.
                                    DsGuiaRemisionAdicionalResult = rp.RecepcionGuiasRemisionAdicional_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result> DsGuiaRemisionDetalleAdicionalResult = new List<CALLEMEX.DLL.spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result>();
                                    // Detail additional fields use the three-argument form with
                                    // the document id last.
                                    DsGuiaRemisionDetalleAdicionalResult = rp.RecepcionGuiasRemisionDetalleAdicional_Consultar(0, 0, IdDocumento);

                                    // Here the header dataset uses the capitalised DsRecepcion
                                    // prefix, unlike the lowercase name in the issued guide
                                    // branch.
                                    ReportDataSource dsGuiaRemision = new ReportDataSource("DsRecepcionGuiaRemision", DsGuiaRemisionResult);
                                    ReportDataSource DsGuiaRemisionDetalle = new ReportDataSource("DsRecepcionGuiaRemisionDetalle", DsGuiaRemisionDetalleResult);
                                    ReportDataSource DsGuiaRemisionAdicional = new ReportDataSource("DsRecepcionGuiaRemisionAdicional", DsGuiaRemisionAdicionalResult);
                                    ReportDataSource DsGuiaRemisionDetalleAdicional = new ReportDataSource("DsRecepcionGuiaRemisionDetalleAdicional", DsGuiaRemisionDetalleAdicionalResult);

                                    //Carga la ruta del reporte personalizado
                                    rpt.LocalReport.ReportPath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptRecepcionGuiaRemisionSRI.rdlc");
                                    //Parámetros
                                    List<ReportParameter> reportParameters = new List<ReportParameter>();
                                    reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                    // The received-guide layout must declare UrlImageBarcode.
                                    rpt.LocalReport.SetParameters(reportParameters);
                                    //Lee el formato del reporte
                                    using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                    {
                                        // Loads the fixed guide definition.
                                        rpt.LocalReport.LoadReportDefinition(fs);
                                    }
                                    // Data follows the refresh.
                                    rpt.LocalReport.Refresh();

                                    //Añade los datatable al dataset
                                    rpt.LocalReport.DataSources.Add(dsGuiaRemision);
                                    // All four guide sources are always added, since this path has
                                    // no company-dependent dataset.
                                    rpt.LocalReport.DataSources.Add(DsGuiaRemisionDetalle);
                                    rpt.LocalReport.DataSources.Add(DsGuiaRemisionAdicional);
                                    rpt.LocalReport.DataSources.Add(DsGuiaRemisionDetalleAdicional);
                                }
                                //////Comprobante de Retención
                                if (IdTipoComprobante == 5)
                                {
                                    //Carga los datos del documento
                                    List<CALLEMEX.DLL.spRecepcionRetenciones_Consultar_Result> DsRetencionResult = new List<CALLEMEX.DLL.spRecepcionRetenciones_Consultar_Result>();
                                    // This opens a new if chain. Because there is no type 6 branch
                                    // after it, a received purchase settlement renders with no
                                    // layout.
                                    DsRetencionResult = rp.RecepcionRetenciones_Consultar(IdDocumento, 0);
                                    List<CALLEMEX.DLL.spRecepcionRetencionesImpuesto_Consultar_Result> DsRetencionImpuestoResult = new List<CALLEMEX.DLL.spRecepcionRetencionesImpuesto_Consultar_Result>();
                                    // Tax rows of the received retention, queried with the
                                    // document id second.
                                    DsRetencionImpuestoResult = rp.RecepcionRetencionesImpuesto_Consultar(0, IdDocumento);
                                    List<CALLEMEX.DLL.spRecepcionRetencionesAdicional_Consultar_Result> DsRetencionAdicionalResult = new List<CALLEMEX.DLL.spRecepcionRetencionesAdicional_Consultar_Result>();
                                    // Additional fields of the received retention.
                                    DsRetencionAdicionalResult = rp.RecepcionRetencionesAdicional_Consultar(0, IdDocumento);

                                    // Three datasets with the DsRecepcion prefix, matching the
                                    // fixed retention layout.
                                    ReportDataSource DsRetencion = new ReportDataSource("DsRecepcionRetencion", DsRetencionResult);
                                    ReportDataSource DsRetencionImpuesto = new ReportDataSource("DsRecepcionRetencionImpuesto", DsRetencionImpuestoResult);
                                    ReportDataSource DsRetencionAdicional = new ReportDataSource("DsRecepcionRetencionAdicional", DsRetencionAdicionalResult);

                                    //Carga la ruta del reporte personalizado
                                    rpt.LocalReport.ReportPath = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptRecepcionRetencionSRI.rdlc");
                                    //Parámetros
                                    List<ReportParameter> reportParameters = new List<ReportParameter>();
                                    reportParameters.Add(new ReportParameter("UrlImageBarcode", url, true));
                                    // The received retention layout must declare UrlImageBarcode.
                                    rpt.LocalReport.SetParameters(reportParameters);
                                    //Lee el formato del reporte
                                    using (FileStream fs = new FileStream(rpt.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                                    {
                                        // Loads the fixed retention definition.
                                        rpt.LocalReport.LoadReportDefinition(fs);
                                    }
                                    // Data follows the refresh.
                                    rpt.LocalReport.Refresh();

                                    //Añade los datatable al dataset
                                    rpt.LocalReport.DataSources.Add(DsRetencion);
                                    // These three sources match the retention queries one to one.
                                    rpt.LocalReport.DataSources.Add(DsRetencionImpuesto);
                                    rpt.LocalReport.DataSources.Add(DsRetencionAdicional);
                                }

                                // Renderiza el reporte en un array de bytes
                                byte[] bytes = rpt.LocalReport.Render
                                ("PDF", "<DeviceInfo><OutputFormat>PDF</OutputFormat><HumanReadablePDF>False</HumanReadablePDF></DeviceInfo>"

                                , out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                                // Saving follows the same rules as in the issued path: find a free
                                // suffixed name in an existing folder, or create the folder and
                                // write to the base name.
                                if (System.IO.Directory.Exists(pathCarpeta))
                                {
                                    //Verifica si el nombre del archivo pdf ya existe
                                    int nSecuencial1 = 0;
                                    // For example, if "123.pdf" exists, the next candidates are
                                    // "123_1.pdf", then "123_2.pdf", until one is free.
                                    while (System.IO.File.Exists(path))
                                    {
                                        nSecuencial1 = nSecuencial1 + 1;
                                        // The candidate is rebuilt from the base name each time,
                                        // so only one numeric suffix is ever present.
                                        path = System.Configuration.ConfigurationManager.AppSettings["RutaArchivos"] + ClaveAcceso + "_" + nSecuencial1 + ".pdf";
                                    }
                                    //Guardar Archivo PDF
                                    if (System.IO.Directory.Exists(pathCarpeta))
                                    {
                                        // FileMode.Create writes a new file at the free name found
                                        // above.
                                        using (FileStream fs = new FileStream(path, FileMode.Create))
                                        {
                                            // Writes every rendered byte, and the using block
                                            // closes the file before it is read back.
                                            fs.Write(bytes, 0, bytes.Length);
                                        }
                                    }
                                }
                                else
                                {
                                    // Creates the folder and any missing parents; the new folder
                                    // cannot already hold the base name.
                                    System.IO.Directory.CreateDirectory(pathCarpeta);
                                    // Writes to the unsuffixed base path.
                                    using (FileStream fs = new FileStream(path, FileMode.Create))
                                    {
                                        fs.Write(bytes, 0, bytes.Length);
                                        // Closes explicitly inside the using block, which would
                                        // close the stream on dispose regardless.
                                        fs.Close();
                                    }
                                }

                                //Carga el archivo desde el directorio
                                var client = new WebClient();
                                // Reads the saved PDF back into memory through WebClient, using
                                // the same path.
                                var myDoc = client.DownloadData(path);

                                //Muestra el archivo en el navegador
                                if (myDoc != null)
                                {
                                    //Elimina los archivos generados...
                                    while (System.IO.File.Exists(path))
                                    {
                                        // Deletes the PDF until it no longer exists. Deleting a
                                        // file that is already gone does not throw.
                                        System.IO.File.Delete(path);
                                        // Removes the barcode image generated for this key.
                                        System.IO.File.Delete(ImageFileName);
                                    }

                                    //Descarga del pdf
                                    Response.ContentType = "application/pdf";
                                    // The header value is the exact byte count of the document
                                    // read back.
                                    Response.AddHeader("content-length", myDoc.Length.ToString());
                                    // Sends the PDF bytes without a Content-Disposition header.
                                    Response.BinaryWrite(myDoc);
                                    // Flushes the buffered bytes to the client.
                                    Response.Flush();
                                    // Ends the request so no page markup follows the PDF, and
                                    // stops further processing of this request.
                                    Response.End();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
