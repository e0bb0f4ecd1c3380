/*
 * Turns a voucher token into downloadable bytes: the stored authorized XML encoded as UTF-8, or a
 * PDF rendered from an RDLC local report. GenerarXmlBytes and GenerarPdfBytes read through
 * CALLEMEX.DLL.Comprobantes, and their Recepcion counterparts read through CALLEMEX.DLL.Recepcion.
 * Both PDF methods follow the same path: look up the token's single header row, write the
 * access-key barcode JPEG with GenerarCodigoBarras, choose a branch by voucher type, load that
 * type's lists into named data sources, then render. The TmpBarcode folder on disk is the only
 * state shared across calls.
 */
using Microsoft.Reporting.WebForms;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Zen.Barcode;

namespace CALLEMEX.Web.Funciones
{
    /// <summary>
    /// Has no fields. Each method creates its own data-access objects, and each PDF method creates
    /// its own ReportViewer that exists only for that call.
    /// </summary>
    public class GenerarArchivo
    {
        /// <summary>
        /// Returns the authorized XML stored for an issued voucher. The text is parsed into an
        /// XmlDocument and its InnerXml is encoded as UTF-8, so malformed stored XML makes LoadXml
        /// throw XmlException instead of returning bytes. When the query returns no row, or the
        /// row's XmlAutorizado is null, the document stays empty and the returned array holds no
        /// XML.
        /// </summary>
        public byte[] GenerarXmlBytes(string TokenComprobante)
        {
            CALLEMEX.DLL.Comprobantes docBussines = new CALLEMEX.DLL.Comprobantes();
            CALLEMEX.DLL.spXmlComprobantes_Consultar_Result docResult;


            string strXmlComprobante = "";
            byte[] bytesXML;

            // Created before the lookup so the return line always has a document to read InnerXml
            // from, whether or not a row was found.
            XmlDocument xmlDocument = new XmlDocument();

            //Consulto el XmlAutorizado por el TokenComprobantes
            docResult = docBussines.XmlComprobantes_Consultar(TokenComprobante);

            // A null result means the token matched nothing. The method then falls through to the
            // return with the empty document instead of throwing.
            if (docResult != null)
            {
                strXmlComprobante = docResult.XmlAutorizado;
                if (strXmlComprobante != null)
                {
                    // What gets encoded is the parsed form. Because PreserveWhitespace is left
                    // false, whitespace-only text between elements is dropped on load, so the
                    // bytes can differ from the stored string even when the content is the same.
                    xmlDocument.LoadXml(strXmlComprobante);
                }
            }

            //Convierto en bytes el archivo XML
            return bytesXML = System.Text.Encoding.UTF8.GetBytes(xmlDocument.InnerXml);
        }


        /// <summary>
        /// Does the same conversion as GenerarXmlBytes, but for a received voucher looked up
        /// through CALLEMEX.DLL.Recepcion. Only the row is tested for null. XmlAutorizado goes to
        /// LoadXml as it comes, so a row whose stored text is null or malformed makes LoadXml throw
        /// instead of yielding an empty result.
        /// </summary>
        public byte[] GenerarXmlRecepcionBytes(string TokenComprobante)
        {
            CALLEMEX.DLL.Recepcion docBussines = new CALLEMEX.DLL.Recepcion();
            CALLEMEX.DLL.spXmlRecepcion_Consultar_Result docResult;

            string strXmlComprobante = "";
            byte[] bytesXML;

            XmlDocument xmlDocument = new XmlDocument();

            //Consulto el XmlAutorizado por el TokenComprobantes
            docResult = docBussines.XmlRecepcion_Consultar(TokenComprobante);

            // If no row exists for the token, the document stays empty and the method returns an
            // array with no XML.
            if (docResult != null)
            {
                strXmlComprobante = docResult.XmlAutorizado;
                xmlDocument.LoadXml(strXmlComprobante);
            }

            //Convierto en bytes el archivo XML
            return bytesXML = System.Text.Encoding.UTF8.GetBytes(xmlDocument.InnerXml);
        }

        /// <summary>
        /// Renders an issued voucher as PDF bytes. The token query must return exactly one row with
        /// Codigo 0. That row supplies the document id, the voucher type, the access key and the
        /// company. The type selects one of six branches, each of which loads its header and child
        /// lists, takes the report file from company configuration, and binds the lists by
        /// data-source name. Render is called in every case, including when no branch ran, in which
        /// case no report definition or data source has been set on the viewer.
        /// </summary>
        public byte[] GenerarPdfBytes(string TokenComprobante)
        {
            byte[] bytesPdf;

            //Library Reporting
            ReportViewer ReportViewer1 = new ReportViewer();
            // These receive Render's output values. The method returns only the byte array and
            // never reads them.
            Warning[] warnings;
            string[] streamids;
            string mimeType = String.Empty;
            string encoding = String.Empty;
            string extension = String.Empty;

            CALLEMEX.DLL.Comprobantes rBlComprobantes = new CALLEMEX.DLL.Comprobantes();

            List<spComprobantes_TokenConsultar_Result> lstComprobantes = new List<spComprobantes_TokenConsultar_Result>();
            // Looks up the header row for the token. Everything from here to Render reads from
            // this one row.
            lstComprobantes = rBlComprobantes.Comprobantes_TokenConsultar(TokenComprobante);

            // Three nested guards: the list exists, it has at least one row, and that row's Codigo
            // is 0. Failing any of them skips all report setup and goes straight to Render.
            if (lstComprobantes != null)
            {
                if (lstComprobantes.Count > 0)
                {
                    // SingleOrDefault requires exactly one row here. With two or more rows for the
                    // token it throws InvalidOperationException, and Count > 0 above rules out the
                    // null default. Each of the following lines calls it again and checks the same
                    // list every time.
                    if (lstComprobantes.SingleOrDefault().Codigo == 0)
                    {
                        // IdDocumento and IdTipoComprobante are cast to int, while IdCompania is
                        // assigned directly. The type id decides which of the if blocks below
                        // runs, and a value outside 1 to 6 runs none of them.
                        int intIdDocumento = (int)lstComprobantes.SingleOrDefault().IdDocumento;
                        int intIdTipoComprobante = (int)lstComprobantes.SingleOrDefault().IdTipoComprobante;
                        // The access key is both the barcode text and the JPEG file name, so a
                        // given key always maps to the same file under TmpBarcode.
                        string strClaveAcceso = lstComprobantes.SingleOrDefault().ClaveAcceso.ToString();
                        int intIdCompania = lstComprobantes.SingleOrDefault().IdCompania;


                        // Local mode makes the viewer render from an RDLC file and in-memory data
                        // sources instead of a report server.
                        ReportViewer1.ProcessingMode = ProcessingMode.Local;

                        // Must run before Render. It writes TmpBarcode/<key>.jpg, the file that
                        // barcodeLocation names and that the report loads as an external image.
                        string strImageBarcode = this.GenerarCodigoBarras(strClaveAcceso);
                        // Builds a file URL to the file GenerarCodigoBarras writes. For a base
                        // directory D:\site\ and key K, this gives file:\D:\site\TmpBarcode\K.jpg,
                        // with backslashes where GenerarCodigoBarras used a forward slash before
                        // the file name.
                        string barcodeLocation = "file:\\" + AppDomain.CurrentDomain.BaseDirectory + "TmpBarcode\\" + strClaveAcceso + ".jpg";

                        // Without this, the local report does not load images from file URLs and
                        // the barcode would not show in the PDF.
                        ReportViewer1.LocalReport.EnableExternalImages = true;

                        // Factura
                        if (intIdTipoComprobante == 1)
                        {
                            // Type 1, invoice. The header query takes the document id first and 0
                            // second. The pago, adicional, impuesto and detalle queries take 0
                            // first and the id second, and the two detail-level queries take two
                            // zeros before the id. Argument positions differ from query to query,
                            // so check each signature before copying a call pattern.
                            List<spFacturas_Consultar_Result> lstInformacionComprobante = new List<spFacturas_Consultar_Result>();
                            lstInformacionComprobante = rBlComprobantes.Facturas_Consultar(intIdDocumento,0);

                            List<spFacturasPago_Consultar_Result> lstInformacionPago = new List<spFacturasPago_Consultar_Result>();
                            lstInformacionPago = rBlComprobantes.FacturasPago_Consultar(0, intIdDocumento);

                            List<spFacturasAdicional_Consultar_Result> lstInformacionAdicional = new List<spFacturasAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlComprobantes.FacturasAdicional_Consultar(0, intIdDocumento);

                            List<spFacturasImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spFacturasImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlComprobantes.FacturasImpuesto_Consultar(0, intIdDocumento);

                            List<spFacturasDetalle_Consultar_Result> lstInformacionDetalle = new List<spFacturasDetalle_Consultar_Result>();
                            lstInformacionDetalle = rBlComprobantes.FacturasDetalle_Consultar(0, intIdDocumento);

                            List<spFacturasDetalleAdicional_Consultar_Result> lstInformacionDetalleAdicional = new List<spFacturasDetalleAdicional_Consultar_Result>();
                            lstInformacionDetalleAdicional = rBlComprobantes.FacturasDetalleAdicional_Consultar(0,0,intIdDocumento);

                            List<spFacturasDetalleImpuesto_Consultar_Result> lstInformacionDetalleImpuesto = new List<spFacturasDetalleImpuesto_Consultar_Result>();
                            lstInformacionDetalleImpuesto = rBlComprobantes.FacturasDetalleImpuesto_Consultar(0,0,intIdDocumento);

                            // Each ReportDataSource name must match a dataset name declared in the
                            // RDLC file, because the local report binds lists by that name. If a
                            // dataset in the file has no source with its name, Render fails with
                            // an error.
                            ReportDataSource DsFacturas = new ReportDataSource("DsFacturas", lstInformacionComprobante);
                            ReportDataSource DsFacturasPago = new ReportDataSource("DsFacturasPago", lstInformacionPago);
                            ReportDataSource DsFacturasAdicional = new ReportDataSource("DsFacturasAdicional",lstInformacionAdicional);
                            ReportDataSource DsFacturasImpuesto = new ReportDataSource("DsFacturasImpuesto",lstInformacionImpuesto);
                            ReportDataSource DsFacturasDetalle = new ReportDataSource("DsFacturasDetalle", lstInformacionDetalle);
                            ReportDataSource DsFacturasDetalleImpuesto = new ReportDataSource("DsFacturasDetalleImpuesto",lstInformacionDetalleImpuesto);
                            ReportDataSource DsFacturasDetalleAdicional = new ReportDataSource("DsFacturasDetalleAdicional",lstInformacionDetalleAdicional);

                            // The report file is chosen per company and voucher type. The
                            // configuration row for type 1 and this company says whether a custom
                            // report path applies.
                            CALLEMEX.DLL.Configuracion rblConfiguracion = new CALLEMEX.DLL.Configuracion();
                            spCompaniasTipoComprobante_Consultar_Result rbCompaniaTipoComprobante = new spCompaniasTipoComprobante_Consultar_Result();
                            // FirstOrDefault takes the first configuration row. If the pair has
                            // none, it yields null and the next line throws NullReferenceException
                            // when it reads ChkRidePersonalizado.
                            rbCompaniaTipoComprobante = rblConfiguracion.CompaniaTipoComprobante_Consultar(intIdTipoComprobante, intIdCompania).FirstOrDefault();

                            // Only a value of exactly true picks RidePersonalizado; any other
                            // value selects RideDefault. The chosen string is used as a file path
                            // twice: as ReportPath and for the FileStream opened below.
                            if (rbCompaniaTipoComprobante.ChkRidePersonalizado == true)
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RidePersonalizado;
                            }
                            else
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RideDefault;
                            }

                            // This list carries the one value the report needs from outside the
                            // data sets.
                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            ReportViewer1.LocalReport.EnableExternalImages = true;

                            // The chosen RDLC must declare a parameter named UrlImageBarcode; the
                            // third argument marks it visible. Parameters are set after ReportPath
                            // is assigned, because SetParameters works against the report
                            // definition at that path.
                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer1.LocalReport.SetParameters(reportParameters);

                            // The definition is also read from the same path as a stream. With no
                            // FileShare given, the file opens with read sharing, and the using
                            // block closes it before rendering.
                            using (FileStream fs = new FileStream(ReportViewer1.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer1.LocalReport.LoadReportDefinition(fs);
                            }

                            // Refresh runs before the data sources are added. Render later reads
                            // whatever DataSources holds at that point, so all seven sources are
                            // attached by the time the PDF is produced.
                            ReportViewer1.LocalReport.Refresh();

                            // Seven sources for an invoice, one for each dataset the invoice
                            // report binds by name.
                            ReportViewer1.LocalReport.DataSources.Add(DsFacturas);
                            ReportViewer1.LocalReport.DataSources.Add(DsFacturasPago);
                            ReportViewer1.LocalReport.DataSources.Add(DsFacturasAdicional);                           
                            ReportViewer1.LocalReport.DataSources.Add(DsFacturasImpuesto);
                            ReportViewer1.LocalReport.DataSources.Add(DsFacturasDetalle);
                            ReportViewer1.LocalReport.DataSources.Add(DsFacturasDetalleImpuesto);
                            ReportViewer1.LocalReport.DataSources.Add(DsFacturasDetalleAdicional);
                        }

                        // Nota Credito
                        if (intIdTipoComprobante == 2)
                        {
                            // Type 2, credit note, with five lists. Unlike the invoice branch
                            // there is no payment list and no detalle adicional list. The
                            // detail-level tax query again takes two zeros before the document id.
                            List<spNotasCredito_Consultar_Result> lstInformacionComprobante = new List<spNotasCredito_Consultar_Result>();
                            lstInformacionComprobante = rBlComprobantes.NotasCredito_Consultar(intIdDocumento,0);

                            List<spNotasCreditoImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spNotasCreditoImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlComprobantes.NotasCreditoImpuesto_Consultar(0, intIdDocumento);

                            List<spNotasCreditoAdicional_Consultar_Result> lstInformacionAdicional = new List<spNotasCreditoAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlComprobantes.NotasCreditoAdicional_Consultar(0,intIdDocumento);

                            List<spNotasCreditoDetalle_Consultar_Result> lstInformacionDetalle = new List<spNotasCreditoDetalle_Consultar_Result>();
                            lstInformacionDetalle = rBlComprobantes.NotasCreditoDetalle_Consultar(0, intIdDocumento);

                            List<spNotasCreditoDetalleImpuesto_Consultar_Result> lstInformacionDetalleImpuesto = new List<spNotasCreditoDetalleImpuesto_Consultar_Result>();
                            lstInformacionDetalleImpuesto = rBlComprobantes.NotasCreditoDetalleImpuesto_Consultar(0, 0, intIdDocumento);

                            // Names starting with DsNotaCredito must match the datasets in the
                            // credit-note report file configured for this company.
                            ReportDataSource DsNotaCredito = new ReportDataSource("DsNotaCredito", lstInformacionComprobante);
                            ReportDataSource DsNotaCreditoImpuesto = new ReportDataSource("DsNotaCreditoImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsNotaCreditoAdicional = new ReportDataSource("DsNotaCreditoAdicional", lstInformacionAdicional);
                            ReportDataSource DsNotaCreditoDetalle = new ReportDataSource("DsNotaCreditoDetalle", lstInformacionDetalle);
                            ReportDataSource DsNotaCreditoDetalleImpuesto = new ReportDataSource("DsNotaCreditoDetalleImpuesto", lstInformacionDetalleImpuesto);

                            CALLEMEX.DLL.Configuracion rblConfiguracion = new CALLEMEX.DLL.Configuracion();
                            spCompaniasTipoComprobante_Consultar_Result rbCompaniaTipoComprobante = new spCompaniasTipoComprobante_Consultar_Result();
                            // Same configuration lookup as the invoice branch but with type 2, so
                            // a company can point credit notes to a different report file than
                            // invoices. The same null behaviour applies when the pair has no row.
                            rbCompaniaTipoComprobante = rblConfiguracion.CompaniaTipoComprobante_Consultar(intIdTipoComprobante, intIdCompania).FirstOrDefault();

                            if (rbCompaniaTipoComprobante.ChkRidePersonalizado == true)
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RidePersonalizado;
                            }
                            else
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RideDefault;
                            }


                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            ReportViewer1.LocalReport.EnableExternalImages = true;

                            // Every branch passes the same barcode parameter, so each configured
                            // report file needs an UrlImageBarcode parameter, whichever voucher
                            // type it prints.
                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer1.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer1.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer1.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer1.LocalReport.Refresh();

                            // Render binds these five sources. Renaming a dataset in the
                            // credit-note report file means changing the matching string above.
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaCredito);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaCreditoImpuesto);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaCreditoAdicional);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaCreditoDetalle);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaCreditoDetalleImpuesto);
                        }

                        //Nota de Débito
                        if (intIdTipoComprobante == 3)
                        {
                            // Type 3, debit note. Adds a motivo list and a pago list and has no
                            // detail lists. Every child query takes 0 first and the document id
                            // second.
                            List<spNotasDebito_Consultar_Result> lstInformacionComprobante = new List<spNotasDebito_Consultar_Result>();
                            lstInformacionComprobante = rBlComprobantes.NotasDebito_Consultar(intIdDocumento,0);

                            List<spNotasDebitoAdicional_Consultar_Result> lstInformacionAdicional = new List<spNotasDebitoAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlComprobantes.NotasDebitoAdicional_Consultar(0, intIdDocumento);

                            List<spNotasDebitoImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spNotasDebitoImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlComprobantes.NotasDebitoImpuesto_Consultar(0, intIdDocumento);

                            List<spNotasDebitoMotivo_Consultar_Result> lstInformacionMotivo = new List<spNotasDebitoMotivo_Consultar_Result>();
                            lstInformacionMotivo = rBlComprobantes.NotasDebitoMotivo_Consultar(0, intIdDocumento);

                            List<spNotasDebitoPago_Consultar_Result> lstInformacionPago = new List<spNotasDebitoPago_Consultar_Result>();
                            lstInformacionPago = rBlComprobantes.NotasDebitoPago_Consultar(0, intIdDocumento);

                            // Five DsNotaDebito sources, matched by name against the debit-note
                            // report file chosen below.
                            ReportDataSource DsNotaDebito = new ReportDataSource("DsNotaDebito", lstInformacionComprobante);
                            ReportDataSource DsNotaDebitoAdicional = new ReportDataSource("DsNotaDebitoAdicional", lstInformacionAdicional);
                            ReportDataSource DsNotaDebitoImpuesto = new ReportDataSource("DsNotaDebitoImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsNotaDebitoMotivo = new ReportDataSource("DsNotaDebitoMotivo", lstInformacionMotivo);
                            ReportDataSource DsNotaDebitoPago = new ReportDataSource("DsNotaDebitoPago", lstInformacionPago);

                            CALLEMEX.DLL.Configuracion rblConfiguracion = new CALLEMEX.DLL.Configuracion();
                            spCompaniasTipoComprobante_Consultar_Result rbCompaniaTipoComprobante = new spCompaniasTipoComprobante_Consultar_Result();
                            // Configuration lookup with type 3. As in the other issued branches, a
                            // missing row for the company makes the next line throw.
                            rbCompaniaTipoComprobante = rblConfiguracion.CompaniaTipoComprobante_Consultar(intIdTipoComprobante, intIdCompania).FirstOrDefault();

                            if (rbCompaniaTipoComprobante.ChkRidePersonalizado == true)
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RidePersonalizado;
                            }
                            else
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RideDefault;
                            }

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            ReportViewer1.LocalReport.EnableExternalImages = true;

                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            // SetParameters needs ReportPath to be set first. In this branch
                            // ReportPath was assigned just above from the configuration row.
                            ReportViewer1.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer1.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer1.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer1.LocalReport.Refresh();

                            // These sources are attached after Refresh, following the same order
                            // as the other branches.
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaDebito);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaDebitoAdicional);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaDebitoImpuesto);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaDebitoMotivo);
                            ReportViewer1.LocalReport.DataSources.Add(DsNotaDebitoPago);
                            
                        }

                        // Guia de Remision
                        if (intIdTipoComprobante == 4)
                        {
                            // Type 4, remission guide. Its detail query puts the document id
                            // first, followed by two zeros, which is the reverse of the
                            // detail-level calls in other branches. Its detalle adicional query
                            // takes only two arguments.
                            List<spGuiasRemision_Consultar_Result> lstInformacionComprobante = new List<spGuiasRemision_Consultar_Result>();
                            lstInformacionComprobante = rBlComprobantes.GuiasRemision_Consultar(intIdDocumento,0);

                            List<spGuiasRemisionDetalle_Consultar_Result> lstInformacionDetalle = new List<spGuiasRemisionDetalle_Consultar_Result>();
                            lstInformacionDetalle = rBlComprobantes.GuiasRemisionDetalle_Consultar(intIdDocumento, 0, 0);

                            List<spGuiasRemisionAdicional_Consultar_Result> lstInformacionAdicional = new List<spGuiasRemisionAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlComprobantes.GuiasRemisionAdicional_Consultar(0, intIdDocumento);

                            List<spGuiasRemisionDetalleAdicional_Consultar_Result> lstInformacionDetalleAdicional = new List<spGuiasRemisionDetalleAdicional_Consultar_Result>();
                            lstInformacionDetalleAdicional = rBlComprobantes.GuiasRemisionDetalleAdicional_Consultar(0, intIdDocumento);

                            // This header source name starts with a lowercase d, unlike the other
                            // names. It binds only if the remission-guide report's dataset is
                            // spelled the same way.
                            ReportDataSource DsGuiaRemision = new ReportDataSource("dsGuiaRemision", lstInformacionComprobante);
                            ReportDataSource DsGuiaRemisionDetalle = new ReportDataSource("DsGuiaRemisionDetalle", lstInformacionDetalle);
                            ReportDataSource DsGuiaRemisionAdicional = new ReportDataSource("DsGuiaRemisionAdicional", lstInformacionAdicional);
                            ReportDataSource DsGuiaRemisionDetalleAdicional = new ReportDataSource("DsGuiaRemisionDetalleAdicional", lstInformacionDetalleAdicional);

                            CALLEMEX.DLL.Configuracion rblConfiguracion = new CALLEMEX.DLL.Configuracion();
                            spCompaniasTipoComprobante_Consultar_Result rbCompaniaTipoComprobante = new spCompaniasTipoComprobante_Consultar_Result();
                            // Configuration lookup with type 4 for this company; the returned row
                            // decides which report file prints remission guides.
                            rbCompaniaTipoComprobante = rblConfiguracion.CompaniaTipoComprobante_Consultar(intIdTipoComprobante, intIdCompania).FirstOrDefault();

                            if (rbCompaniaTipoComprobante.ChkRidePersonalizado == true)
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RidePersonalizado;
                            }
                            else
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RideDefault;
                            }
                            
                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            // This branch does not set EnableExternalImages again. The setting
                            // made before the branches already lets the report load the barcode
                            // image.
                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer1.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer1.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer1.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer1.LocalReport.Refresh();  

                            // Four sources for a remission guide: header, detail, additional, and
                            // detail additional.
                            ReportViewer1.LocalReport.DataSources.Add(DsGuiaRemision);
                            ReportViewer1.LocalReport.DataSources.Add(DsGuiaRemisionDetalle);
                            ReportViewer1.LocalReport.DataSources.Add(DsGuiaRemisionAdicional);
                            ReportViewer1.LocalReport.DataSources.Add(DsGuiaRemisionDetalleAdicional);
                           
                        }

                        // Comprobante de Retencion
                        if (intIdTipoComprobante == 5)
                        {
                            // Type 5, retention voucher. Loads only a header list, a tax list, and
                            // an additional list, which gives three data sources.
                            List<spRetenciones_Consultar_Result> lstInformacionComprobante = new List<spRetenciones_Consultar_Result>();
                            lstInformacionComprobante = rBlComprobantes.Retenciones_Consultar(intIdDocumento,0);

                            List<spRetencionesImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spRetencionesImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlComprobantes.RetencionesImpuesto_Consultar(0, intIdDocumento);

                            List<spRetencionesAdicional_Consultar_Result> lstInformacionAdicional = new List<spRetencionesAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlComprobantes.RetencionesAdicional_Consultar(0,intIdDocumento);

                            ReportDataSource DsRetencion = new ReportDataSource("DsRetencion", lstInformacionComprobante);
                            ReportDataSource DsRetencionImpuesto = new ReportDataSource("DsRetencionImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsRetencionAdicional = new ReportDataSource("DsRetencionAdicional", lstInformacionAdicional);

                            CALLEMEX.DLL.Configuracion rblConfiguracion = new CALLEMEX.DLL.Configuracion();
                            spCompaniasTipoComprobante_Consultar_Result rbCompaniaTipoComprobante = new spCompaniasTipoComprobante_Consultar_Result();
                            // Configuration lookup with type 5. A missing row for the company
                            // makes the next line throw, as in every issued branch.
                            rbCompaniaTipoComprobante = rblConfiguracion.CompaniaTipoComprobante_Consultar(intIdTipoComprobante, intIdCompania).FirstOrDefault();

                            if (rbCompaniaTipoComprobante.ChkRidePersonalizado == true)
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RidePersonalizado;
                            }
                            else
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RideDefault;
                            }

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            ReportViewer1.LocalReport.EnableExternalImages = true;

                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer1.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer1.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer1.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer1.LocalReport.Refresh();

                            // Three sources bound by name to the retention report's datasets.
                            ReportViewer1.LocalReport.DataSources.Add(DsRetencion);
                            ReportViewer1.LocalReport.DataSources.Add(DsRetencionImpuesto);
                            ReportViewer1.LocalReport.DataSources.Add(DsRetencionAdicional);
                        }

                        // Liquidacion de Compra
                        if (intIdTipoComprobante == 6)
                        {
                            // Type 6, purchase settlement. The lists mirror the invoice branch,
                            // with the same argument positions, except that there is no detalle
                            // adicional list.
                            List<spLiquidacionCompras_Consultar_Result> lstInformacionComprobante = new List<spLiquidacionCompras_Consultar_Result>();
                            lstInformacionComprobante = rBlComprobantes.LiquidacionCompras_Consultar(intIdDocumento,0);

                            List<spLiquidacionComprasPago_Consultar_Result> lstInformacionPago = new List<spLiquidacionComprasPago_Consultar_Result>();
                            lstInformacionPago = rBlComprobantes.LiquidacionComprasPago_Consultar(0,intIdDocumento);

                            List<spLiquidacionComprasAdicional_Consultar_Result> lstInformacionAdicional = new List<spLiquidacionComprasAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlComprobantes.LiquidacionComprasAdicional_Consultar(0,intIdDocumento);
                            
                            List<spLiquidacionComprasImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spLiquidacionComprasImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlComprobantes.LiquidacionComprasImpuesto_Consultar(0,intIdDocumento);

                            List<spLiquidacionComprasDetalle_Consultar_Result> lstInformacionDetalle = new List<spLiquidacionComprasDetalle_Consultar_Result>();
                            lstInformacionDetalle = rBlComprobantes.LiquidacionComprasDetalle_Consultar(0,intIdDocumento);

                            List<spLiquidacionComprasDetalleImpuesto_Consultar_Result> lstInformacionDetalleImpuesto = new List<spLiquidacionComprasDetalleImpuesto_Consultar_Result>();
                            lstInformacionDetalleImpuesto = rBlComprobantes.LiquidacionComprasDetalleImpuesto_Consultar(0,0,intIdDocumento);

                            // Six DsLiquidacionCompras sources. Unlike the invoice branch, nothing
                            // here corresponds to DsFacturasDetalleAdicional.
                            ReportDataSource DsLiquidacionCompras = new ReportDataSource("DsLiquidacionCompras", lstInformacionComprobante);
                            ReportDataSource DsLiquidacionComprasPago = new ReportDataSource("DsLiquidacionComprasPago", lstInformacionPago);
                            ReportDataSource DsLiquidacionComprasAdicional = new ReportDataSource("DsLiquidacionComprasAdicional", lstInformacionAdicional);
                            ReportDataSource DsLiquidacionComprasImpuesto = new ReportDataSource("DsLiquidacionComprasImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsLiquidacionComprasDetalle = new ReportDataSource("DsLiquidacionComprasDetalle", lstInformacionDetalle);
                            ReportDataSource DsLiquidacionComprasDetalleImpuesto = new ReportDataSource("DsLiquidacionComprasDetalleImpuesto", lstInformacionDetalleImpuesto);

                            CALLEMEX.DLL.Configuracion rblConfiguracion = new CALLEMEX.DLL.Configuracion();
                            spCompaniasTipoComprobante_Consultar_Result rbCompaniaTipoComprobante = new spCompaniasTipoComprobante_Consultar_Result();
                            // Configuration lookup with type 6. The report file for purchase
                            // settlements is chosen per company like the other issued types.
                            rbCompaniaTipoComprobante = rblConfiguracion.CompaniaTipoComprobante_Consultar(intIdTipoComprobante, intIdCompania).FirstOrDefault();

                            if (rbCompaniaTipoComprobante.ChkRidePersonalizado == true)
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RidePersonalizado;
                            }
                            else
                            {
                                ReportViewer1.LocalReport.ReportPath = rbCompaniaTipoComprobante.RideDefault;
                            }

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            ReportViewer1.LocalReport.EnableExternalImages = true;

                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer1.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer1.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer1.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer1.LocalReport.Refresh();

                            // Six sources attached after Refresh. This is the last type branch, so
                            // any other type id reaches Render with nothing loaded.
                            ReportViewer1.LocalReport.DataSources.Add(DsLiquidacionCompras);
                            ReportViewer1.LocalReport.DataSources.Add(DsLiquidacionComprasPago);
                            ReportViewer1.LocalReport.DataSources.Add(DsLiquidacionComprasAdicional);
                            ReportViewer1.LocalReport.DataSources.Add(DsLiquidacionComprasImpuesto);
                            ReportViewer1.LocalReport.DataSources.Add(DsLiquidacionComprasDetalle);
                            ReportViewer1.LocalReport.DataSources.Add(DsLiquidacionComprasDetalleImpuesto);
                        }

                    }
                }
            }

            // Runs for every outcome of the checks above. The deviceInfo string asks for PDF
            // output with HumanReadablePDF set to False. Encoding, extension, mime type, stream
            // ids and warnings come back through out parameters and are dropped.
            return bytesPdf = ReportViewer1.LocalReport.Render("PDF","<DeviceInfo><OutputFormat>PDF</OutputFormat><HumanReadablePDF>False</HumanReadablePDF></DeviceInfo>",out encoding, out extension, out mimeType, out streamids, out warnings);
        }

        /// <summary>
        /// PDF counterpart for received vouchers, read through CALLEMEX.DLL.Recepcion, with the
        /// same guards and the same order of steps as GenerarPdfBytes. There are two differences.
        /// Only types 1 to 5 have a branch, so type 6 reaches Render with nothing loaded. Each
        /// branch also uses a fixed report file path instead of company configuration, so no
        /// company id is read.
        /// </summary>
        public byte[] GenerarPdfRecepcionBytes(string TokenComprobante)
        {
            byte[] bytesPdf;
            Warning[] warnings;
            string[] streamids;
            string mimeType = String.Empty;
            string encoding = String.Empty;
            string extension = String.Empty;

            //Library Reporting
            ReportViewer ReportViewer2 = new ReportViewer();

            CALLEMEX.DLL.Recepcion rBlRecepcionComprobantes = new CALLEMEX.DLL.Recepcion();

            List<spRecepcionComprobantes_TokenConsultar_Result> lstRecepcionComprobantes = new List<spRecepcionComprobantes_TokenConsultar_Result>();
            // Looks up the token among received vouchers. The guards below repeat those of
            // GenerarPdfBytes, including SingleOrDefault throwing when the token returns more than
            // one row.
            lstRecepcionComprobantes = rBlRecepcionComprobantes.RecepcionComprobantes_TokenConsultar(TokenComprobante);

            if (lstRecepcionComprobantes != null)
            {
                if (lstRecepcionComprobantes.Count > 0)
                {
                    // Codigo 0 is the only value that leads into a branch. Any other code falls
                    // through to Render with an empty viewer.
                    if (lstRecepcionComprobantes.SingleOrDefault().Codigo == 0)
                    {
                        int intIdDocumento = (int)lstRecepcionComprobantes.SingleOrDefault().IdDocumento;
                        int intIdTipoComprobante = (int)lstRecepcionComprobantes.SingleOrDefault().IdTipoComprobante;
                        string strClaveAcceso = lstRecepcionComprobantes.SingleOrDefault().ClaveAcceso.ToString();

                        ReportViewer2.ProcessingMode = ProcessingMode.Local;
                        // Writes the barcode JPEG for the received voucher's access key before any
                        // branch runs. Issued and received vouchers share TmpBarcode, and the file
                        // is named only by the key.
                        string strImageBarcode = this.GenerarCodigoBarras(strClaveAcceso);

                        // Same file URL form as in GenerarPdfBytes, pointing at the file just
                        // written.
                        string barcodeLocation = "file:\\" + AppDomain.CurrentDomain.BaseDirectory + "TmpBarcode\\" + strClaveAcceso + ".jpg";
                        // Permite cargar la imagen del codigo de barras desde el disco
                        ReportViewer2.LocalReport.EnableExternalImages = true;

                        //Recepcion Factura
                        if (intIdTipoComprobante == 1)
                        {
                            // Received invoice: six lists with the same argument positions as the
                            // issued invoice, but without the detalle adicional list.
                            List<spRecepcionFacturas_Consultar_Result> lstInformacionComprobante = new List<spRecepcionFacturas_Consultar_Result>();
                            lstInformacionComprobante = rBlRecepcionComprobantes.RecepcionFacturas_Consultar(intIdDocumento,0);

                            List<spRecepcionFacturasPago_Consultar_Result> lstInformacionPago = new List<spRecepcionFacturasPago_Consultar_Result>();
                            lstInformacionPago = rBlRecepcionComprobantes.RecepcionFacturasPago_Consultar(0,intIdDocumento);

                            List<spRecepcionFacturasAdicional_Consultar_Result> lstInformacionAdicional = new List<spRecepcionFacturasAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlRecepcionComprobantes.RecepcionFacturasAdicional_Consultar(0,intIdDocumento);

                            List<spRecepcionFacturasImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spRecepcionFacturasImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlRecepcionComprobantes.RecepcionFacturasImpuesto_Consultar(0,intIdDocumento);

                            List<spRecepcionFacturasDetalle_Consultar_Result> lstInformacionDetalle = new List<spRecepcionFacturasDetalle_Consultar_Result>();
                            lstInformacionDetalle = rBlRecepcionComprobantes.RecepcionFacturasDetalle_Consultar(0,intIdDocumento);

                            List<spRecepcionFacturasDetalleImpuesto_Consultar_Result> lstInformacionDetalleImpuesto = new List<spRecepcionFacturasDetalleImpuesto_Consultar_Result>();
                            lstInformacionDetalleImpuesto = rBlRecepcionComprobantes.RecepcionFacturasDetalleImpuesto_Consultar(0,0,intIdDocumento);

                            // These DsRecepcionFacturas names must match the datasets in the fixed
                            // received-invoice report file assigned below.
                            ReportDataSource DsRecepcionFacturas = new ReportDataSource("DsRecepcionFacturas", lstInformacionComprobante);
                            ReportDataSource DsRecepcionFacturasPago = new ReportDataSource("DsRecepcionFacturasPago", lstInformacionPago);
                            ReportDataSource DsRecepcionFacturasAdicional = new ReportDataSource("DsRecepcionFacturasAdicional", lstInformacionAdicional);
                            ReportDataSource DsRecepcionFacturasImpuesto = new ReportDataSource("DsRecepcionFacturasImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsRecepcionFacturasDetalle = new ReportDataSource("DsRecepcionFacturasDetalle", lstInformacionDetalle);
                            ReportDataSource DsRecepcionFacturasDetalleImpuesto = new ReportDataSource("DsRecepcionFacturasDetalleImpuesto", lstInformacionDetalleImpuesto);

                            // Fixed absolute path on the server's disk. The FileStream below opens
                            // it, so the file must exist there for any received invoice to render.
                            ReportViewer2.LocalReport.ReportPath = @"C:\FacturacionElectronica\RDLC\RptRecepcionFacturaSRI.rdlc";

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            // Same UrlImageBarcode parameter as the issued reports, so the
                            // received report files must declare it too.
                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer2.LocalReport.SetParameters(reportParameters);

                            // The definition stream is read after the parameters are set, in the
                            // same order as in GenerarPdfBytes.
                            using (FileStream fs = new FileStream(ReportViewer2.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer2.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer2.LocalReport.Refresh();  
                            
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionFacturas);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionFacturasPago);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionFacturasAdicional);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionFacturasImpuesto);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionFacturasDetalle);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionFacturasDetalleImpuesto);
                        }

                        //Recepcion Nota Credito
                        if (intIdTipoComprobante == 2)
                        {
                            // Received credit note: the same five lists and argument positions as
                            // the issued credit-note branch.
                            List<spRecepcionNotasCredito_Consultar_Result> lstInformacionComprobante = new List<spRecepcionNotasCredito_Consultar_Result>();
                            lstInformacionComprobante = rBlRecepcionComprobantes.RecepcionNotasCredito_Consultar(intIdDocumento,0);

                            List<spRecepcionNotasCreditoImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spRecepcionNotasCreditoImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlRecepcionComprobantes.RecepcionNotasCreditoImpuesto_Consultar(0,intIdDocumento);

                            List<spRecepcionNotasCreditoAdicional_Consultar_Result> lstInformacionAdicional = new List<spRecepcionNotasCreditoAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlRecepcionComprobantes.RecepcionNotasCreditoAdicional_Consultar(0,intIdDocumento);

                            List<spRecepcionNotasCreditoDetalle_Consultar_Result> lstInformacionDetalle = new List<spRecepcionNotasCreditoDetalle_Consultar_Result>();
                            lstInformacionDetalle = rBlRecepcionComprobantes.RecepcionNotasCreditoDetalle_Consultar(0,intIdDocumento);

                            List<spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result> lstInformacionDetalleImpuesto = new List<spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result>();
                            lstInformacionDetalleImpuesto = rBlRecepcionComprobantes.RecepcionNotasCreditoDetalleImpuesto_Consultar(0,0,intIdDocumento);

                            ReportDataSource DsRecepcionNotaCredito = new ReportDataSource("DsRecepcionNotaCredito", lstInformacionComprobante);
                            ReportDataSource DsRecepcionNotaCreditoImpuesto = new ReportDataSource("DsRecepcionNotaCreditoImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsRecepcionNotaCreditoAdicional = new ReportDataSource("DsRecepcionNotaCreditoAdicional", lstInformacionAdicional);
                            ReportDataSource DsRecepcionNotaCreditoDetalle = new ReportDataSource("DsRecepcionNotaCreditoDetalle", lstInformacionDetalle);
                            ReportDataSource DsRecepcionNotaCreditoDetalleImpuesto = new ReportDataSource("DsRecepcionNotaCreditoDetalleImpuesto", lstInformacionDetalleImpuesto);

                            // Each received type has its own fixed report file. Adding a type
                            // means adding both a branch and a report file at a path written into
                            // the code.
                            ReportViewer2.LocalReport.ReportPath = @"C:\FacturacionElectronica\RDLC\RptRecepcionNotaCreditoSRI.rdlc";

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer2.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer2.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer2.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer2.LocalReport.Refresh();  

                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaCredito);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaCreditoImpuesto);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaCreditoAdicional);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaCreditoDetalle);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaCreditoDetalleImpuesto);
                        }

                        //Recepcion Nota de Débito
                        if (intIdTipoComprobante == 3)
                        {
                            // Received debit note: five lists including motivo and pago, with no
                            // detail lists. All child queries take 0 first and then the document
                            // id.
                            List<spRecepcionNotasDebito_Consultar_Result> lstInformacionComprobante = new List<spRecepcionNotasDebito_Consultar_Result>();
                            lstInformacionComprobante = rBlRecepcionComprobantes.RecepcionNotasDebito_Consultar(intIdDocumento,0);

                            List<spRecepcionNotasDebitoAdicional_Consultar_Result> lstInformacionAdicional = new List<spRecepcionNotasDebitoAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlRecepcionComprobantes.RecepcionNotasDebitoAdicional_Consultar(0,intIdDocumento);

                            List<spRecepcionNotasDebitoImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spRecepcionNotasDebitoImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlRecepcionComprobantes.RecepcionNotasDebitoImpuesto_Consultar(0,intIdDocumento);

                            List<spRecepcionNotasDebitoMotivo_Consultar_Result> lstInformacionMotivo = new List<spRecepcionNotasDebitoMotivo_Consultar_Result>();
                            lstInformacionMotivo = rBlRecepcionComprobantes.RecepcionNotasDebitoMotivo_Consultar(0,intIdDocumento);

                            List<spRecepcionNotasDebitoPago_Consultar_Result> lstInformacionPago = new List<spRecepcionNotasDebitoPago_Consultar_Result>();
                            lstInformacionPago = rBlRecepcionComprobantes.RecepcionNotasDebitoPago_Consultar(0,intIdDocumento);

                            ReportDataSource DsRecepcionNotaDebito = new ReportDataSource("DsRecepcionNotaDebito", lstInformacionComprobante);
                            ReportDataSource DsRecepcionNotaDebitoAdicional = new ReportDataSource("DsRecepcionNotaDebitoAdicional", lstInformacionAdicional);
                            ReportDataSource DsRecepcionNotaDebitoImpuesto = new ReportDataSource("DsRecepcionNotaDebitoImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsRecepcionNotaDebitoMotivo = new ReportDataSource("DsRecepcionNotaDebitoMotivo", lstInformacionMotivo);
                            ReportDataSource DsRecepcionNotaDebitoPago = new ReportDataSource("DsRecepcionNotaDebitoPago", lstInformacionPago);

                            // Fixed report file for received debit notes, opened below by
                            // FileStream.
                            ReportViewer2.LocalReport.ReportPath = @"C:\FacturacionElectronica\RDLC\RptRecepcionNotaDebitoSRI.rdlc";

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer2.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer2.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer2.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer2.LocalReport.Refresh();  

                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaDebito);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaDebitoAdicional);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaDebitoImpuesto);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaDebitoMotivo);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionNotaDebitoPago);
                        }

                        //Recepcion Guia de Remision
                        if (intIdTipoComprobante == 4)
                        {
                            // Received remission guide. Unlike the issued branch, the detail query
                            // takes two zeros before the document id, and the detalle adicional
                            // query takes three arguments.
                            List<spRecepcionGuiasRemision_Consultar_Result> lstInformacionComprobante = new List<spRecepcionGuiasRemision_Consultar_Result>();
                            lstInformacionComprobante = rBlRecepcionComprobantes.RecepcionGuiasRemision_Consultar(intIdDocumento,0);

                            List<spRecepcionGuiasRemisionDetalle_Consultar_Result> lstInformacionDetalle = new List<spRecepcionGuiasRemisionDetalle_Consultar_Result>();
                            lstInformacionDetalle = rBlRecepcionComprobantes.RecepcionGuiasRemisionDetalle_Consultar(0, 0, intIdDocumento);

                            List<spRecepcionGuiasRemisionAdicional_Consultar_Result> lstInformacionAdicional = new List<spRecepcionGuiasRemisionAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlRecepcionComprobantes.RecepcionGuiasRemisionAdicional_Consultar(0, intIdDocumento);

                            List<spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result> lstInformacionDetalleAdicional = new List<spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result>();
                            lstInformacionDetalleAdicional = rBlRecepcionComprobantes.RecepcionGuiasRemisionDetalleAdicional_Consultar(0, 0, intIdDocumento);

                            // Here the header source is named DsRecepcionGuiaRemision with a
                            // capital D, following the pattern of the other received sources.
                            ReportDataSource DsRecepcionGuiaRemision = new ReportDataSource("DsRecepcionGuiaRemision", lstInformacionComprobante);
                            ReportDataSource DsRecepcionGuiaRemisionDetalle = new ReportDataSource("DsRecepcionGuiaRemisionDetalle", lstInformacionDetalle);
                            ReportDataSource DsRecepcionGuiaRemisionAdicional = new ReportDataSource("DsRecepcionGuiaRemisionAdicional", lstInformacionAdicional);
                            ReportDataSource DsRecepcionGuiaRemisionDetalleAdicional = new ReportDataSource("DsRecepcionGuiaRemisionDetalleAdicional", lstInformacionDetalleAdicional);

                            // Fixed report file for received remission guides. Its datasets must
                            // use the four names above.
                            ReportViewer2.LocalReport.ReportPath = @"C:\FacturacionElectronica\RDLC\RptRecepcionGuiaRemisionSRI.rdlc";

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer2.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer2.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer2.LocalReport.LoadReportDefinition(fs);
                            }

                            ReportViewer2.LocalReport.Refresh();  

                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionGuiaRemision);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionGuiaRemisionDetalle);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionGuiaRemisionAdicional);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionGuiaRemisionDetalleAdicional);
                        }

                        //Recepcion Comprobante de Retencion
                        if (intIdTipoComprobante == 5)
                        {
                            // Received retention: three lists and three data sources. After this
                            // block there is no branch for type 6.
                            List<spRecepcionRetenciones_Consultar_Result> lstInformacionComprobante = new List<spRecepcionRetenciones_Consultar_Result>();
                            lstInformacionComprobante = rBlRecepcionComprobantes.RecepcionRetenciones_Consultar(intIdDocumento,0);

                            List<spRecepcionRetencionesImpuesto_Consultar_Result> lstInformacionImpuesto = new List<spRecepcionRetencionesImpuesto_Consultar_Result>();
                            lstInformacionImpuesto = rBlRecepcionComprobantes.RecepcionRetencionesImpuesto_Consultar(0,intIdDocumento);

                            List<spRecepcionRetencionesAdicional_Consultar_Result> lstInformacionAdicional = new List<spRecepcionRetencionesAdicional_Consultar_Result>();
                            lstInformacionAdicional = rBlRecepcionComprobantes.RecepcionRetencionesAdicional_Consultar(0,intIdDocumento);

                            ReportDataSource DsRecepcionRetencion = new ReportDataSource("DsRecepcionRetencion", lstInformacionComprobante);
                            ReportDataSource DsRecepcionRetencionImpuesto = new ReportDataSource("DsRecepcionRetencionImpuesto", lstInformacionImpuesto);
                            ReportDataSource DsRecepcionRetencionAdicional = new ReportDataSource("DsRecepcionRetencionAdicional", lstInformacionAdicional);

                            // Fixed report file for received retentions.
                            ReportViewer2.LocalReport.ReportPath = @"C:\FacturacionElectronica\RDLC\RptRecepcionRetencionSRI.rdlc";

                            List<ReportParameter> reportParameters = new List<ReportParameter>();

                            reportParameters.Add(new ReportParameter("UrlImageBarcode", barcodeLocation, true));
                            ReportViewer2.LocalReport.SetParameters(reportParameters);

                            using (FileStream fs = new FileStream(ReportViewer2.LocalReport.ReportPath, FileMode.Open, FileAccess.Read))
                            {
                                ReportViewer2.LocalReport.LoadReportDefinition(fs);
                            }
                            ReportViewer2.LocalReport.Refresh();
                            
                            // Three sources attached after Refresh, as in the other received
                            // branches.
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionRetencion);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionRetencionImpuesto);
                            ReportViewer2.LocalReport.DataSources.Add(DsRecepcionRetencionAdicional);
                        }
                    }
                }
            }

            // Same PDF rendering call as in GenerarPdfBytes. For a token that failed the guards,
            // or a type without a branch, nothing has been loaded into ReportViewer2 before this
            // call.
            return bytesPdf = ReportViewer2.LocalReport.Render("PDF",  "<DeviceInfo><OutputFormat>PDF</OutputFormat><HumanReadablePDF>False</HumanReadablePDF></DeviceInfo>", out encoding, out extension, out mimeType, out streamids, out warnings);
        }

        /// <summary>
        /// Draws the access key as a Code 128 barcode with its check character, saves it as a JPEG
        /// named after the key in TmpBarcode under the application base directory, and returns that
        /// path with forward slashes. Both PDF methods call this first, so the file exists before
        /// their reports try to load it.
        /// </summary>
        public string GenerarCodigoBarras(string ClaveAcceso)
        {
            // The PDF methods build the same folder from BaseDirectory, but with a backslash
            // before the file name. Both spellings must refer to this one folder for the report to
            // find the image.
            string directorio = AppDomain.CurrentDomain.BaseDirectory + "TmpBarcode/";
            string ruta = directorio + ClaveAcceso + ".jpg";

            // Code128WithChecksum adds the Code 128 check character to the symbol. The key text
            // itself is encoded as given.
            Code128BarcodeDraw barcode = BarcodeDrawFactory.Code128WithChecksum;
            // Draw renders the symbol for the key. Wrapping the result in a Bitmap provides the
            // Save overload that takes an ImageFormat.
            var img = new System.Drawing.Bitmap(barcode.Draw(ClaveAcceso, 20));

            // The folder is created on first use. Saving into a folder that does not exist fails,
            // so the else branch creates it before the same Save call.
            if (System.IO.Directory.Exists(directorio))
            {
                img.Save(ruta, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            else
            {
                System.IO.Directory.CreateDirectory(directorio);
                img.Save(ruta, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            
            // Backslashes become forward slashes. For a base directory D:\site\ and key K, the
            // returned path is D:/site/TmpBarcode/K.jpg.
            ruta = ruta.Replace(@"\","/");

            return ruta;
        }
    }
}
