// Stand-in for the SRI web services (RecepcionComprobantesOffline and AutorizacionComprobantesOffline)
// on 127.0.0.1: it checks each signed voucher for real (well-formed XML, 49-digit access key with its
// modulo-11 check digit, an enveloped XML signature valid for the certificate it carries), keeps the
// vouchers it receives in a folder and authorizes them. It is not the SRI and calls nothing else.
// Usage: mono SriStandIn.exe [port] [folder]   (or SRI_PUERTO / SRI_CARPETA; defaults 8090 and
// "comprobantes" next to the exe).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace SriStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int puerto = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SRI_PUERTO") ?? "8090");
            string carpeta = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("SRI_CARPETA")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "comprobantes");
            Sri sri = new Sri(carpeta);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            listener.Start();
            Console.WriteLine("SRI stand-in en http://127.0.0.1:" + puerto + "/comprobantes-electronicos-ws/ (comprobantes en " + carpeta + ")");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try
                {
                    Atender(sri, ctx);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                    ctx.Response.Abort();
                }
            }
        }

        private static void Atender(Sri sri, HttpListenerContext ctx)
        {
            int estado = 200;
            string respuesta;
            if (ctx.Request.HttpMethod != "POST")
            {
                respuesta = "<estado>SRI stand-in</estado>";
            }
            else
            {
                string cuerpo;
                using (StreamReader lector = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    cuerpo = lector.ReadToEnd();
                try
                {
                    respuesta = sri.Responder(cuerpo);
                }
                catch (Exception ex)
                {
                    estado = 500;
                    respuesta = Sri.Sobre("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + Sri.Texto(ex.Message) + "</faultstring></soap:Fault>");
                }
            }
            byte[] bytes = new UTF8Encoding(false).GetBytes(respuesta);
            ctx.Response.StatusCode = estado;
            ctx.Response.ContentType = "text/xml; charset=UTF-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }

    /// <summary>The two operations. Answers carry no XML declaration (ProcesoSRI prepends one).</summary>
    public class Sri
    {
        private class Recibido { public string Xml; public DateTime Fecha; }

        private readonly string carpeta;
        private readonly Dictionary<string, Recibido> recibidos = new Dictionary<string, Recibido>();

        public Sri(string carpeta)
        {
            this.carpeta = carpeta;
            Directory.CreateDirectory(carpeta);
            foreach (string archivo in Directory.GetFiles(carpeta, "*.xml"))
                recibidos[Path.GetFileNameWithoutExtension(archivo)] = new Recibido { Xml = Leer(File.ReadAllBytes(archivo)), Fecha = File.GetLastWriteTime(archivo) };
        }

        public string Responder(string cuerpo)
        {
            XmlDocument soap = Cargar(Encoding.UTF8.GetBytes(cuerpo));
            XmlNode xml = soap.SelectSingleNode("//*[local-name()='validarComprobante']/*[local-name()='xml']");
            if (xml != null) return Recepcion(xml.InnerText);
            XmlNode clave = soap.SelectSingleNode("//*[local-name()='autorizacionComprobante']/*[local-name()='claveAccesoComprobante']");
            if (clave != null) return Autorizacion(clave.InnerText.Trim());
            throw new InvalidOperationException("Se esperaba validarComprobante/xml o autorizacionComprobante/claveAccesoComprobante.");
        }

        private string Recepcion(string base64)
        {
            byte[] bytes;
            XmlDocument doc;
            try
            {
                bytes = Convert.FromBase64String(base64.Trim());
                doc = Cargar(bytes);
            }
            catch (Exception ex) when (ex is FormatException || ex is XmlException)
            {
                return Devuelta("N/A", "35", "ARCHIVO NO CUMPLE ESTRUCTURA XML", ex.Message);
            }
            string clave = doc.DocumentElement.SelectSingleNode("infoTributaria/claveAcceso")?.InnerText.Trim() ?? "";
            string error = ErrorClave(clave);
            if (error != null) return Devuelta(clave == "" ? "N/A" : clave, "80", "ERROR EN LA ESTRUCTURA DE CLAVE ACCESO", error);
            error = ErrorFirma(doc);
            if (error != null) return Devuelta(clave, "39", "FIRMA INVALIDA", error);
            if (recibidos.ContainsKey(clave))
                return Devuelta(clave, "43", "CLAVE ACCESO REGISTRADA", "La clave de acceso " + clave + " ya fue recibida.");

            string archivo = Path.Combine(carpeta, clave + ".xml");
            File.WriteAllBytes(archivo, bytes);
            recibidos[clave] = new Recibido { Xml = Leer(bytes), Fecha = File.GetLastWriteTime(archivo) };
            Console.WriteLine("recepcion " + clave + ": RECIBIDA");
            return Sobre("<ns2:validarComprobanteResponse xmlns:ns2=\"http://ec.gob.sri.ws.recepcion\"><RespuestaRecepcionComprobante>"
                + "<estado>RECIBIDA</estado><comprobantes/></RespuestaRecepcionComprobante></ns2:validarComprobanteResponse>");
        }

        private string Autorizacion(string clave)
        {
            Recibido recibido;
            string autorizaciones = "<numeroComprobantes>0</numeroComprobantes><autorizaciones/>";
            // Unlike the SRI, this authorizes at once and always answers PRUEBAS, and
            // fechaAutorizacion is the last write time of the stored voucher file.
            if (recibidos.TryGetValue(clave, out recibido))
            {
                // The voucher goes entity-escaped once: ProcesoSRI HtmlDecodes the whole body and then
                // wraps <comprobante> content in CDATA itself, which gives back the voucher as sent.
                autorizaciones = "<numeroComprobantes>1</numeroComprobantes><autorizaciones><autorizacion><estado>AUTORIZADO</estado>"
                    + "<numeroAutorizacion>" + clave + "</numeroAutorizacion>"
                    + "<fechaAutorizacion>" + recibido.Fecha.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz", CultureInfo.InvariantCulture) + "</fechaAutorizacion>"
                    + "<ambiente>PRUEBAS</ambiente><comprobante>" + Escapar(recibido.Xml) + "</comprobante><mensajes/></autorizacion></autorizaciones>";
            }
            Console.WriteLine("autorizacion " + clave + ": " + (recibido != null ? "AUTORIZADO" : "sin comprobantes"));
            return Sobre("<ns2:autorizacionComprobanteResponse xmlns:ns2=\"http://ec.gob.sri.ws.autorizacion\"><RespuestaAutorizacionComprobante>"
                + "<claveAccesoConsultada>" + Texto(clave) + "</claveAccesoConsultada>" + autorizaciones
                + "</RespuestaAutorizacionComprobante></ns2:autorizacionComprobanteResponse>");
        }

        /// <summary>49 digits whose last one is the modulo-11 check digit of the first 48.</summary>
        private static string ErrorClave(string clave)
        {
            if (clave.Length != 49 || !EsNumero(clave))
                return "La clave de acceso debe tener 49 dígitos: \"" + clave + "\".";
            int suma = 0, peso = 2;
            for (int i = 47; i >= 0; i--)
            {
                suma += (clave[i] - '0') * peso;
                peso = peso == 7 ? 2 : peso + 1;
            }
            int digito = 11 - suma % 11;
            if (digito == 11) digito = 0;
            if (digito == 10) digito = 1;
            if (clave[48] - '0' != digito)
                return "El dígito verificador de la clave de acceso es " + clave[48] + " y debe ser " + digito + ".";
            return null;
        }

        private static bool EsNumero(string s)
        {
            foreach (char c in s) if (c < '0' || c > '9') return false;
            return true;
        }

        /// <summary>The ds:Signature child of the root must verify with the certificate in its KeyInfo.</summary>
        private static string ErrorFirma(XmlDocument doc)
        {
            // Unlike the SRI, which accepts only certificates from its accredited issuers whose
            // holder matches the issuer, this check takes whatever certificate is in KeyInfo, and
            // CheckSignature with true verifies the signature alone, without building or checking
            // the certificate chain, so a self-signed test certificate passes.
            XmlElement firma = null;
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n is XmlElement e && e.LocalName == "Signature" && e.NamespaceURI == SignedXml.XmlDsigNamespaceUrl) firma = e;
            if (firma == null) return "El comprobante no tiene firma electrónica (ds:Signature en el elemento raíz).";
            try
            {
                SignedXml firmado = new SignedXml(doc) { Resolver = null };
                firmado.LoadXml(firma);
                X509Certificate2 certificado = null;
                foreach (KeyInfoClause clausula in firmado.KeyInfo)
                    if (clausula is KeyInfoX509Data datos && datos.Certificates != null && datos.Certificates.Count > 0)
                        certificado = new X509Certificate2((X509Certificate)datos.Certificates[0]);
                if (certificado == null) return "La firma no incluye el certificado (KeyInfo/X509Data).";

                string id = doc.DocumentElement.GetAttribute("id");
                bool cubreComprobante = false;
                foreach (Reference referencia in firmado.SignedInfo.References)
                {
                    if (referencia.Uri != "" && !referencia.Uri.StartsWith("#")) return "La firma tiene una referencia externa: " + referencia.Uri;
                    if (referencia.Uri == "" || (id != "" && referencia.Uri == "#" + id))
                        for (int i = 0; i < referencia.TransformChain.Count; i++)
                            if (referencia.TransformChain[i] is XmlDsigEnvelopedSignatureTransform) cubreComprobante = true;
                }
                if (!cubreComprobante) return "La firma no cubre el comprobante (referencia enveloped al elemento raíz).";
                if (!firmado.CheckSignature(certificado, true))
                    return "La firma no es válida para el certificado que contiene: el comprobante o la firma fueron modificados.";
                return null;
            }
            catch (Exception ex)
            {
                return "La firma no se pudo verificar: " + ex.Message;
            }
        }

        private static string Devuelta(string clave, string identificador, string mensaje, string informacion)
        {
            Console.WriteLine("recepcion " + clave + ": DEVUELTA " + identificador + " " + mensaje + " - " + informacion);
            return Sobre("<ns2:validarComprobanteResponse xmlns:ns2=\"http://ec.gob.sri.ws.recepcion\"><RespuestaRecepcionComprobante>"
                + "<estado>DEVUELTA</estado><comprobantes><comprobante><claveAcceso>" + Texto(clave) + "</claveAcceso><mensajes><mensaje>"
                + "<identificador>" + identificador + "</identificador><mensaje>" + Texto(mensaje) + "</mensaje>"
                + "<informacionAdicional>" + Texto(informacion) + "</informacionAdicional><tipo>ERROR</tipo>"
                + "</mensaje></mensajes></comprobante></comprobantes></RespuestaRecepcionComprobante></ns2:validarComprobanteResponse>");
        }

        public static string Sobre(string cuerpo)
        {
            return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + cuerpo + "</soap:Body></soap:Envelope>";
        }

        /// <summary>Plain text, escaped twice: ProcesoSRI HtmlDecodes the body before it parses the XML.</summary>
        public static string Texto(string s)
        {
            return Escapar(Escapar(s));
        }

        private static string Escapar(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private static XmlDocument Cargar(byte[] bytes)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            XmlReaderSettings opciones = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader lector = XmlReader.Create(new MemoryStream(bytes), opciones))
                doc.Load(lector);
            return doc;
        }

        private static string Leer(byte[] bytes)
        {
            using (StreamReader lector = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
                return lector.ReadToEnd();
        }
    }
}
