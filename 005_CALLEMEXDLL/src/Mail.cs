/*
 * Sends HTML mail over SMTP using values from the application's appSettings. One overload sends a
 * plain message, and the other adds the XML and PDF files of a voucher. NotificarComprobante
 * builds an encoded HTML body for that voucher mail. Both send overloads take the sender from
 * SmtpRemitente and get a freshly configured SmtpClient from Cliente.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Configuration;
using System.IO;

namespace CALLEMEX.DLL
{
    public class Mail
    {
        /// <summary>
        /// Returns true or throws. Any failure, including a malformed address in para, is rethrown
        /// as a new Exception whose message includes the original one.
        /// </summary>
        public bool Enviar(string para, string asunto, string mensaje)
        {
            MailMessage email = new MailMessage();
            bool retorno = false;

            try
            {
                email.From = new MailAddress(ConfigurationManager.AppSettings["SmtpRemitente"] ?? "notificaciones@mailer.example");
                email.To.Add(para);
                email.Subject = asunto;
                email.Body = mensaje;
                email.IsBodyHtml = true;

                // Host, port, SSL and credentials come from the program's settings.
                SmtpClient smtp = Cliente();
                smtp.Send(email);

                retorno = true;

            }
            catch (Exception ex)
            {
                throw new Exception("Ocurrió un error al enviar mail. Detalle: " + ex.Message.ToString());
            }
            return retorno;
        }

        /// <summary>
        /// Sends a voucher to its buyer with the XML and the PDF attached, both named by the
        /// authorization number.
        /// </summary>
        public bool Enviar(string para, string asunto, string mensaje, byte[] xml, string numeroAutorizacion, byte[] pdf, string logo, int idCompania)
        {
            using (MailMessage email = new MailMessage())
            {
                email.From = new MailAddress(ConfigurationManager.AppSettings["SmtpRemitente"] ?? "notificaciones@mailer.example");
                email.To.Add(para);
                email.Subject = asunto;
                email.Body = mensaje;
                email.IsBodyHtml = true;
                // Each attachment is named after numeroAutorizacion, so "001" gives "001.xml" and
                // "001.pdf", and a null array leaves that file out. Disposing the message when the
                // using ends also disposes its attachments.
                if (xml != null) email.Attachments.Add(new Attachment(new MemoryStream(xml), numeroAutorizacion + ".xml", "text/xml"));
                if (pdf != null) email.Attachments.Add(new Attachment(new MemoryStream(pdf), numeroAutorizacion + ".pdf", "application/pdf"));
                // Errors from sending propagate unwrapped, so this overload also returns true or
                // throws.
                Cliente().Send(email);
            }
            return true;
        }

        /// <summary>
        /// The HTML body that tells the buyer a voucher was issued.
        /// </summary>
        public string NotificarComprobante(string compania, string tipo, string numero, string fecha, string valor, string logo)
        {
            // Every value is HTML-encoded, including the logo URL inside the src attribute, so "A
            // & B" appears as "A &amp; B" and can't break the markup.
            return "<html><body><img src=\"" + WebUtility.HtmlEncode(logo) + "\" alt=\"\"/>"
                + "<p>Estimado cliente, " + WebUtility.HtmlEncode(compania) + " le ha emitido un comprobante electr&oacute;nico.</p>"
                + "<p>Tipo: " + WebUtility.HtmlEncode(tipo) + "<br/>N&uacute;mero: " + WebUtility.HtmlEncode(numero)
                + "<br/>Fecha: " + WebUtility.HtmlEncode(fecha) + "<br/>Valor total: " + WebUtility.HtmlEncode(valor) + "</p>"
                + "<p>Adjuntamos el XML y el RIDE en PDF.</p></body></html>";
        }

        private static SmtpClient Cliente()
        {
            var settings = ConfigurationManager.AppSettings;
            // Host defaults to localhost and port to 25 when unset, and a non-numeric SmtpPuerto
            // makes Convert.ToInt32 throw.
            SmtpClient smtp = new SmtpClient(settings["SmtpHost"] ?? "localhost", Convert.ToInt32(settings["SmtpPuerto"] ?? "25"));
            // SSL is enabled only for the text "true" in any letter case, so "1" or "yes" leave it
            // off.
            smtp.EnableSsl = string.Equals(settings["SmtpSsl"], "true", StringComparison.OrdinalIgnoreCase);
            smtp.UseDefaultCredentials = false;
            // Because default credentials are off, no credentials are sent at all unless
            // SmtpUsuario has a value.
            if (!string.IsNullOrEmpty(settings["SmtpUsuario"]))
                smtp.Credentials = new NetworkCredential(settings["SmtpUsuario"], settings["SmtpClave"]);
            return smtp;
        }
    }
}
