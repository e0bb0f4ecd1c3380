/*
 * Runs each voucher type of Service1 end to end against the database and an SRI process on a free
 * local port, and checks that each voucher is registered, signed and comes back authorized.
 * TorbeVexEntorno is built once for the collection. It creates a company with its establishment,
 * emission point and an openssl-made signature, starts the SRI process, points the application
 * settings at it and waits for its port. Each test takes a fresh access key from Clave and calls
 * Service1, then Autorizado checks the answer and the signed XML stored under that key. Dispose
 * stops the process and deletes the temporary folder.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using CALLEMEX.TorbeVex;
using Xunit;

namespace CALLEMEX.Tests
{
    /// <summary>
    /// What the service's host gives Service1: no HttpContext, and the settings of its Web.config
    /// (database and SRI URLs), here pointing at an SRI stand-in this fixture starts on a free port. A
    /// company of its own (token, establishment 001 with point 001, a .p12 made with openssl) issues the
    /// vouchers. Its collection runs alone, so the sync batch other tests run can't take its vouchers.
    /// </summary>
    public sealed class TorbeVexEntorno : IDisposable
    {
        /// <summary>
        /// Clave puts this RUC into every access key, so it must stay 13 digits for the key body to
        /// be 48 digits long.
        /// </summary>
        public const string Ruc = "1793333333001";
        /// <summary>
        /// A new value for each fixture instance, so Service1 resolves this token to the company
        /// inserted in the constructor.
        /// </summary>
        public readonly string Token = "TV-" + Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// Temporary folder for the openssl key, certificate and .p12 and for the SRI process's
        /// data folder. Dispose deletes it recursively.
        /// </summary>
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "torbevex-" + Guid.NewGuid().ToString("N"));
        private readonly Process sri;
        private readonly Random azar = new Random();

        public TorbeVexEntorno()
        {
            Directory.CreateDirectory(carpeta);
            // Writes a self-signed certificate and an unencrypted key, valid 30 days, into carpeta
            // as c.pem and k.pem.
            Openssl("req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=TorbeVex -keyout k.pem -out c.pem");
            // Packs both into firma.p12 with the password that the credentials insert below also
            // stores, so the two must match. -legacy keeps the older PKCS#12 encryption.
            Openssl("pkcs12 -export -legacy -in c.pem -inkey k.pem -out firma.p12 -passout pass:Clave-1");
            // Each insert returns its new id, which chains company to establishment to emission
            // point. The credentials row stores the .p12 by its full path in carpeta, so the file
            // has to last until Dispose.
            object compania = Id("INSERT INTO tblCompania (IdEmpresa, Nombre, RazonSocial, Direccion, Ruc, Token, UsuarioCreacion) VALUES (1, 'TorbeVex', 'TorbeVex S.A.', 'Quito', @r, @t, 'pruebas')",
                ("@r", Ruc), ("@t", Token));
            object establecimiento = Id("INSERT INTO tblEstablecimiento (IdCompania, Establecimiento, Direccion) VALUES (@c, '001', 'Quito')", ("@c", compania));
            Id("INSERT INTO tblPuntoEmision (IdEstablecimiento, PuntoEmision) VALUES (@e, '001')", ("@e", establecimiento));
            Id("INSERT INTO tblCompaniaCredenciales (IdCompania, FirmaElectronica, ClaveFirmaElectronica, UsuarioCreacion) VALUES (@c, @f, 'Clave-1', 'pruebas')",
                ("@c", compania), ("@f", Path.Combine(carpeta, "firma.p12")));

            // Binding port 0 lets the operating system pick a free port. The listener is stopped
            // at once so that the SRI process can bind that port.
            var escucha = new TcpListener(System.Net.IPAddress.Loopback, 0);
            escucha.Start();
            int puerto = ((System.Net.IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            // The folder five levels above the test output is taken as the repository root that
            // holds the built SRI executable. It runs under mono with the port and a data folder
            // inside carpeta as arguments.
            string raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            sri = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(raiz, "stubs/sri/bin/Debug/net48/SriStandIn.exe") + "\" " + puerto + " \"" + Path.Combine(carpeta, "sri") + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading stdout asynchronously keeps the redirected pipe drained, so the process
            // doesn't stall on a full buffer.
            sri.BeginOutputReadLine();

            // The settings where the service reads them: the ASP.NET application's appSettings (HttpRuntime
            // puts its configuration in place), read with no HttpContext.
            HttpContext.Current = null;
            _ = HttpRuntime.AppDomainAppVirtualPath;
            NameValueCollection ajustes = WebConfigurationManager.AppSettings;
            // These are set before any test builds Service1, because the collection fixture is
            // constructed first. After this, the connection string and both WSDL URLs lead to the
            // test database and the local port.
            ajustes["CadenaConexion"] = BaseDatos.Cadena;
            ajustes["UrlRecepcionSRI"] = "http://127.0.0.1:" + puerto + "/comprobantes-electronicos-ws/RecepcionComprobantesOffline?wsdl";
            ajustes["UrlAutorizacionSRI"] = "http://127.0.0.1:" + puerto + "/comprobantes-electronicos-ws/AutorizacionComprobantesOffline?wsdl";

            // Waits for the SRI process to accept connections, with up to 100 attempts 100 ms
            // apart, about 10 seconds in all. The first successful connect returns from the
            // constructor, and after 100 failures the loop simply ends.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", puerto)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        /// <summary>A new access key of the company for today (establishment 001, point 001), with its modulo-11 digit.</summary>
        public string Clave(string codDoc)
        {
            // The 48-digit body is the date ddMMyyyy (8 digits), codDoc (2), the RUC (13), the
            // fixed seven digits (7), the time to milliseconds (9), an 8-digit random number (8)
            // and a final 1 (1). The time and the random part keep keys made in the same run
            // apart.
            string b = DateTime.Today.ToString("ddMMyyyy") + codDoc + Ruc + "1001001" + DateTime.Now.ToString("HHmmssfff") + azar.Next(10000000, 99999999) + "1";
            int suma = 0, peso = 2;
            // Weights 2 to 7 repeat from the rightmost digit leftward: index 47 gets 2, index 42
            // gets 7, and index 41 starts again at 2.
            for (int i = 47; i >= 0; i--) { suma += (b[i] - '0') * peso; peso = peso == 7 ? 2 : peso + 1; }
            // 11 and 10 are not single digits, so they map to 0 and 1. A sum divisible by 11 gives
            // 11, which becomes 0; a remainder of 1 gives 10, which becomes 1; a remainder of 4
            // gives 7.
            int digito = 11 - suma % 11;
            return b + (digito == 11 ? 0 : digito == 10 ? 1 : digito);
        }

        /// <summary>An answer (code, message) authorized with the key as number and today's date, whose signed voucher holds the text.</summary>
        public static void Autorizado(int codigo, string mensaje, string numero, DateTime fecha, string clave, string texto)
        {
            // A non-zero code fails the test and shows the service's own message as the assertion
            // text.
            Assert.True(codigo == 0, mensaje);
            Assert.Equal(clave, numero);
            // Only the date part is compared, so the time of authorization plays no part.
            Assert.Equal(DateTime.Today, fecha.Date);
            // Reading the stored signed XML for the key shows that the voucher was registered and
            // signed with the data that was sent.
            Assert.Contains(texto, (string)BaseDatos.Ejecutar("SELECT XmlFirmado FROM tblComprobante WHERE ClaveAcceso = @c", ("@c", clave)));
        }

        private static object Id(string insert, params (string, object)[] parametros)
        {
            // Sends the insert and LAST_INSERT_ID() as one command so the id belongs to that
            // insert. The caller passes the result as a parameter of the next insert.
            return BaseDatos.Ejecutar(insert + "; SELECT LAST_INSERT_ID()", parametros);
        }

        private void Openssl(string argumentos)
        {
            // Runs in carpeta so the relative file names in the arguments land there. stderr is
            // read to the end before WaitForExit so a full error pipe can't stall openssl, and its
            // text is discarded.
            using (var p = Process.Start(new ProcessStartInfo("openssl", argumentos) { WorkingDirectory = carpeta, UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }

        public void Dispose()
        {
            // Stops the SRI process if it is still running, then removes carpeta with the .p12 and
            // the SRI data.
            if (!sri.HasExited) sri.Kill();
            Directory.Delete(carpeta, true);
        }
    }

    /// <summary>
    /// A sequential collection sharing one TorbeVexEntorno, so the company, port and settings are
    /// set up once for all its tests.
    /// </summary>
    [CollectionDefinition("TorbeVex", DisableParallelization = true)]
    public class TorbeVexColeccion : ICollectionFixture<TorbeVexEntorno> { }

    [Collection("TorbeVex")]
    public class TorbeVexTests
    {
        /// <summary>
        /// Buyer attributes shared by the headers of the invoice, credit note and debit note.
        /// </summary>
        private const string Comprador = "TipoIdentificacionComprador=\"05\" IdentificacionComprador=\"1710034065\" RazonSocialComprador=\"Juan Pérez\" Correo=\"cliente@correo.example\"";
        /// <summary>
        /// Voucher-level tax with base 10.00 and value 1.50. Added to Linea's 10.00 this gives the
        /// 11.50 used as the header total and in Pago.
        /// </summary>
        private const string Impuesto = "<IMP Codigo=\"2\" CodigoPorcentaje=\"4\" BaseImponible=\"10.00\" Valor=\"1.50\"/>";
        private const string Adicional = "<ADC><ADCI Nombre=\"Email\" Valor=\"cliente@correo.example\"/></ADC>";
        private const string Linea = "Descripcion=\"Café orgánico\" Cantidad=\"1\" PrecioUnitario=\"10.00\" Descuento=\"0\" PrecioTotalSinImpuesto=\"10.00\"";
        private const string LineaImpuesto = "<IMP Linea=\"1\" Codigo=\"2\" CodigoPorcentaje=\"4\" Tarifa=\"15\" BaseImponible=\"10.00\" Valor=\"1.50\"/>";
        private const string Pago = "<PAGO FormaPago=\"01\" Total=\"11.50\" Plazo=\"0\" UnidadTiempo=\"dias\"/>";
        private const string Retenido = "<CAB Establecimiento=\"001\" TipoIdentificacionSujetoRetenido=\"04\" IdentificacionSujetoRetenido=\"0992339411001\" RazonSocialSujetoRetenido=\"Distribuidora Andina S.A.\" PeriodoFiscal=\"01/2026\"/>";
        /// <summary>
        /// A single withholding line: 1.75 percent of a 100.00 base gives the 1.75 withheld.
        /// </summary>
        private const string Retenciones = "<DET><LINEA Codigo=\"1\" CodigoRetencion=\"312\" BaseImponible=\"100.00\" PorcentajeRetener=\"1.75\" ValorRetenido=\"1.75\" CodigoDocumentoSustento=\"01\" NumeroDocumentoSustento=\"001-001-000000101\" FechaEmisionDocumentoSustento=\"2026-01-05\"/></DET>";
        private readonly TorbeVexEntorno e;

        /// <summary>
        /// xUnit injects the shared fixture and creates a new instance for each test, so every test
        /// starts with HttpContext.Current cleared, as Service1 has in its host.
        /// </summary>
        public TorbeVexTests(TorbeVexEntorno entorno)
        {
            e = entorno;
            HttpContext.Current = null;
        }

        [Fact]
        public void Factura_SeRegistraFirmaYVuelveAutorizada()
        {
            string clave = e.Clave("01");
            // The two empty arguments send no content for those sections. The access key and two
            // caller strings follow the XML parts.
            Factura r = new Service1().Factura(e.Token, "<CAB Establecimiento=\"001\" " + Comprador + " TotalSinImpuestos=\"10.00\" TotalDescuento=\"0\" ImporteTotal=\"11.50\" Moneda=\"DOLAR\"/>",
                Impuesto, Adicional, "<DET><LINEA CodigoPrincipal=\"CAF-01\" " + Linea + "/></DET>", LineaImpuesto, "", "", Pago, clave, "erp", "127.0.0.1");
            // The buyer's name from the header must reach the signed XML.
            TorbeVexEntorno.Autorizado(r.CodigoRespuesta, r.MensajeRespuesta, r.NumeroAutorizacion, r.FechaAutorizacion, clave, "<razonSocialComprador>Juan Pérez</razonSocialComprador>");
        }

        [Fact]
        public void NotaCredito_SeRegistraFirmaYVuelveAutorizada()
        {
            string clave = e.Clave("04");
            // The header names the modified invoice, its issue date, the modified value and the
            // reason, alongside the shared buyer.
            CreditNota r = new Service1().NotaCredito(e.Token, "<CAB Establecimiento=\"001\" " + Comprador + " CodigoDocumentoModificado=\"01\" NumeroDocumentoModificado=\"001-001-000000101\" FechaEmisionDocSustento=\"2026-01-05\" TotalSinImpuestos=\"10.00\" ValorModificacion=\"11.50\" Motivo=\"Devolución\"/>",
                Impuesto, Adicional, "<DET><LINEA CodigoInterno=\"CAF-01\" " + Linea + "/></DET>", LineaImpuesto, clave, "erp", "127.0.0.1");
            TorbeVexEntorno.Autorizado(r.CodigoRespuesta, r.MensajeRespuesta, r.NumeroAutorizacion, r.FechaAutorizacion, clave, "<motivo>Devolución</motivo>");
        }

        [Fact]
        public void NotaDebito_SeRegistraFirmaYVuelveAutorizada()
        {
            string clave = e.Clave("05");
            // The debit note takes its own tax section with Tarifa, and a detail line made of a
            // reason and a value instead of Linea.
            DebitNota r = new Service1().NotaDebito(e.Token, "<CAB Establecimiento=\"001\" " + Comprador + " CodigoDocumentoModificado=\"01\" NumeroDocumentoModificado=\"001-001-000000101\" FechaEmisionDocSustento=\"2026-01-05\" TotalSinImpuestos=\"10.00\" ValorTotal=\"11.50\"/>",
                "<IMP Codigo=\"2\" CodigoPorcentaje=\"4\" Tarifa=\"15\" BaseImponible=\"10.00\" Valor=\"1.50\"/>", Adicional, "<DET><LINEA Razon=\"Intereses por mora\" Valor=\"10.00\"/></DET>", clave, "erp", "127.0.0.1");
            TorbeVexEntorno.Autorizado(r.CodigoRespuesta, r.MensajeRespuesta, r.NumeroAutorizacion, r.FechaAutorizacion, clave, "<razon>Intereses por mora</razon>");
        }

        [Fact]
        public void GuiaRemision_SeRegistraFirmaYVuelveAutorizada()
        {
            string clave = e.Clave("06");
            // Two destinations go under DEST. The single detail line carries Destinatario 2, and
            // the expected text requires a detalles block right after a motivoTraslado, which
            // means it is nested inside a destination.
            GuiaRemision r = new Service1().GuiaRemision(e.Token, "<CAB Establecimiento=\"001\" DireccionPartida=\"Quito\" RazonSocialTransportista=\"Transportes Rápidos\" TipoIdentificacionTransportista=\"04\" RucTransportista=\"1791234567001\" FechaInicioTransporte=\"2026-01-05\" FechaFinTransporte=\"2026-01-06\" Placa=\"PBA-1234\"/>",
                Adicional, "<DEST><ORDEN IdentificacionDestinatario=\"0992339411001\" RazonSocialDestinatario=\"Distribuidora Andina S.A.\" DireccionDestinatario=\"Guayaquil\" MotivoTraslado=\"Venta\"/><ORDEN IdentificacionDestinatario=\"1710034065\" RazonSocialDestinatario=\"Juan Pérez\" DireccionDestinatario=\"Cuenca\" MotivoTraslado=\"Venta\"/></DEST>",
                "<DET><LINEA Destinatario=\"2\" CodigoInterno=\"PAP-001\" Descripcion=\"Resma de papel\" Cantidad=\"10\"/></DET>", clave, "erp", "127.0.0.1");
            TorbeVexEntorno.Autorizado(r.CodigoRespuesta, r.MensajeRespuesta, r.NumeroAutorizacion, r.FechaAutorizacion, clave,
                "<motivoTraslado>Venta</motivoTraslado><detalles><detalle><codigoInterno>PAP-001</codigoInterno>");
        }

        [Fact]
        public void Retencion_SeRegistraFirmaYVuelveAutorizada()
        {
            string clave = e.Clave("07");
            // A withholding takes only a header, additional information and the detail, with no
            // tax, line-tax or payment sections.
            Retencion r = new Service1().Retencion(e.Token, Retenido, Adicional, Retenciones, clave, "erp", "127.0.0.1");
            TorbeVexEntorno.Autorizado(r.CodigoRespuesta, r.MensajeRespuesta, r.NumeroAutorizacion, r.FechaAutorizacion, clave, "<codigoRetencion>312</codigoRetencion>");
        }

        [Fact]
        public void LiquidacionCompras_SeRegistraFirmaYVuelveAutorizada()
        {
            string clave = e.Clave("03");
            // The supplier takes the buyer's place in the header, and one empty section is sent
            // just before Pago.
            LiquidacionCompras r = new Service1().LiquidacionCompras(e.Token, "<CAB Establecimiento=\"001\" TipoIdentificacionProveedor=\"05\" IdentificacionProveedor=\"1710034065\" RazonSocialProveedor=\"Juan Pérez\" TotalSinImpuestos=\"10.00\" TotalDescuento=\"0\" ImporteTotal=\"11.50\"/>",
                Impuesto, Adicional, "<DET><LINEA CodigoPrincipal=\"MAIZ-01\" " + Linea + "/></DET>", LineaImpuesto, "", Pago, clave, "erp", "127.0.0.1");
            TorbeVexEntorno.Autorizado(r.CodigoRespuesta, r.MensajeRespuesta, r.NumeroAutorizacion, r.FechaAutorizacion, clave, "<razonSocialProveedor>Juan Pérez</razonSocialProveedor>");
        }

        [Fact]
        public void ClaveYaAutorizada_DevuelveLaAutorizacionSinRegistrarDeNuevo_YUnComprobanteRechazadoDaCodigo1()
        {
            // The same key is sent twice. The second call must return code 0 with the first call's
            // number and date, and the table must still hold one voucher row for the key.
            string clave = e.Clave("07");
            var servicio = new Service1();
            Retencion primera = servicio.Retencion(e.Token, Retenido, "", Retenciones, clave, "erp", "127.0.0.1");
            Retencion segunda = servicio.Retencion(e.Token, Retenido, "", Retenciones, clave, "erp", "127.0.0.1");
            Assert.Equal(0, segunda.CodigoRespuesta);
            Assert.Contains("ya se encuentra autorizado", segunda.MensajeRespuesta);
            Assert.Equal(primera.NumeroAutorizacion, segunda.NumeroAutorizacion);
            Assert.Equal(primera.FechaAutorizacion, segunda.FechaAutorizacion);
            Assert.Equal(1L, Convert.ToInt64(BaseDatos.Ejecutar("SELECT COUNT(*) FROM tblComprobante WHERE ClaveAcceso = @c", ("@c", clave))));

            // A new key lets the rejected call's log row be found by its key alone.
            clave = e.Clave("07");
            // With an unknown token the call returns code 1 and no authorization number, and the
            // message is logged in tblTorbeVex under the key.
            Retencion rechazada = servicio.Retencion("NO-EXISTE", Retenido, "", Retenciones, clave, "erp", "127.0.0.1");
            Assert.Equal(1, rechazada.CodigoRespuesta);
            Assert.Null(rechazada.NumeroAutorizacion);
            Assert.Equal("El token NO-EXISTE no corresponde a una compañía activa",
                BaseDatos.Ejecutar("SELECT Mensaje FROM tblTorbeVex WHERE ClaveAcceso = @c", ("@c", clave)));
        }
    }
}
