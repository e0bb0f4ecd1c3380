/*
 * End-to-end tests of the sync program. A fixture creates a company, three invoices and a signing
 * certificate in the database, starts the SRI and SMTP test servers, and runs the program once.
 * The tests then inspect the voucher rows, the mail files the SMTP server wrote and the program's
 * console output. Two tests call the library directly: one points it at an unreachable database,
 * and one checks that the signing code produces a valid XML-DSig signature. The fixture is built
 * before any test runs, and its Dispose deactivates the vouchers and removes every file it
 * created.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using CALLEMEX.DocPlus.Firma;
using Xunit;

namespace CALLEMEX.Tests
{
    /// <summary>
    /// One run of the sync program (CALLEMEX.FESync: Distribuir, Recepcion, the Autorizacion methods,
    /// Envio) as its user starts it, with its own config pointing at the SRI and SMTP stand-ins this
    /// fixture starts on free ports. Before it, a company of the fixture's own (establishment 001, a
    /// product, a .p12 made with openssl) issues three invoices: one to a buyer with accented names, one
    /// plain, and one whose access key has a wrong check digit. The program's own connections get a pool
    /// of three, as many as signing holds at once, so one left open shows in this short batch.
    /// </summary>
    public sealed class SriEntorno : IDisposable
    {
        public const string Clave = "Clave-123";
        /// <summary>
        /// Every file the fixture makes goes under this folder: the key, certificate and .p12, the
        /// mails, the SRI server's folder and the program copy. Dispose deletes it recursively.
        /// </summary>
        public readonly string Carpeta = Path.Combine(Path.GetTempPath(), "sri-pruebas-" + Guid.NewGuid().ToString("N"));
        public readonly string P12, Correos, Salida;
        public readonly long Acentos, Simple, ClaveErrada;
        private readonly long idCompania, idProducto;
        private readonly Process sri, smtp;

        public SriEntorno()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // Five parent steps up from the test output folder; the stubs/ and 006_CALLEMEXWeb/
            // paths below are resolved from here.
            string raiz = Path.GetFullPath(Path.Combine(bin, "../../../../.."));
            Correos = Path.Combine(Carpeta, "correo");
            Directory.CreateDirectory(Correos);
            P12 = Path.Combine(Carpeta, "firma.p12");
            // With no folder given, Ejecutar runs openssl in Carpeta, so k.pem, c.pem and then
            // firma.p12 all land where P12 points.
            Ejecutar("openssl", "req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=Firma-Pruebas -keyout k.pem -out c.pem", null);
            Ejecutar("openssl", "pkcs12 -export -legacy -in c.pem -inkey k.pem -out firma.p12 -passout pass:" + Clave, null);

            int puertoSri = PuertoLibre(), puertoSmtp = PuertoLibre();
            sri = Iniciar("mono", "\"" + Path.Combine(raiz, "stubs/sri/bin/Debug/net48/SriStandIn.exe") + "\" " + puertoSri + " \"" + Path.Combine(Carpeta, "sri") + "\"");
            smtp = Iniciar("python3", "\"" + Path.Combine(raiz, "stubs/smtp/smtp_standin.py") + "\" --port " + puertoSmtp + " --dir \"" + Correos + "\"");

            // The time suffix gives each run its own company name.
            idCompania = Id("INSERT INTO tblCompania (IdEmpresa, Nombre, RazonSocial, Direccion, Ruc, EnviaCorreo, UsuarioCreacion) VALUES (1, @n, @n, 'Av. Río Amazonas, Quito', '1791111111001', 1, 'pruebas')",
                ("@n", "Café Ñandú " + DateTime.Now.ToString("HHmmssfff")));
            long establecimiento = Id("INSERT INTO tblEstablecimiento (IdCompania, Establecimiento, Direccion) VALUES (@c, '001', 'Av. Río Amazonas, Quito')", ("@c", idCompania));
            Id("INSERT INTO tblPuntoEmision (IdEstablecimiento, PuntoEmision) VALUES (@e, '001')", ("@e", establecimiento));
            idProducto = Id("INSERT INTO tblProducto (IdCompania, CodigoProducto, Descripcion, IdTipoProducto, IdIva) VALUES (@c, 'CAF-01', 'Café orgánico', 1, 3)", ("@c", idCompania));
            Id("INSERT INTO tblCompaniaCredenciales (IdCompania, FirmaElectronica, ClaveFirmaElectronica, UsuarioCreacion) VALUES (@c, @f, @k, 'pruebas')",
                ("@c", idCompania), ("@f", P12), ("@k", Clave));
            Id("INSERT INTO tblCompaniaTipoComprobante (IdCompania, IdTipoComprobante, RideDefault) VALUES (@c, 1, @r)",
                ("@c", idCompania), ("@r", Path.Combine(raiz, "006_CALLEMEXWeb/src/RDLC/RptFacturaSRI.rdlc")));
            Acentos = Factura("José Peñafiel Ñúñez");
            Simple = Factura("Juan Perez");
            ClaveErrada = Factura("Clave Errada");
            // Keeps the first 48 characters and replaces the last one with that digit plus one
            // modulo 10, so a final 9 becomes 0 and 4 becomes 5. It only touches the third
            // invoice.
            BaseDatos.Ejecutar("UPDATE tblComprobante SET ClaveAcceso = CONCAT(LEFT(ClaveAcceso, 48), (RIGHT(ClaveAcceso, 1) + 1) MOD 10) WHERE IdComprobante = @id", ("@id", ClaveErrada));

            // The program with its settings (built from its own config) pointing at the stand-ins.
            string programa = Path.Combine(Carpeta, "fesync");
            Directory.CreateDirectory(programa);
            File.Copy(Path.Combine(bin, "CALLEMEX.FESyncDLL.exe"), Path.Combine(programa, "CALLEMEX.FESyncDLL.exe"));
            // Replace is a plain text match, so if the config's text differs from these strings,
            // that setting is silently left unchanged.
            File.WriteAllText(Path.Combine(programa, "CALLEMEX.FESyncDLL.exe.config"), File.ReadAllText(Path.Combine(bin, "CALLEMEX.FESyncDLL.exe.config"))
                .Replace("127.0.0.1:8090", "127.0.0.1:" + puertoSri).Replace("\"CadenaConexion\" value=\"", "\"CadenaConexion\" value=\"Maximum Pool Size=3;").Replace("\"SmtpPuerto\" value=\"2525\"", "\"SmtpPuerto\" value=\"" + puertoSmtp + "\""));
            // The program starts only once both servers accept connections; otherwise its first
            // calls could fail before the servers are listening.
            Esperar(puertoSri);
            Esperar(puertoSmtp);
            // The program runs in the RDLC folder, and MONO_PATH points at the test output folder
            // so the copied exe resolves its assemblies there. A non-zero exit fails the fixture,
            // and with it every test.
            Salida = Ejecutar("mono", "\"" + Path.Combine(programa, "CALLEMEX.FESyncDLL.exe") + "\"", Path.Combine(raiz, "006_CALLEMEXWeb/src/RDLC"), bin);
        }

        /// <summary>
        /// Returns the raw scalar as object, so callers compare boxed values whose runtime type
        /// comes from the database driver.
        /// </summary>
        public static object Campo(string columna, long idComprobante)
        {
            return BaseDatos.Ejecutar("SELECT " + columna + " FROM tblComprobante WHERE IdComprobante = @id", ("@id", idComprobante));
        }

        /// <summary>An invoice of two units of the product to a new client of that name; its IdComprobante.</summary>
        private long Factura(string cliente)
        {
            long idCliente = Id("INSERT INTO tblCliente (IdCompania, IdTipoDocumento, Documento, RazonSocial, Direccion, Email) VALUES (@c, 2, '1710034065', @n, 'Cuenca', 'cliente@correo.example')",
                ("@c", idCompania), ("@n", cliente));
            BaseDatos.Ejecutar("CALL spFactura_Crear(@x, 'pruebas', '127.0.0.1')", ("@x",
                "<FCT><CAB IdCompania=\"" + idCompania + "\" Establecimiento=\"001\" IdCliente=\"" + idCliente + "\" FechaEmision=\"" + DateTime.Today.ToString("yyyy-MM-dd")
                + "\" CodigoDocumento=\"01\" ObligadoContabilidad=\"SI\" TotalSinImpuestos=\"20.00\" TotalDescuento=\"0\" Propina=\"0\" ImporteTotal=\"23.00\" Moneda=\"DOLAR\""
                + " ValorRetencionIva=\"0\" ValorRetencionRenta=\"0\"/><DET><LINEA IdProducto=\"" + idProducto + "\" Cantidad=\"2\" Descuento=\"0\" PrecioTotalSinImpuesto=\"20.00\"/></DET></FCT>"));
            // The buyer name is used only once per fixture company, so the highest id with that
            // name is the invoice just created.
            return Convert.ToInt64(BaseDatos.Ejecutar("SELECT MAX(IdComprobante) FROM tblComprobante WHERE IdCompania = @c AND RazonSocialComprador = @n", ("@c", idCompania), ("@n", cliente)));
        }

        private static long Id(string insert, params (string, object)[] parametros)
        {
            // Adding LAST_INSERT_ID() to the same command returns the new row's key. Callers that
            // don't need it discard the result.
            return Convert.ToInt64(BaseDatos.Ejecutar(insert + "; SELECT LAST_INSERT_ID()", parametros));
        }

        /// <summary>Runs a program to its end in the folder (or Carpeta), with MONO_PATH if given; its output.</summary>
        private string Ejecutar(string programa, string argumentos, string carpeta, string monoPath = null)
        {
            var inicio = new ProcessStartInfo(programa, argumentos) { WorkingDirectory = carpeta ?? Carpeta, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (monoPath != null) inicio.EnvironmentVariables["MONO_PATH"] = monoPath;
            using (var p = Process.Start(inicio))
            {
                // Reading stderr asynchronously while stdout is read to its end keeps the child
                // from blocking on a full error pipe.
                var error = p.StandardError.ReadToEndAsync();
                string salida = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, programa + ": " + salida + error.Result);
                return salida;
            }
        }

        private static Process Iniciar(string programa, string argumentos)
        {
            // Stdout is redirected and drained by BeginOutputReadLine with no handler, so the
            // server never blocks on a full pipe; its lines are dropped. Stderr is not redirected.
            var p = Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardOutput = true });
            p.BeginOutputReadLine();
            return p;
        }

        public static int PuertoLibre()
        {
            // Binding to port 0 makes the OS pick an unused port, which is released again before
            // being returned.
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int puerto = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return puerto;
        }

        private static void Esperar(int puerto)
        {
            // Up to 100 attempts 100 ms apart, roughly ten seconds, before giving up.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", puerto)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("Nada escucha en el puerto " + puerto);
        }

        public void Dispose()
        {
            // The company's vouchers leave the later runs of the program (its .p12 goes with the folder).
            BaseDatos.Ejecutar("UPDATE tblComprobante SET Activo = 0 WHERE IdCompania = @c", ("@c", idCompania));
            foreach (var p in new[] { sri, smtp })
                if (!p.HasExited) p.Kill();
            Directory.Delete(Carpeta, true);
        }
    }

    /// <summary>
    /// xUnit builds one SriEntorno for this class and shares it across all its tests, so the
    /// program runs once and every test reads that one run.
    /// </summary>
    public class SriTests : IClassFixture<SriEntorno>
    {
        private readonly SriEntorno entorno;

        public SriTests(SriEntorno entorno)
        {
            this.entorno = entorno;
        }

        [Fact]
        public void RecepcionYAutorizacion_FirmanLosComprobantesRecibidosYLuegoAutorizadosConNumeroYFecha()
        {
            // Checks that the accented buyer name survives signing intact in the stored XML.
            Assert.Contains("<razonSocialComprador>José Peñafiel Ñúñez</razonSocialComprador>", (string)SriEntorno.Campo("XmlFirmado", entorno.Acentos));
            foreach (long id in new[] { entorno.Acentos, entorno.Simple })
            {
                Assert.Contains("</ds:Signature></factura>", (string)SriEntorno.Campo("XmlFirmado", id));
                Assert.IsType<DateTime>(SriEntorno.Campo("FechaRecepcion", id));
                // Assert.Equal with an int and an object compares as objects, so this passes only
                // if the column comes back as a boxed Int32.
                Assert.Equal((int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Autorizado, SriEntorno.Campo("EstadoComprobante", id));
                // The SRI server's authorization number is expected to equal the access key.
                Assert.Equal(SriEntorno.Campo("ClaveAcceso", id), SriEntorno.Campo("NumeroAutorizacion", id));
                Assert.Equal(DateTime.Today, ((DateTime)SriEntorno.Campo("FechaAutorizacion", id)).Date);
            }
            // The data layer's look-ups of pending XML no longer list a signed voucher.
            Assert.Empty(new CALLEMEX.DLL.Comprobantes().FacturaXML_Consultar(1, (int)entorno.Simple));
            Assert.Empty(new CALLEMEX.DLL.Comprobantes().LiquidacionComprasXML_Consultar(1, (int)entorno.Simple));
        }

        [Fact]
        public void Recepcion_ConDigitoVerificadorErradoQuedaDevueltaConElMensajeDelSri()
        {
            Assert.Equal((int)CALLEMEX.FESyncDLL.ProcesoSRI.Estados.Devuelta, SriEntorno.Campo("EstadoComprobante", entorno.ClaveErrada));
            // The exact text must come from the SRI server's response and be stored unchanged in
            // Observacion.
            Assert.Equal("ERROR EN LA ESTRUCTURA DE CLAVE ACCESO", SriEntorno.Campo("Observacion", entorno.ClaveErrada));
        }

        [Fact]
        public void Envio_ElCorreoDelComprobanteAutorizadoLlegaConSuXmlYSuPdf()
        {
            foreach (long id in new[] { entorno.Acentos, entorno.Simple })
            {
                string numero = (string)SriEntorno.Campo("NumeroAutorizacion", id);
                Assert.Equal(1, SriEntorno.Campo("CorreoEnviado", id));
                // Single demands exactly one mail file naming this XML attachment, so a missing or
                // repeated send fails here.
                string correo = Directory.GetFiles(entorno.Correos).Select(File.ReadAllText).Single(c => c.Contains("filename=" + numero + ".xml"));
                Assert.Contains("X-Envelope-To: <cliente@correo.example>", correo);
                Assert.Contains("<razonSocialComprador>" + SriEntorno.Campo("RazonSocialComprador", id) + "</razonSocialComprador>", Adjunto(correo, numero + ".xml"));
                Assert.StartsWith("%PDF", Adjunto(correo, numero + ".pdf"));
            }
        }

        private static string Adjunto(string correo, string nombre)
        {
            // Captures the base64 block after the attachment's filename line and the blank line
            // that follows it. The match stops at the first character outside base64 and line
            // breaks, such as the MIME boundary.
            string base64 = Regex.Match(correo, "filename=" + Regex.Escape(nombre) + "\\r?\\n\\r?\\n([A-Za-z0-9+/=\\r\\n]+)").Groups[1].Value;
            // PDF bytes decoded as UTF-8 may be altered, but the ASCII "%PDF" prefix the test
            // checks stays readable.
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64.Replace("\r", "").Replace("\n", "")));
        }

        [Fact]
        public void Distribuir_RegistraLasCantidadesPorTipoYEstado()
        {
            Assert.Contains("Distribuir: Satisfactorio", entorno.Salida);
            // The fixture's three invoices are pending when Distribuir counts, and other
            // companies' invoices can raise the total. If the line is missing, int.Parse throws
            // before the assertion runs.
            Assert.True(int.Parse(Regex.Match(entorno.Salida, @"Cantidad: (\d+) Factura: Pendiente").Groups[1].Value) >= 3, entorno.Salida);
        }

        [Fact]
        public void Pasos_SinBaseDeDatosDevuelvenError()
        {
            // Nothing listens on a freshly freed port, so every database connection fails. Each
            // step must return EEstado.Error instead of throwing.
            var proceso = new CALLEMEX.FESyncDLL.ProcesoSRI { connectionString = "Server=127.0.0.1;Port=" + SriEntorno.PuertoLibre() + ";Database=FacturacionElectronica;User Id=callemex;Password=callemex;" };
            foreach (var paso in new Func<CALLEMEX.FESyncDLL.Resultados>[] { () => proceso.RecepcionComprobantes(), () => proceso.EnvioComprobantes(), () => proceso.AutorizacionFacturas(),
                () => proceso.AutorizacionNotasCredito(), () => proceso.AutorizacionNotasDebito(), () => proceso.AutorizacionGuiasRemision(), () => proceso.AutorizacionRetenciones(), () => proceso.AutorizacionLiquidacionesCompra() })
                Assert.Equal(CALLEMEX.FESyncDLL.EEstado.Error, paso().Estado);
        }

        [Fact]
        public void FirmarXml_LaFirmaSeVerificaConSignedXmlYFallaSiSeCambiaElComprobante()
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><factura id=\"comprobante\" version=\"1.1.0\"><infoTributaria><razonSocial>Café Ñandú</razonSocial></infoTributaria></factura>";
            var firma = new SriFirma();
            // A wrong password must yield an empty string rather than an exception.
            Assert.Equal("", firma.FirmarXml(xml, "", entorno.P12, "otra-clave"));
            string firmado = firma.FirmarXml(xml, "", entorno.P12, SriEntorno.Clave);

            var certificado = new X509Certificate2(entorno.P12, SriEntorno.Clave);
            Assert.True(Verificar(firmado, certificado));
            // Changing signed content breaks the reference digest, so verification must fail.
            Assert.False(Verificar(firmado.Replace("Café Ñandú", "Cafe Nandu"), certificado));
        }

        private static bool Verificar(string xml, X509Certificate2 certificado)
        {
            // Whitespace is preserved so the document is canonicalized exactly as it was signed.
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            var firma = new SignedXml(doc);
            // Uses the first Signature element in the XML-DSig namespace; indexing throws if there
            // is none.
            firma.LoadXml((XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // Passing true checks only the signature against the certificate's key, not the chain,
            // which a self-signed certificate would fail.
            return firma.CheckSignature(certificado, true);
        }
    }
}
