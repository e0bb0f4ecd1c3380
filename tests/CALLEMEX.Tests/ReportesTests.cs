/*
 * Runs report and received-voucher features end to end against the database the program uses, each
 * of the five tests calling Ingresar first so that HttpContext.Current holds a session with the
 * logged-in admin. Facturar and Recibir create the data a test then reads back: an issued invoice
 * to a fresh client, or a registered SRI authorization whose token is returned. Pedido builds the
 * grid request the listing methods take, and the Excel exports are opened with ClosedXML to check
 * cells. Unico makes document numbers, names and access keys unique, so rows left by other runs
 * don't change filtered counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using CALLEMEX.DLL;
using CALLEMEX.DLL.Datatable.Core;
using CALLEMEX.Web.Funciones;
using CALLEMEX.Web.Operacion;
using CALLEMEX.Web.Reportes;
using ClosedXML.Excel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CALLEMEX.Tests
{
    // Issued vouchers come from the Operacion page methods, to a client of its own; received ones are loaded
    // for company 1 (token CIA-1) from an authorized invoice of an issuer of its own.
    public class ReportesTests
    {
        /// <summary>
        /// Set once when the class is first used; serves as the issue date passed to Facturar and
        /// NotaCreditoManual and as both ends of the grid date filter.
        /// </summary>
        private static readonly string Hoy = DateTime.Today.ToString("yyyy-MM-dd");

        /// <summary>
        /// Login runs inside a request whose session holds no user; a second context is then made
        /// with the returned user stored under "LoggedUser", and that context stays current for the
        /// rest of the test.
        /// </summary>
        private static LoggedUser Ingresar()
        {
            Contexto.Crear();
            var usuario = new LoggedUser();
            Assert.Equal("OK", usuario.Login("admin", "admin"));
            Contexto.Crear(usuario);
            return usuario;
        }

        /// <summary>
        /// A hash code's absolute value is at most 2147483648, ten digits, so "D11" always yields
        /// eleven digits with a leading zero, e.g. hash -12345 gives "00000012345".
        /// </summary>
        private static string Unico() => Math.Abs(Guid.NewGuid().GetHashCode() % 100000000000L).ToString("D11");

        // An invoice of company 1 to a new client named nombre; returns the client's document.
        private static string Facturar(string nombre)
        {
            // "99" plus eleven digits gives thirteen characters, the same length as the company
            // RUC used below.
            string documento = "99" + Unico();
            BaseDatos.Ejecutar("INSERT INTO tblCliente (IdCompania, IdTipoDocumento, Documento, RazonSocial, Email) VALUES (1, 1, @d, @n, 'prueba@callemex.example')",
                ("@d", documento), ("@n", nombre));
            // Ejecutar returns only the first column of the first row, so the new client is found
            // again by its unique document.
            string id = BaseDatos.Ejecutar("SELECT IdCliente FROM tblCliente WHERE Documento = @d", ("@d", documento)).ToString();
            // Subtotal 100.00 and total 115.00 reappear in the ATS test as baseImpGrav 100.00 and
            // montoIva 15.00.
            Assert.Equal("Factura Ingresada Exitosamente", FacturacionManual.Facturar("1", "1790011674001", "001", id, Hoy, "0.00", "0.00", "100.00", "115.00",
                "[{IdProducto:1,CodigoPrincipal:'SRV-001',Cantidad:'1',Descuento:'0.00',PrecioTotalSinImpuesto:'100.00',Descripcion:'Servicio'}]"));
            return documento;
        }

        // Loads the SRI authorization of an invoice of the issuer ruc/nombre to company 1; returns its token.
        private static string Recibir(string ruc, string nombre)
        {
            // Lengths add up to 49: date 8, "01" 2, RUC 13, "1001001" 7, nine unique digits from
            // Unico, "123456781" 9 and "7" 1.
            string clave = DateTime.Today.ToString("ddMMyyyy") + "01" + ruc + "1001001" + Unico().Substring(2) + "123456781" + "7";
            // Two items at 10.00 give 20.00, plus 3.00 of tax gives importeTotal 23.00; these
            // values, the secuencial 77 and the "Email" additional field are what the tests assert
            // after registration.
            string factura = "<factura id=\"comprobante\" version=\"1.1.0\"><infoTributaria><ambiente>1</ambiente><tipoEmision>1</tipoEmision>" +
                "<razonSocial>" + nombre + "</razonSocial><nombreComercial>Proveedor</nombreComercial><ruc>" + ruc + "</ruc><claveAcceso>" + clave +
                "</claveAcceso><codDoc>01</codDoc><estab>001</estab><ptoEmi>001</ptoEmi><secuencial>000000077</secuencial><dirMatriz>Quito</dirMatriz>" +
                "</infoTributaria><infoFactura><fechaEmision>" + DateTime.Today.ToString("dd/MM/yyyy") + "</fechaEmision><obligadoContabilidad>SI</obligadoContabilidad>" +
                "<tipoIdentificacionComprador>04</tipoIdentificacionComprador><razonSocialComprador>CALLEMEX S.A.</razonSocialComprador>" +
                "<identificacionComprador>1790011674001</identificacionComprador><totalSinImpuestos>20.00</totalSinImpuestos><totalDescuento>0.00</totalDescuento>" +
                "<totalConImpuestos><totalImpuesto><codigo>2</codigo><codigoPorcentaje>4</codigoPorcentaje><baseImponible>20.00</baseImponible><valor>3.00</valor>" +
                "</totalImpuesto></totalConImpuestos><propina>0.00</propina><importeTotal>23.00</importeTotal><moneda>DOLAR</moneda><pagos><pago><formaPago>01</formaPago>" +
                "<total>23.00</total></pago></pagos></infoFactura><detalles><detalle><codigoPrincipal>A1</codigoPrincipal><descripcion>Tinta</descripcion>" +
                "<cantidad>2</cantidad><precioUnitario>10.00</precioUnitario><descuento>0</descuento><precioTotalSinImpuesto>20.00</precioTotalSinImpuesto><impuestos>" +
                "<impuesto><codigo>2</codigo><codigoPorcentaje>4</codigoPorcentaje><tarifa>15</tarifa><baseImponible>20.00</baseImponible><valor>3.00</valor></impuesto>" +
                "</impuestos></detalle></detalles><infoAdicional><campoAdicional nombre=\"Email\">ventas@proveedor.example</campoAdicional></infoAdicional></factura>";
            // The invoice goes inside CDATA as the authorization's comprobante, with
            // numeroAutorizacion equal to the access key.
            string autorizacion = "<autorizacion><estado>AUTORIZADO</estado><numeroAutorizacion>" + clave + "</numeroAutorizacion><fechaAutorizacion>" +
                DateTime.Today.ToString("yyyy-MM-dd") + "T10:00:00-05:00</fechaAutorizacion><ambiente>PRUEBAS</ambiente><comprobante><![CDATA[" + factura +
                "]]></comprobante></autorizacion>";
            var recepcion = new Recepcion();
            // A key not yet loaded comes back in Comprobantes, marking it as new for company 1.
            Assert.Equal(clave, recepcion.RecepcionComprobantes_ValidarNuevos("CIA-1", 1, clave, "admin", "127.0.0.1").Single().Comprobantes);
            var registro = recepcion.RecepcionComprobantes_Registrar("CIA-1", 1, "01", clave, autorizacion, "admin", "127.0.0.1").Single();
            // The first registration answers code 0; the next line registers the same key again
            // and expects code 3.
            Assert.Equal(0, registro.Codigo);
            Assert.Equal(3, recepcion.RecepcionComprobantes_Registrar("CIA-1", 1, "01", clave, autorizacion, "admin", "127.0.0.1").Single().Codigo);
            // IdRecepcionComprobante from the first registration is used to look up the token that
            // the Recepcion methods take.
            return (string)BaseDatos.Ejecutar("SELECT TokenComprobante FROM tblRecepcionComprobante WHERE IdRecepcionComprobante = @id", ("@id", registro.IdRecepcionComprobante));
        }

        /// <summary>
        /// Draw 2, first ten rows, searched by text; OrderData resolves the sort column "Fecha"
        /// against the listed entity's properties and skips it if none matches. Custom filters
        /// restrict to today and IdTipoComprobante 1.
        /// </summary>
        private static DTRequest Pedido(string busqueda) => new DTRequest
        {
            draw = 2, start = 0, length = 10, search = new DTSearch { value = busqueda },
            columns = { new DTColumn { data = "Fecha" } }, order = { new DTOrder { column = 0, dir = "desc" } },
            custom = { new DTCustom { key = "FechaDesde", value = Hoy }, new DTCustom { key = "FechaHasta", value = Hoy }, new DTCustom { key = "IdTipoComprobante", value = "1" } }
        };

        [Fact]
        public void VisorComprobante_DaElRideDeUnaNotaDeCreditoEmitidaConSuImpuestoYDeUnaFacturaRecibida()
        {
            Ingresar();
            string documento = "99" + Unico();
            BaseDatos.Ejecutar("INSERT INTO tblCliente (IdCompania, IdTipoDocumento, Documento, RazonSocial) VALUES (1, 1, @d, 'Cliente RIDE')", ("@d", documento));
            string idCliente = BaseDatos.Ejecutar("SELECT IdCliente FROM tblCliente WHERE Documento = @d", ("@d", documento)).ToString();
            // Two detail lines of 60.00 and 40.00 make the 100.00 base, with one tax of 15.00; the
            // PDF checks below expect two detail rows and one tax row.
            NotaCreditoManual.CrearNotaCredito("1", "1790011674001", "001", idCliente, Hoy, "01", "001-001-000000001", Hoy, "Devolución", "100.00", "115.00", "2", "4", "100.00", "15.00",
                "[{IdProducto:1,CodigoPrincipal:'SRV-001',Cantidad:'1',PrecioTotalSinImpuesto:'60.00',Descripcion:'Servicio'},{IdProducto:2,CodigoPrincipal:'PAP-001',Cantidad:'1',PrecioTotalSinImpuesto:'40.00',Descripcion:'Resma'}]", "[]");
            // Credit notes are type 2; the unique buyer document picks out this test's one.
            string token = (string)BaseDatos.Ejecutar("SELECT TokenComprobante FROM tblComprobante WHERE IdTipoComprobante = 2 AND IdentificacionComprador = @d", ("@d", documento));

            var emitido = new Comprobantes().Comprobantes_TokenConsultar(token).Single();
            Assert.Equal(0, emitido.Codigo);
            // The template comes from the company's settings for type 2, and its path is opened
            // below.
            string ride = new CALLEMEX.DLL.Configuracion().CompaniaTipoComprobante_Consultar(2, emitido.IdCompania).Single().RideDefault;
            Assert.EndsWith("RptNotaCreditoSRI.rdlc", ride);
            string pdf = Encoding.ASCII.GetString(new GenerarArchivo().GenerarPdfBytes(token));
            Assert.StartsWith("%PDF", pdf);
            // The text lines of the stand-in's PDF: the data sources, each followed by its rows.
            string texto = string.Join("\n", Regex.Matches(pdf, @"T\* \((.*)\) Tj").Cast<Match>().Select(m => Regex.Replace(m.Groups[1].Value, @"\\([()\\])", "$1")));
            Assert.Contains("Data source: DsNotaCreditoDetalle (2 rows)", texto);
            Assert.Contains("Data source: DsNotaCreditoImpuesto (1 row)\n  IdNotaCreditoImpuesto=", texto);
            // Another request reading the same template meanwhile doesn't stop this one.
            using (new FileStream(ride, FileMode.Open, FileAccess.Read))
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(new GenerarArchivo().GenerarPdfBytes(token)));

            var recepcion = new Recepcion();
            // Recibir's invoice has codDoc 01, which the query reports as IdTipoComprobante 1.
            var recibido = recepcion.RecepcionComprobantes_TokenConsultar(Recibir("0990000001001", "Proveedor RIDE")).Single();
            Assert.Equal(1, recibido.IdTipoComprobante);
            var cabecera = recepcion.RecepcionFacturas_Consultar(recibido.IdDocumento.Value, 0).Single();
            // Expected values are those written in Recibir's XML: issuer name, RUC, total 23.00
            // and today's issue date.
            Assert.Equal(("Proveedor RIDE", "0990000001001", 23.00m, DateTime.Today), (cabecera.RazonSocial, cabecera.Ruc, cabecera.ImporteTotal, cabecera.FechaEmision));
            Assert.Equal("Tinta", recepcion.RecepcionFacturasDetalle_Consultar(0, recibido.IdDocumento.Value).Single().Descripcion);
            Assert.Equal(3.00m, recepcion.RecepcionFacturasDetalleImpuesto_Consultar(0, 0, recibido.IdDocumento.Value).Single().Valor);
            Assert.Equal(4, recepcion.RecepcionFacturasImpuesto_Consultar(0, recibido.IdDocumento.Value).Single().CodigoPorcentaje);
            Assert.Equal("01", recepcion.RecepcionFacturasPago_Consultar(0, recibido.IdDocumento.Value).Single().FormaPago);
            Assert.Equal("Email", recepcion.RecepcionFacturasAdicional_Consultar(0, recibido.IdDocumento.Value).Single().Nombre);
        }

        [Fact]
        public void AnexoTransaccional_LlevaLasFacturasDelMesPorClienteYUnMesSinComprobantesNoTieneAnexo()
        {
            Ingresar();
            string documento = Facturar("Cliente ATS");
            // Adds a payment form "20" to this invoice, so the ATS lists it after "01".
            BaseDatos.Ejecutar("INSERT INTO tblFacturaPago (IdFactura, FormaPago, Total) SELECT f.IdFactura, '20', 1 FROM tblFactura f WHERE f.IdentificacionComprador = @d", ("@d", documento));

            // Annex of company 1 for the current month, parsed from the returned XML.
            var ats = XElement.Parse(new Comprobantes().AnexoTransaccionalXML_Consultar(1, DateTime.Today.Year, DateTime.Today.Month).ATS);
            Assert.Equal("1790011674001", (string)ats.Element("IdInformante"));
            Assert.Equal(DateTime.Today.ToString("MM"), (string)ats.Element("Mes"));
            var venta = ats.Element("ventas").Elements("detalleVentas").Single(v => (string)v.Element("idCliente") == documento);
            // Type 18, one voucher, base 100.00 and VAT 15.00 follow from the single invoice made
            // by Facturar.
            Assert.Equal(new[] { "18", "1", "100.00", "15.00" }, new[] { "tipoComprobante", "numeroComprobantes", "baseImpGrav", "montoIva" }.Select(n => (string)venta.Element(n)));
            Assert.Equal(new[] { "01", "20" }, venta.Element("formasDePago").Elements("formaPago").Select(f => (string)f));

            // December 1999 has no vouchers; Assert.Throws needs exactly Exception, not a
            // subclass.
            Assert.Throws<Exception>(() => new Comprobantes().AnexoTransaccionalXML_Consultar(1, 1999, 12));
        }

        [Fact]
        public void RptComprobantes_ListaLasFacturasDelDiaPorTextoYLasExportaAExcel()
        {
            var usuario = Ingresar();
            string nombre = "Reporte " + Unico();
            string documento = Facturar(nombre);

            var respuesta = JObject.Parse(RptComprobantes.Listar(Pedido(nombre)));
            // The unique name matches only this invoice, while the unfiltered total may include
            // others of the day.
            Assert.Equal(1, (int)respuesta["recordsFiltered"]);
            Assert.True((int)respuesta["recordsTotal"] >= 1);
            Assert.Equal(documento, (string)respuesta["data"].Single()["Identificacion"]);

            // Same user, company, text and one-day range as the listing, so the sheet should hold
            // the same single invoice.
            using (var libro = new XLWorkbook(new MemoryStream(RptComprobantes.Excel(usuario.Usuario, 1, nombre, DateTime.Today, DateTime.Today))))
            {
                var hoja = libro.Worksheet("Facturas");
                Assert.Equal("Identificacion", hoja.Cell(1, 5).GetString());
                Assert.Equal(documento, hoja.Cell(2, 5).GetString());
                // Row 1 holds headers and row 2 the invoice; an empty third row shows nothing else
                // was exported.
                Assert.True(hoja.Cell(3, 1).IsEmpty());
            }
        }

        [Fact]
        public void RptRecepcion_ListaLasFacturasRecibidasDelDiaPorTextoYLasExportaAExcel()
        {
            var usuario = Ingresar();
            string nombre = "Proveedor " + Unico();
            Recibir("0990000002001", nombre);

            var respuesta = JObject.Parse(RptRecepcion.Listar(Pedido(nombre)));
            Assert.Equal(1, (int)respuesta["recordsFiltered"]);
            // Built from estab 001, ptoEmi 001 and secuencial 000000077 in Recibir's XML.
            Assert.Equal("001-001-000000077", (string)respuesta["data"].Single()["NumeroComprobante"]);

            using (var libro = new XLWorkbook(new MemoryStream(RptRecepcion.Excel(usuario.Usuario, 1, nombre, DateTime.Today, DateTime.Today))))
            {
                var hoja = libro.Worksheet("Facturas");
                Assert.Equal(nombre, hoja.Cell(2, 6).GetString());
                // A newly registered voucher is exported in the state "Por aprobar".
                Assert.Equal("Por aprobar", hoja.Cell(2, 9).GetString());
                Assert.True(hoja.Cell(3, 1).IsEmpty());
            }
        }

        [Fact]
        public void RecepcionComprobante_SeApruebaSeRechazaYSeRestauraPorSuToken()
        {
            var usuario = Ingresar();
            string token = Recibir("0990000003001", "Proveedor " + Unico());
            var recepcion = new Recepcion();
            // Both lists are read with open filters for today and searched for this voucher's
            // token.
            bool PorAprobar() => recepcion.RecepcionAprobarComprobantes_Consultar(usuario.Usuario, 0, DateTime.Today, DateTime.Today, 0, "", 0, "").Any(c => c.TokenComprobante == token);
            bool Rechazado() => recepcion.RecepcionRechazarComprobantes_Consultar(usuario.Usuario, 0, DateTime.Today, DateTime.Today, 0, "", 0, "").Any(c => c.TokenComprobante == token);
            Assert.True(PorAprobar());

            recepcion.RecepcionComprobante_Rechazar(token);
            // Rejecting moves the voucher from the approval list to the rejected list; restoring
            // moves it back.
            Assert.Equal((false, true), (PorAprobar(), Rechazado()));
            recepcion.RecepcionComprobante_Restaurar(token);
            Assert.Equal((true, false), (PorAprobar(), Rechazado()));
            recepcion.RecepcionComprobante_Aprobar(token);
            Assert.Equal((false, false), (PorAprobar(), Rechazado()));
            // After approval the row stores IdAprobacion 1 and the logged-in user "admin" as its
            // modifier.
            Assert.Equal("1|admin", BaseDatos.Ejecutar("SELECT CONCAT(IdAprobacion, '|', UsuarioModificacion) FROM tblRecepcionComprobante WHERE TokenComprobante = @t", ("@t", token)));
        }
    }
}
