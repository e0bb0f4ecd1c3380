using System;
using System.Net;
using System.Net.Mail;

namespace CALLEMEX.DLL
{
    public class Mail
    {
        public bool Enviar(string para, string asunto, string mensaje)
        {
            MailMessage email = new MailMessage();
            bool retorno = false;

            try
            {
                email.From = new MailAddress("notificaciones@mailer.example");
                // Add accepts a comma-separated list, so para may contain several recipients; an
                // invalid address throws and is wrapped below.
                email.To.Add(para);
                email.Subject = asunto;
                email.Body = mensaje;
                email.IsBodyHtml = true;

                // Sends over port 587 with SSL enabled, which starts TLS on the connection, using
                // explicit credentials instead of the process identity.
                SmtpClient smtp = new SmtpClient("outlook.office365.com");
                NetworkCredential nc = new NetworkCredential();
                nc.UserName = "notificaciones@mailer.example";
                nc.Password = "<SMTP_PASSWORD>";
                smtp.EnableSsl = true;
                smtp.Port = 587;
                smtp.UseDefaultCredentials = false;
                smtp.Credentials = nc;
                smtp.Send(email);

                retorno = true;

            }
            catch (Exception ex)
            {
                // Any failure is thrown again as a new exception that keeps only the message, so
                // this method returns false only if Send returns without error, which never
                // happens.
                throw new Exception("Ocurrió un error al enviar mail. Detalle: " + ex.Message.ToString());
            }
            return retorno;
        }
    }
}
