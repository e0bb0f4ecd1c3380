/*
 * Drives the static save methods behind the voucher pages, which take amounts and ids as strings
 * and lines as JSON arrays. Each test checks the stored rows with SQL through BaseDatos and the
 * dashboard count through Administracion. Ingresar puts a logged user in the session and Cliente
 * creates the buyer. Comprobante reads the voucher row back as one '|' separated string. The
 * access-key test recomputes the modulus-11 check digit in C# and compares it with the database's.
 */
using System;
using System.Linq;
using CALLEMEX.DLL;
using CALLEMEX.Web.Operacion;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CALLEMEX.Tests
{
    // Each test issues its voucher through the page's save method, to a client of its own (company 1,
    // establishment 001 and products of the seed), and finds it by that client's identification.
    public class OperacionTests
    {
        /// <summary>
        /// Today's date for every emission date. The access-key test formats today again, so both
        /// must fall within the same day.
        /// </summary>
        private static readonly string Hoy = DateTime.Today.ToString("yyyy-MM-dd");

        private static void Ingresar()
        {
            Contexto.Crear();
            var usuario = new LoggedUser();
            Assert.Equal("OK", usuario.Login("admin", "admin"));
            Contexto.Crear(usuario);
        }

        // A new client of company 1 with a RUC of its own; returns its id and document.
        private static (string Id, string Documento) Cliente()
        {
            // "99" plus eleven digits makes a 13-character document. The Guid's hash modulo 10^11,
            // made positive and padded, turns e.g. a hash of -1234 into "9900000001234".
            string documento = "99" + Math.Abs(Guid.NewGuid().GetHashCode() % 100000000000L).ToString("D11");
            BaseDatos.Ejecutar("INSERT INTO tblCliente (IdCompania, IdTipoDocumento, Documento, RazonSocial, Direccion, Email) VALUES (1, 1, @d, 'Cliente de prueba', 'Quito', 'prueba@callemex.example')",
                ("@d", documento));
            // The id comes back as text because the page methods take the client id as a string.
            return (BaseDatos.Ejecutar("SELECT IdCliente FROM tblCliente WHERE Documento = @d", ("@d", documento)).ToString(), documento);
        }

        // The voucher of the type issued to the buyer: establishment, emission point, sequential, access key, total and state.
        private static string[] Comprobante(int tipo, string documento)
        {
            // Fields 0–6 are establishment, point, sequential, access key, total, state and id.
            // CONCAT_WS skips NULL values, so a NULL column would shift the later indexes. With no
            // matching row the scalar is null and Split throws, failing the test.
            return ((string)BaseDatos.Ejecutar(@"SELECT CONCAT_WS('|', Establecimiento, PuntoEmision, Secuencial, ClaveAcceso, ValorTotal, EstadoComprobante, IdComprobante)
                FROM tblComprobante WHERE IdTipoComprobante = @t AND IdentificacionComprador = @d", ("@t", tipo), ("@d", documento))).Split('|');
        }

        private static int Contar(string sql, string idComprobante) => Convert.ToInt32(BaseDatos.Ejecutar(sql, ("@id", idComprobante)));

        /// <summary>
        /// The dashboard row for company 1 filtered to this buyer, so each TOTAL column counts only
        /// this test's vouchers.
        /// </summary>
        private static spDashboardTotal_Consultar_Result Tablero(string documento) => new Administracion().Dashboard_Consultar(1, 1, documento).Single();

        /// <summary>
        /// Weights 2 to 7 repeat from the rightmost digit, and the digit is 11 minus the sum mod
        /// 11, with 11 becoming '0' and 10 becoming '1'. For the first number tested below, 9·2 +
        /// 1·3 + 9·4 + 7·5 = 92, plus the leading 1 at weight 7 gives 99. Since 99 mod 11 = 0, the
        /// digit is '0'.
        /// </summary>
        private static char DigitoVerificador(string numero)
        {
            int suma = 0, peso = 2;
            for (int i = numero.Length - 1; i >= 0; i--, peso = peso == 7 ? 2 : peso + 1) suma += (numero[i] - '0') * peso;
            int digito = 11 - suma % 11;
            return digito == 11 ? '0' : digito == 10 ? '1' : (char)('0' + digito);
        }

        /// <summary>
        /// One service with a 10.00 discount (90.00) and three reams (13.50), together 103.50. At
        /// 15%, 103.50 gives 15.525, stored as 15.53, and 103.50 + 15.53 = 119.03. These are the
        /// tax and total the invoice test checks.
        /// </summary>
        private const string Productos = "[{IdProducto:1,CodigoPrincipal:'SRV-001',Cantidad:'1',Descuento:'10.00',PrecioTotalSinImpuesto:'90.00',Descripcion:'Servicio'}," +
            "{IdProducto:2,CodigoPrincipal:'PAP-001',Cantidad:'3',Descuento:'0.00',PrecioTotalSinImpuesto:'13.50',Descripcion:'Resma'}]";

        [Fact]
        public void Facturar_RegistraLaFacturaConSusLineasImpuestosYPagoPendienteDeFirma()
        {
            Ingresar();
            Assert.Contains(JArray.Parse(FacturacionManual.BuscarEstablecimientos(1)), e => (string)e["Establecimiento"] == "001");
            Assert.Equal(15m, (decimal)JArray.Parse(FacturacionManual.BuscarProducto("resma", "descripcion", "1")).Single(p => (string)p["CodigoProducto"] == "PAP-001")["Tarifa"]);
            var cliente = Cliente();

            // The discount, subtotal and total are passed in as strings, exactly as the page would
            // send them, rather than computed here.
            Assert.Equal("Factura Ingresada Exitosamente", FacturacionManual.Facturar("1", "1790011674001", "001", cliente.Id, Hoy, "10.00", "0.00", "103.50", "119.03", Productos));

            var c = Comprobante(1, cliente.Documento);
            // Establishment and point "001", total 119.03 and state 1 right after issue.
            Assert.Equal(new[] { "001", "001", "119.03", "1" }, new[] { c[0], c[1], c[4], c[5] });
            // One detail row per product line.
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM tblFacturaDetalle d JOIN tblFactura f ON f.IdFactura = d.IdFactura WHERE f.IdComprobante = @id", c[6]));
            Assert.Equal(15.53m, BaseDatos.Ejecutar("SELECT i.Valor FROM tblFacturaImpuesto i JOIN tblFactura f ON f.IdFactura = i.IdFactura WHERE f.IdComprobante = @id", ("@id", c[6])));
            // A single payment row carrying the whole total.
            Assert.Equal(119.03m, BaseDatos.Ejecutar("SELECT p.Total FROM tblFacturaPago p JOIN tblFactura f ON f.IdFactura = p.IdFactura WHERE f.IdComprobante = @id", ("@id", c[6])));
            Assert.Equal(1, Tablero(cliente.Documento).TOTALFACTURA);
        }

        [Fact]
        public void CrearNotaCredito_RegistraLaNotaContraUnaFactura()
        {
            Ingresar();
            var cliente = Cliente();

            // Issued against invoice "001-001-000000001", with base 103.50 and tax 15.53 matching
            // Productos, and one additional field stored as a separate row.
            Assert.Equal("Nota de Credito Ingresada Exitosamente", NotaCreditoManual.CrearNotaCredito("1", "1790011674001", "001", cliente.Id, Hoy, "01",
                "001-001-000000001", Hoy, "Devolución", "103.50", "119.03", "2", "4", "103.50", "15.53", Productos, "[{Nombre:'Observación',Valor:'Parcial'}]"));

            var c = Comprobante(2, cliente.Documento);
            Assert.Equal("119.03", c[4]);
            Assert.Equal("001-001-000000001", BaseDatos.Ejecutar("SELECT NumeroDocumentoModificado FROM tblNotaCredito WHERE IdComprobante = @id", ("@id", c[6])));
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM tblNotaCreditoDetalle d JOIN tblNotaCredito n ON n.IdNotaCredito = d.IdNotaCredito WHERE n.IdComprobante = @id", c[6]));
            Assert.Equal(1, Contar("SELECT COUNT(*) FROM tblNotaCreditoAdicional a JOIN tblNotaCredito n ON n.IdNotaCredito = a.IdNotaCredito WHERE n.IdComprobante = @id", c[6]));
            Assert.Equal(1, Tablero(cliente.Documento).TOTALNOTACREDITO);
        }

        [Fact]
        public void CrearNotaDebito_RegistraLaNotaConSusMotivos()
        {
            Ingresar();
            var cliente = Cliente();

            // The two reasons add to 20.00 + 5.50 = 25.50. At 15% that is 3.825, passed as 3.83,
            // and 25.50 + 3.83 = 29.33.
            Assert.Equal("NotaDebito Ingresada Exitosamente", NotaDebitoManual.CrearNotaDebito("1", "1790011674001", "001", cliente.Id, Hoy, "01", "001-001-000000001", Hoy,
                "25.50", "29.33", "2", "4", "15", "25.50", "3.83", "[{RazonModificacion:'Intereses',ValorModificacion:'20.00'},{RazonModificacion:'Gastos',ValorModificacion:'5.50'}]", "[]"));

            var c = Comprobante(3, cliente.Documento);
            Assert.Equal("29.33", c[4]);
            Assert.Equal(25.50m, BaseDatos.Ejecutar("SELECT SUM(m.Valor) FROM tblNotaDebitoMotivo m JOIN tblNotaDebito n ON n.IdNotaDebito = m.IdNotaDebito WHERE n.IdComprobante = @id", ("@id", c[6])));
            Assert.Equal(1, Tablero(cliente.Documento).TOTALNOTADEBITO);
        }

        [Fact]
        public void CrearRetencion_RegistraLaRetencionConCodigo07YLosCodigosDeRetencion()
        {
            Ingresar();
            var cliente = Cliente();

            // Withheld 1.75 on the income base and 4.50 on the tax base, so the voucher total read
            // back is 6.25.
            Assert.Equal("Retencion Ingresada Exitosamente", RetencionManual.CrearRetencion("1", "1790011674001", "001", cliente.Id, Hoy, DateTime.Today.ToString("MM/yyyy"),
                "[{TipoImpuesto:'1',Comprobante:'001-001-000000123',TipoComprobante:'01',FechaEmisionComprobante:'" + Hoy + "',BaseImponible:'100.00',PorcentajeRetener:'1.75',ValorRetenido:'1.75'}," +
                "{TipoImpuesto:'2',Comprobante:'001-001-000000123',TipoComprobante:'01',FechaEmisionComprobante:'" + Hoy + "',BaseImponible:'15.00',PorcentajeRetener:'30',ValorRetenido:'4.50'}]", "[]"));

            var c = Comprobante(5, cliente.Documento);
            // The key starts with the eight-character date, so characters 8–9 hold the voucher
            // type code, "07" for a withholding.
            Assert.Equal("07", c[3].Substring(8, 2));
            Assert.Equal("6.25", c[4]);
            // The two rows' CodigoRetencion values, joined in Codigo order.
            Assert.Equal("312,1", BaseDatos.Ejecutar("SELECT GROUP_CONCAT(i.CodigoRetencion ORDER BY i.Codigo) FROM tblRetencionImpuesto i JOIN tblRetencion r ON r.IdRetencion = i.IdRetencion WHERE r.IdComprobante = @id", ("@id", c[6])));
            Assert.Equal(1, Tablero(cliente.Documento).TOTALCOMPROBANTERETENCION);
        }

        /// <summary>
        /// Ten reams and one book, shared by both transport-guide tests.
        /// </summary>
        private const string Articulos = "[{IdProducto:2,CodigoPrincipal:'PAP-001',Cantidad:'10',Descripcion:'Resma',CodigoAuxiliar:''},{IdProducto:3,CodigoPrincipal:'LIB-001',Cantidad:'1',Descripcion:'Libro',CodigoAuxiliar:''}]";

        [Fact]
        public void Registrar_GuiaGeneralRegistraLaGuiaConDestinatarioYLineas()
        {
            Ingresar();
            var cliente = Cliente();

            Assert.Equal("Guia de Remision Ingresada Exitosamente", GuiaRemisionGeneral.Registrar("1", "1790011674001", "001", 1, "Transportes Rápidos", "1791234567001", "PBA-1234", "Quito", Hoy, Hoy, Articulos,
                "[{RazonSocialDest:'Cliente de prueba',Motivo:'Venta',Destino:'Guayaquil',Ruta:'Quito - Guayaquil',DocumentoAduanero:'',CodigoEstablecimientoDestino:'001',NumeroAutorizacion:''," +
                "NumeroDocumentoSustento:'001-001-000000001',IdentificacionDestinatario:'" + cliente.Documento + "',CodigoDocumentoSustento:'01',FechaEmsionDocumentoSustento:'" + Hoy + "'}]",
                "[{Nombre:'Chofer',Valor:'Pedro'}]", "[]"));

            var c = Comprobante(4, cliente.Documento);
            // Counts detail lines joined through their recipient, so 2 shows both articles hang
            // from the one recipient.
            Assert.Equal(2, Contar("SELECT COUNT(*) FROM tblGuiaRemisionDetalle d JOIN tblGuiaRemision g ON g.IdGuiaRemision = d.IdGuiaRemision JOIN tblGuiaRemisionDestinatario t ON t.IdGuiaRemisionDestinatario = d.IdGuiaRemisionDestinatario WHERE g.IdComprobante = @id", c[6]));
            Assert.Equal(1, Tablero(cliente.Documento).TOTALGUIAREMISION);
        }

        [Fact]
        public void Registrar_GuiaManualConDestinatarioSeRegistraConSustentoFactura()
        {
            Ingresar();
            var cliente = Cliente();

            Assert.Equal("Guia de Remision Ingresada Exitosamente", GuiaRemisionManual.Registrar("1", "1790011674001", "001", 1, "Transportes Rápidos", "1791234567001", "PBA-1234", "Quito", Hoy, Hoy, Articulos,
                "[{RazonSocialDest:'Cliente de prueba',Motivo:'Venta',Destino:'Guayaquil',Ruta:'Quito - Guayaquil',NumeroAutorizacion:'',Comprobante:'001-001-000000001',IdentificacionDestinatario:'" + cliente.Documento + "'}]",
                "[]", "[]"));

            var c = Comprobante(4, cliente.Documento);
            // The manual page sends the supporting document without a code, and the stored
            // recipient row carries "01".
            Assert.Equal("01", BaseDatos.Ejecutar("SELECT t.CodigoDocumentoSustento FROM tblGuiaRemisionDestinatario t JOIN tblGuiaRemision g ON g.IdGuiaRemision = t.IdGuiaRemision WHERE g.IdComprobante = @id", ("@id", c[6])));
            Assert.Equal(1, Tablero(cliente.Documento).TOTALGUIAREMISION);
        }

        [Fact]
        public void CrearLiquidacionCompras_RegistraLaLiquidacionConElIvaDeSuTotal()
        {
            Ingresar();
            var cliente = Cliente();

            // 4 × 18.50 = 74.00 and 2 × 25 − 5.00 = 45.00, together 119.00. At 15% the tax is
            // 17.85, and 119.00 + 17.85 = 136.85.
            Assert.Equal("Liquidacion de Compras Ingresada Exitosamente", LiquidacionComprasManual.CrearLiquidacionCompras("1", "1790011674001", "001", cliente.Id, Hoy, "5.00", "119.00", "136.85", "0.00", "0.00",
                "[{CodigoPrincipal:'MAIZ',CodigoAuxiliar:'',Descripcion:'Maíz',Cantidad:'4',PrecioUnitario:'18.50',Descuento:'0.00',PrecioTotalSinImpuesto:'74.00'}," +
                "{CodigoPrincipal:'TRIGO',CodigoAuxiliar:'',Descripcion:'Trigo',Cantidad:'2',PrecioUnitario:'25',Descuento:'5.00',PrecioTotalSinImpuesto:'45.00'}]", "[]"));

            var c = Comprobante(6, cliente.Documento);
            Assert.Equal("136.85", c[4]);
            Assert.Equal("4|17.85", BaseDatos.Ejecutar("SELECT CONCAT(i.CodigoPorcentaje, '|', i.Valor) FROM tblLiquidacionComprasImpuesto i JOIN tblLiquidacionCompras l ON l.IdLiquidacionCompras = i.IdLiquidacionCompras WHERE l.IdComprobante = @id", ("@id", c[6])));
            Assert.Equal(1, Tablero(cliente.Documento).TOTALLIQUIDACIONCOMPRAS);
        }

        [Fact]
        public void ClaveAcceso_Tiene49DigitosConSusPartesYElDigitoVerificadorModulo11()
        {
            // Each 48-digit number is checked against the database function. The first one is the
            // 99 mod 11 = 0 case traced at DigitoVerificador; the second gives 87 mod 11 = 10,
            // hence '1'.
            foreach (var (numero, digito) in new[] { ("100000000000000000000000000000000000000000007919", "0"),
                     ("100000000000000000000000000000000000000000031676", "1"), ("598407092543707495101595814216825759735478639139", "5") })
                Assert.Equal(digito, BaseDatos.Ejecutar("SELECT fnDigitoVerificador(@n)", ("@n", numero)));

            Ingresar();
            var cliente = Cliente();
            FacturacionManual.Facturar("1", "1790011674001", "001", cliente.Id, Hoy, "10.00", "0.00", "103.50", "119.03", Productos);
            var c = Comprobante(1, cliente.Documento);
            string clave = c[3];
            Assert.Matches("^[0-9]{49}$", clave);
            // 8 date digits, 2 type, 13 RUC, 1, 6 for establishment and point, and 9 for the
            // sequential make 39 characters. Positions 39–46 are not checked.
            Assert.Equal(DateTime.Today.ToString("ddMMyyyy") + "01" + "1790011674001" + "1" + "001001" + c[2], clave.Substring(0, 39));
            Assert.Equal('1', clave[47]);
            Assert.Equal(DigitoVerificador(clave.Substring(0, 48)), clave[48]);
        }

        [Fact]
        public void Secuencial_CadaComprobanteDelPuntoDeEmisionTomaElSiguienteYOtroTipoEmpiezaEnUno()
        {
            // The next free numeric establishment code of company 1, padded to three digits, e.g.
            // a highest of "007" gives "008". A fresh establishment gives fresh sequences.
            string estab = BaseDatos.Ejecutar("SELECT LPAD(MAX(CAST(Establecimiento AS UNSIGNED)) + 1, 3, '0') FROM tblEstablecimiento WHERE IdCompania = 1").ToString();
            BaseDatos.Ejecutar("INSERT INTO tblEstablecimiento (IdCompania, Establecimiento, Descripcion, Direccion) VALUES (1, @e, 'Prueba de secuencial', 'Quito')", ("@e", estab));
            // Adds point "002" to the newest establishment with that code; the vouchers below are
            // issued on it.
            BaseDatos.Ejecutar("INSERT INTO tblPuntoEmision (IdEstablecimiento, PuntoEmision) SELECT MAX(IdEstablecimiento), '002' FROM tblEstablecimiento WHERE IdCompania = 1 AND Establecimiento = @e", ("@e", estab));
            Ingresar();
            var cliente = Cliente();

            for (int i = 0; i < 2; i++)
                FacturacionManual.Facturar("1", "1790011674001", estab, cliente.Id, Hoy, "10.00", "0.00", "103.50", "119.03", Productos);
            // A withholding with empty line arrays, on the same establishment and point, to show
            // each type keeps its own sequence.
            RetencionManual.CrearRetencion("1", "1790011674001", estab, cliente.Id, Hoy, DateTime.Today.ToString("MM/yyyy"), "[]", "[]");
            // The establishment is set inactive only after every voucher is issued; the checks
            // below read tblComprobante alone.
            BaseDatos.Ejecutar("UPDATE tblEstablecimiento SET Activo = 0 WHERE IdCompania = 1 AND Establecimiento = @e", ("@e", estab));

            var facturas = BaseDatos.Ejecutar("SELECT GROUP_CONCAT(CONCAT(Establecimiento, PuntoEmision, Secuencial) ORDER BY IdComprobante) FROM tblComprobante WHERE IdTipoComprobante = 1 AND IdentificacionComprador = @d", ("@d", cliente.Documento));
            // In IdComprobante order the two invoices read e.g. "008002000000001,008002000000002".
            Assert.Equal(estab + "002000000001," + estab + "002000000002", facturas);
            Assert.Equal(new[] { estab, "002", "000000001" }, Comprobante(5, cliente.Documento).Take(3));
        }
    }
}
