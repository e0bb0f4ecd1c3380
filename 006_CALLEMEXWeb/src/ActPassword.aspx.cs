/*
 * Lets a user set a new password and emails them a notice. On the first request it picks a logo by
 * host name. It then identifies the user from a Token query value, checked through
 * LoggedUser.LoginTokenPassword_Consultar, or else from the session LoggedUser, and keeps the id,
 * user name and email in ViewState. btnActualizar_Click relies on those ViewState values, so it
 * can only succeed after that first load found a user. Each outcome registers a client
 * ModalMensaje call with a message and a status of OK, ERROR or ERRORFORM.
 */
using CALLEMEX.DLL;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace CALLEMEX.Web
{
    public partial class ActPassword : System.Web.UI.Page
    {
        /// <summary>
        /// On a postback this runs before btnActualizar_Click, so the redirect check below comes
        /// first. Response.Redirect ends the response, so a redirected request never reaches the
        /// click handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Logo choice and user lookup run only on the first request; later postbacks rely on
            // the values kept in ViewState.
            if (!Page.IsPostBack)
            {
                // Any host other than the two listed falls back to Images/logo.png.
                string Host = Request.Url.Host;
                if (Host == "seltavo.selralor.example")
                {
                    imgLogo.Src = "Images/logocdr_pass.JPG";
                }
                else if (Host == "melrodex.selralor.example")
                {
                    imgLogo.Src = "Images/melrodex.png";
                }
                else
                {
                    imgLogo.Src = "Images/logo.png";
                }
                // A Token in the query string takes precedence over the session user. When a Token
                // is present but invalid, the session user is not consulted and the token error is
                // shown.
                string tokenLogin = Request.QueryString["Token"];
                LoggedUser oUsuario = (LoggedUser)Session["LoggedUser"];

                // Request.QueryString yields null only when Token is absent; an empty Token= value
                // still goes to the lookup.
                if (tokenLogin != null)
                {
                    LoggedUser oUsuarioConsultado = new LoggedUser();

                    System.Collections.Generic.List<CALLEMEX.DLL.spLoginTokenPassword_Consultar_Result> lstUsuario = new System.Collections.Generic.List<spLoginTokenPassword_Consultar_Result>();
                    lstUsuario = oUsuarioConsultado.LoginTokenPassword_Consultar(tokenLogin);
                    if (lstUsuario != null)
                    {
                        // The token must match exactly one row; no rows or several rows are
                        // treated the same as an invalid token.
                        if (lstUsuario.Count == 1)
                        {
                            // A single row whose IdUsuario is zero or less is also rejected.
                            if (lstUsuario[0].IdUsuario > 0)
                            {
                                // btnActualizar_Click later uses these ViewState entries for the
                                // update and the notification email.
                                ViewState["IdUsuario"] = lstUsuario[0].IdUsuario;
                                ViewState["Usuario"] = lstUsuario[0].Usuario;
                                ViewState["Email"] = lstUsuario[0].Email;
                            }
                            else
                            {
                                // Every failure path registers its script and returns before
                                // ViewState is filled. IdUsuario stays unset, so a later update
                                // attempt fails inside the click handler's catch.
                                ScriptManager.RegisterStartupScript(
                                        this,
                                        this.GetType(),
                                        "myFunction",
                                        String.Format("ModalMensaje('{0}','{1}');", "Ingreso incorrecto y/o el token es inválido.", "ERRORFORM"),
                                        true
                                    );
                                return;
                            }
                        }
                        else
                        {
                            ScriptManager.RegisterStartupScript(
                                       this,
                                       this.GetType(),
                                       "myFunction",
                                       String.Format("ModalMensaje('{0}','{1}');", "Ingreso incorrecto y/o el token es inválido.", "ERRORFORM"),
                                       true
                                   );
                            return;
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(
                                       this,
                                       this.GetType(),
                                       "myFunction",
                                       String.Format("ModalMensaje('{0}','{1}');", "Ingreso incorrecto y/o el token es inválido.", "ERRORFORM"),
                                       true
                                   );
                        return;
                    }
                }
                else if (oUsuario != null)
                {
                    // A session user with a non-positive IdUsuario is rejected just like a missing
                    // one.
                    if (oUsuario.IdUsuario > 0)
                    {
                        ViewState["IdUsuario"] = oUsuario.IdUsuario;
                        ViewState["Usuario"] = oUsuario.Usuario;
                        ViewState["Email"] = oUsuario.Email;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(
                                        this,
                                        this.GetType(),
                                        "myFunction",
                                        String.Format("ModalMensaje('{0}','{1}');", "Ingreso incorrecto.", "ERROR"),
                                        true
                                    );
                        return;
                    }
                }
                else
                {
                    // With neither a token nor a session user, the status is ERROR, which is not
                    // one of the two values the postback branch redirects on.
                    ScriptManager.RegisterStartupScript(
                                    this,
                                    this.GetType(),
                                    "myFunction",
                                    String.Format("ModalMensaje('{0}','{1}');", "Ingreso incorrecto.", "ERROR"),
                                    true
                                );
                    return;
                }
            }
            else
            {
                // On postback, the form field named by postEventSourceID is read. Only OK or
                // ERRORFORM redirects to /Login.aspx; a null, empty or other value lets the
                // request continue to the event handlers.
                string control = string.Empty;
                if (Request.Form[postEventSourceID] != null)
                {
                    if (Request.Form[postEventSourceID] != string.Empty)
                    {
                        control = Request.Form[postEventSourceID];
                        if (control == "OK")
                        {
                            Response.Redirect("/Login.aspx");
                        }
                        else if (control == "ERRORFORM")
                        {
                            Response.Redirect("/Login.aspx");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates both password boxes, then calls LoginActualizarPass_Consultar with the
        /// ViewState user id. It emails a notice when the first result row's RESPUESTA is "1". Each
        /// failing check registers its message and returns, so a click ends with a single message.
        /// </summary>
        public void btnActualizar_Click(object sender, EventArgs e)
        {
            try
            {
                // Both boxes are checked for emptiness before they are compared, so two empty
                // boxes are never accepted as matching.
                if (password.Text == "")
                {
                    ScriptManager.RegisterStartupScript(
                    this,
                    this.GetType(),
                    "myFunction",
                    String.Format("ModalMensaje('{0}','{1}');", "Ingrese la contraseña.", "ERROR"),
                    true);
                    return;
                }
                if (passwordConfirm.Text == "")
                {
                    ScriptManager.RegisterStartupScript(
                    this,
                    this.GetType(),
                    "myFunction",
                    String.Format("ModalMensaje('{0}','{1}');", "Ingrese la confirmación de la contraseña.", "ERROR"),
                    true);
                    return;
                }
                // String == is an ordinal, case-sensitive comparison, so "Abc" and "abc" are
                // reported as not matching.
                if (password.Text != passwordConfirm.Text)
                {
                    ScriptManager.RegisterStartupScript(
                    this,
                    this.GetType(),
                    "myFunction",
                    String.Format("ModalMensaje('{0}','{1}');", "La contraseña no coincide con la confirmación de la contraseña.", "ERROR"),
                    true);
                    return;
                }
                LoggedUser oUsuarioModifica = new LoggedUser();
                System.Collections.Generic.List<CALLEMEX.DLL.spLoginActualizarPass_Result> lstUsuarioModifica = new System.Collections.Generic.List<spLoginActualizarPass_Result>();
                try
                { 
                    // Unboxing ViewState["IdUsuario"] throws when the first load stored no id.
                    // That exception, like an empty or null result list at the next check, is
                    // caught by the inner catch and reported as a generic update problem.
                    lstUsuarioModifica = oUsuarioModifica.LoginActualizarPass_Consultar((int)ViewState["IdUsuario"], password.Text);

                    CALLEMEX.DLL.Mail oMail = new CALLEMEX.DLL.Mail();

                    // Only the RESPUESTA value "1" counts as success; any other value shows the
                    // update-failure message and sends no mail.
                    if (lstUsuarioModifica[0].RESPUESTA == "1")
                    {
                        // The password is already changed at this point, so a mail failure only
                        // reports that the notification could not be sent. The OK status is given
                        // only when the mail call returns without error.
                        try
                        {
                            string Asunto = "Actualización de Contraseña - Usuario: " + ViewState["Usuario"];
                            string Mensaje = "Estimado cliente:<br>Se procedió a realizar la modificación de su contraseña exitosamente.<br><br>Si usted no realizó la operación o cree que recibió este mensaje por error, por favor comuníquese de inmediato con nuestro equipo técnico.<br><br><br><b>www.selraLor.example</b>";
                            // The recipient is the Email kept in ViewState on first load, not a
                            // value from the update result.
                            oMail.Enviar((string)ViewState["Email"], Asunto, Mensaje);

                            ScriptManager.RegisterStartupScript(
                                    this,
                                    this.GetType(),
                                    "myFunction",
                                    String.Format("ModalMensaje('{0}','{1}');", "Se ha realizado la actualización exitosamente.", "OK"),
                                    true);
                        }
                        catch (System.Exception ex)
                        {
                            ScriptManager.RegisterStartupScript(
                                        this,
                                        this.GetType(),
                                        "myFunction",
                                        String.Format("ModalMensaje('{0}','{1}');", "Ha existido un problema al enviar correo de notificación.", "ERROR"),
                                        true
                                    );
                        }
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(
                            this,
                            this.GetType(),
                            "myFunction",
                            String.Format("ModalMensaje('{0}','{1}');", "Existió un problema al actualizar el registro de la contraseña", "ERROR"),
                            true
                        );
                    }
                }
                catch (System.Exception ex)
                {
                    ScriptManager.RegisterStartupScript(
                        this,
                        this.GetType(),
                        "myFunction",
                        String.Format("ModalMensaje('{0}','{1}');", "Existió un problema al actualizar el registro", "ERROR"),
                        true
                    );
                }                
            }
            catch (Exception ex)
            {
                // Only this catch shows an exception's own text. It goes through
                // HttpUtility.JavaScriptStringEncode so quotes and line breaks cannot break the
                // single-quoted script argument; every other message is a fixed string.
                ScriptManager.RegisterStartupScript(
                this,
                this.GetType(),
                "myFunction",
                String.Format("ModalMensaje('{0}','{1}');", HttpUtility.JavaScriptStringEncode(ex.Message), "ERROR"),
                true
            );
            }
        }
    }
}
