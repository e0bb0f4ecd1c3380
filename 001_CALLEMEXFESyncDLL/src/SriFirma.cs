using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace CALLEMEX.DocPlus.Firma
{
    /// <summary>
    /// Firma comprobantes electrónicos del SRI con XAdES-BES enveloped (RSA-SHA1, digests SHA1,
    /// C14N 20010315). La firma ds:Signature se agrega como último hijo del elemento raíz.
    /// </summary>
    public class SriFirma
    {
        private const string DsNs = SignedXml.XmlDsigNamespaceUrl;
        private const string EtsiNs = "http://uri.etsi.org/01903/v1.3.2#";
        private const string Sha1Url = "http://www.w3.org/2000/09/xmldsig#sha1";

        /// <summary>
        /// Crea el firmador; no guarda estado entre llamadas.
        /// </summary>
        public SriFirma() { }

        /// <summary>
        /// Firma el XML del comprobante con el certificado del archivo PKCS#12 indicado. La ruta
        /// puede ser absoluta o relativa al sitio ("~/Images/FirmaElectronica/..."), que se resuelve
        /// contra el appSetting RutaSitio (relativo a la carpeta de la aplicación) o, si no existe,
        /// contra la carpeta de la aplicación.
        /// Devuelve el XML firmado, o "" si no se pudo firmar (archivo inexistente o ilegible,
        /// clave incorrecta, XML inválido o firma que no se verifica).
        /// </summary>
        public string FirmarXml(string xml, string claveAcceso, string rutaP12, string clave)
        {
            try
            {
                string ruta = ResolverRuta(rutaP12);
                if (string.IsNullOrWhiteSpace(xml) || ruta == null || !File.Exists(ruta)) return "";

                X509Certificate2 cert = CargarCertificado(ruta, clave ?? "");
                if (cert == null) return "";

                XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(xml);
                Firmar(doc, cert);
                string firmado = doc.OuterXml;

                // Verificación local: nunca se envía al SRI una firma que no valida.
                XmlDocument control = new XmlDocument { PreserveWhitespace = true };
                control.LoadXml(firmado);
                XmlNodeList firmas = control.DocumentElement.GetElementsByTagName("Signature", DsNs);
                SignedXmlSri verificador = new SignedXmlSri(control);
                verificador.LoadXml((XmlElement)firmas[firmas.Count - 1]);
                return verificador.CheckSignature(cert, true) ? firmado : "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>Convierte "~/..." en una ruta física; las rutas absolutas quedan igual.</summary>
        private static string ResolverRuta(string ruta)
        {
            if (string.IsNullOrWhiteSpace(ruta)) return null;
            ruta = ruta.Trim();
            if (!ruta.StartsWith("~/") && !ruta.StartsWith("~\\")) return ruta;
            string raiz = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["RutaSitio"] ?? "");
            string relativa = ruta.Substring(2).Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
            return Path.Combine(raiz, relativa);
        }

        /// <summary>Devuelve el certificado con clave privada, prefiriendo el de firma digital.</summary>
        private static X509Certificate2 CargarCertificado(string ruta, string clave)
        {
            X509Certificate2Collection certificados = new X509Certificate2Collection();
            certificados.Import(ruta, clave, X509KeyStorageFlags.Exportable);
            X509Certificate2 elegido = null;
            foreach (X509Certificate2 c in certificados)
            {
                if (!c.HasPrivateKey) continue;
                X509KeyUsageExtension uso = c.Extensions["2.5.29.15"] as X509KeyUsageExtension;
                if (uso == null || (uso.KeyUsages & (X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.NonRepudiation)) != 0)
                    return c;
                if (elegido == null) elegido = c;
            }
            return elegido;
        }

        /// <summary>Construye la firma XAdES-BES y la agrega al final del elemento raíz.</summary>
        private static void Firmar(XmlDocument doc, X509Certificate2 cert)
        {
            Random azar = new Random();
            string n = azar.Next(100000, 999999).ToString();
            string idFirma = "Signature" + n, idCertificado = "Certificate" + n;
            string idPropiedades = idFirma + "-SignedProperties" + azar.Next(100000, 999999);
            string idReferencia = "Reference-ID-" + azar.Next(100000, 999999);

            RSA clavePrivada = cert.GetRSAPrivateKey();
            SignedXmlSri firma = new SignedXmlSri(doc) { SigningKey = clavePrivada };
            firma.Signature.Id = idFirma;
            firma.SignedInfo.Id = idFirma + "-SignedInfo" + azar.Next(100000, 999999);
            firma.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
            firma.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";

            KeyInfo keyInfo = new KeyInfo { Id = idCertificado };
            keyInfo.AddClause(new KeyInfoX509Data(cert));
            keyInfo.AddClause(new RSAKeyValue(cert.GetRSAPublicKey()));
            firma.KeyInfo = keyInfo;

            // etsi:QualifyingProperties con SigningTime, SigningCertificate y DataObjectFormat.
            XmlElement qp = Etsi(doc, "QualifyingProperties", null);
            qp.SetAttribute("xmlns:etsi", EtsiNs);
            qp.SetAttribute("Target", "#" + idFirma);
            XmlElement sp = Etsi(doc, "SignedProperties", qp);
            sp.SetAttribute("Id", idPropiedades);
            XmlElement ssp = Etsi(doc, "SignedSignatureProperties", sp);
            Etsi(doc, "SigningTime", ssp).InnerText = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture);
            XmlElement certEtsi = Etsi(doc, "Cert", Etsi(doc, "SigningCertificate", ssp));
            XmlElement digest = Etsi(doc, "CertDigest", certEtsi);
            Ds(doc, "DigestMethod", digest).SetAttribute("Algorithm", Sha1Url);
            using (SHA1 sha1 = SHA1.Create())
                Ds(doc, "DigestValue", digest).InnerText = Convert.ToBase64String(sha1.ComputeHash(cert.RawData));
            XmlElement emisor = Etsi(doc, "IssuerSerial", certEtsi);
            Ds(doc, "X509IssuerName", emisor).InnerText = cert.IssuerName.Name;
            Ds(doc, "X509SerialNumber", emisor).InnerText = HexADecimal(cert.SerialNumber);
            XmlElement formato = Etsi(doc, "DataObjectFormat", Etsi(doc, "SignedDataObjectProperties", sp));
            formato.SetAttribute("ObjectReference", "#" + idReferencia);
            Etsi(doc, "Description", formato).InnerText = "contenido comprobante";
            Etsi(doc, "MimeType", formato).InnerText = "text/xml";

            DataObject objeto = new DataObject { Id = idFirma + "-Object" + azar.Next(100000, 999999), Data = Lista(qp) };
            firma.AddObject(objeto);

            Reference refPropiedades = new Reference("#" + idPropiedades) { Id = "SignedPropertiesID" + azar.Next(100000, 999999), Type = "http://uri.etsi.org/01903#SignedProperties", DigestMethod = Sha1Url };
            Reference refCertificado = new Reference("#" + idCertificado) { DigestMethod = Sha1Url };
            string idRaiz = doc.DocumentElement.GetAttribute("id");
            Reference refComprobante = new Reference(idRaiz.Length > 0 ? "#" + idRaiz : "") { Id = idReferencia, DigestMethod = Sha1Url };
            refComprobante.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            firma.AddReference(refPropiedades);
            firma.AddReference(refCertificado);
            firma.AddReference(refComprobante);

            // SignedXml calcula los digests de las referencias; #Certificate y #SignedProperties se
            // resuelven en una copia desprendida de la firma con prefijo ds: (y los xmlns de la raíz),
            // para que se canonicalicen igual que en la firma final adjunta.
            XmlElement contexto = NuevaFirma(doc, idFirma);
            foreach (XmlAttribute a in doc.DocumentElement.Attributes)
                if ((a.Name == "xmlns" || a.Prefix == "xmlns") && !contexto.HasAttribute(a.Name)) contexto.SetAttribute(a.Name, a.Value);
            contexto.AppendChild(ConPrefijo(doc, keyInfo.GetXml()));
            contexto.AppendChild(ConPrefijo(doc, objeto.GetXml()));
            firma.Contexto = contexto;
            firma.ComputeSignature();

            // Firma final ds:Signature; SignatureValue se calcula sobre el ds:SignedInfo ya adjunto.
            XmlElement final = NuevaFirma(doc, idFirma);
            foreach (XmlNode hijo in firma.GetXml().ChildNodes) final.AppendChild(ConPrefijo(doc, hijo));
            doc.DocumentElement.AppendChild(final);
            XmlElement valor = final["SignatureValue", DsNs];
            valor.SetAttribute("Id", "SignatureValue" + n);
            byte[] signedInfo = Canonicalizar(final["SignedInfo", DsNs]);
            valor.InnerText = Convert.ToBase64String(clavePrivada.SignData(signedInfo, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
        }

        /// <summary>Elemento ds:Signature vacío con la declaración xmlns:ds.</summary>
        private static XmlElement NuevaFirma(XmlDocument doc, string id)
        {
            XmlElement e = doc.CreateElement("ds", "Signature", DsNs);
            e.SetAttribute("xmlns:ds", DsNs);
            e.SetAttribute("Id", id);
            return e;
        }

        /// <summary>Copia un nodo a doc, pasando los elementos XMLDSig al prefijo ds:.</summary>
        private static XmlNode ConPrefijo(XmlDocument doc, XmlNode nodo)
        {
            XmlElement e = nodo as XmlElement;
            if (e == null || e.NamespaceURI != DsNs) return doc.ImportNode(nodo, true);
            XmlElement copia = doc.CreateElement("ds", e.LocalName, DsNs);
            foreach (XmlAttribute a in e.Attributes)
                if (a.Name != "xmlns" && a.Prefix != "xmlns") copia.SetAttribute(a.Name, a.Value);
            foreach (XmlNode hijo in e.ChildNodes) copia.AppendChild(ConPrefijo(doc, hijo));
            return copia;
        }

        /// <summary>C14N 20010315 del elemento con los espacios de nombres heredados de sus ancestros.</summary>
        private static byte[] Canonicalizar(XmlElement e)
        {
            XmlDocument d = new XmlDocument { PreserveWhitespace = true };
            XmlElement copia = (XmlElement)d.AppendChild(d.ImportNode(e, true));
            for (XmlNode p = e.ParentNode; p is XmlElement; p = p.ParentNode)
                foreach (XmlAttribute a in p.Attributes)
                    if ((a.Name == "xmlns" || a.Prefix == "xmlns") && !copia.HasAttribute(a.Name)) copia.SetAttribute(a.Name, a.Value);
            XmlDsigC14NTransform c14n = new XmlDsigC14NTransform();
            c14n.LoadInput(d);
            using (Stream s = (Stream)c14n.GetOutput(typeof(Stream)))
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        private static XmlNodeList Lista(XmlElement e)
        {
            XmlDocument d = new XmlDocument { PreserveWhitespace = true };
            d.AppendChild(d.ImportNode(e, true));
            return d.ChildNodes;
        }

        private static XmlElement Etsi(XmlDocument doc, string nombre, XmlElement padre)
        {
            XmlElement e = doc.CreateElement("etsi", nombre, EtsiNs);
            if (padre != null) padre.AppendChild(e);
            return e;
        }

        private static XmlElement Ds(XmlDocument doc, string nombre, XmlElement padre)
        {
            XmlElement e = doc.CreateElement("ds", nombre, DsNs);
            padre.AppendChild(e);
            return e;
        }

        /// <summary>Número de serie hexadecimal (X509Certificate2.SerialNumber) en decimal.</summary>
        private static string HexADecimal(string hex)
        {
            List<int> digitos = new List<int> { 0 };  // menos significativo primero
            foreach (char c in hex)
            {
                int acarreo = Convert.ToInt32(c.ToString(), 16);
                for (int i = 0; i < digitos.Count; i++)
                {
                    int v = digitos[i] * 16 + acarreo;
                    digitos[i] = v % 10;
                    acarreo = v / 10;
                }
                for (; acarreo > 0; acarreo /= 10) digitos.Add(acarreo % 10);
            }
            digitos.Reverse();
            return string.Concat(digitos).TrimStart('0').PadLeft(1, '0');
        }

        /// <summary>
        /// SignedXml que resuelve referencias por atributo Id/id también dentro de la firma aún no
        /// adjunta (KeyInfo y etsi:SignedProperties del ds:Object).
        /// </summary>
        private class SignedXmlSri : SignedXml
        {
            public XmlElement Contexto;

            public SignedXmlSri(XmlDocument doc) : base(doc) { }

            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                XmlElement e = base.GetIdElement(document, idValue);
                if (e != null || Contexto == null || idValue.IndexOf('\'') >= 0) return e;
                return Contexto.SelectSingleNode("descendant-or-self::*[@Id='" + idValue + "' or @id='" + idValue + "']") as XmlElement;
            }
        }
    }
}
