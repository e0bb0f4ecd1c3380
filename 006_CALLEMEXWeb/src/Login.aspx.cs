/*
 * Handles sign-in and password recovery. Page_Load picks a logo from the request host and sends a
 * user who already has a session to the main page. The login button checks the credentials through
 * LoggedUser and puts the user, roles and parameter list in session. It then routes to the main
 * page or to ActPassword.aspx, or shows a maintenance message, depending on the pending-change
 * flag, the parameter with id 1 and the profile. The recovery link saves a generated token for the
 * user and emails a link to ActPassword.aspx that carries it. Messages reach the user through the
 * client-side ModalMensaje script.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace CALLEMEX.Web
{
	public partial class Login : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
        {
			// The logo depends only on the host name of the request, and any host not listed falls
			// back to the default image.
			string host = Request.Url.Host;
			if (host == "cliente1.portal.example")
			{
				imgLogo.Src = "Images/logocasaaldebex.png";
			}
			else if (host == "cliente2.portal.example")
			{
				imgLogo.Src = "Images/melrodex.png";
			}
			else
			{
				imgLogo.Src = "Images/logo.png";
			}

			//se verifica si el usuario esta logeado
			if (Session["LoggedUser"] != null)
            {
                // Because no false argument is passed, this overload ends the response here, so a
                // user who is already signed in never sees the form.
                Response.Redirect("/Main.aspx");
            }
        }

        /// <summary>
        /// Evento clic del botón Login
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnLogin_Click(Object sender, EventArgs e)
        {
            try
            {
                // Only an empty password is caught here, and the user name is passed to Login as
                // typed.
                if (password.Text == "")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('Ingrese la contraseña.','OK');", true);
                    return;
                }
                CALLEMEX.DLL.LoggedUser oLoggedUser = new CALLEMEX.DLL.LoggedUser();
                // Login returns the literal "OK" on success. Any other string is treated as error
                // text and is shown in the modal unchanged.
                string valor = oLoggedUser.Login(username.Text, password.Text);
                if (valor == "OK")
                {
                    // The three keys are cleared first, so nothing from an earlier sign-in stays
                    // behind if a later step throws.
                    Session["LoggedUser"] = null;
                    Session["Roles"] = null;
                    Session["Parametros"] = null;
                    Session["LoggedUser"] = oLoggedUser;

                    //crear la variable de session para validar cierre por desuso
                    string strNameLogin = "LoggedUserVal" + oLoggedUser.Usuario;
                    // The key joins a fixed prefix with the user name, so user u01 gives the key
                    // LoggedUserValu01 holding "u01".
                    Session[strNameLogin] = oLoggedUser.Usuario;

                    //consultar roles del usuario
                    CALLEMEX.DLL.Seguridad oSeguridad = new CALLEMEX.DLL.Seguridad();
                    List<CALLEMEX.DLL.spUsuarios_ConsultarRoles_Result> LstRoles = new List<CALLEMEX.DLL.spUsuarios_ConsultarRoles_Result>();
                    List<CALLEMEX.DLL.spParametros_Consultar_Result> LstParametros = new List<CALLEMEX.DLL.spParametros_Consultar_Result>();
                    LstRoles = oSeguridad.Usuarios_ConsultarRoles(oLoggedUser.IdUsuario, 0);
                    //consultar paramateros
                    CALLEMEX.DLL.Configuracion oConfiguracion = new CALLEMEX.DLL.Configuracion();
                    LstParametros = oConfiguracion.Parametros_Consultar(0, 0);

                    // A nonzero ChkCambioPass skips the maintenance check and sends the user to
                    // ActPassword.aspx with roles and parameters already in session.
                    if (oLoggedUser.ChkCambioPass == 0)
                    {
                        CALLEMEX.DLL.spParametros_Consultar_Result cat_mantenimiento = new CALLEMEX.DLL.spParametros_Consultar_Result();
                        // Parameter 1 gates access. If Valor1 is "1", everyone gets in; for any
                        // other value only profile 1 gets in. If the parameter is missing, nothing
                        // happens: there is no redirect and no message, yet LoggedUser stays in
                        // session.
                        cat_mantenimiento = LstParametros.Where(a => a.IdParametro == 1).ToList().FirstOrDefault();
                        if (cat_mantenimiento != null)
                        {
                            if (cat_mantenimiento.Valor1 == "1" || oLoggedUser.IdPerfil == 1)
                            {
                                Session["Roles"] = LstRoles;
                                Session["Parametros"] = LstParametros;
                                Session["LoginOK"] = "1";

                                // Passing false to Redirect lets the request finish instead of
                                // aborting the thread, so the surrounding catch never sees an
                                // abort.
                                if (oLoggedUser.IdPerfil == 1)
                                    Response.Redirect("/Main.aspx", false);
                                else
                                    Response.Redirect("/Main.aspx", false);
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('"
                                    + "El sistema actualmente se encuentra en mantenimiento. Por favor vuelva a intentar en unos minutos." + "','OK');", true);
                            }
                        }
                    }
                    else
                    {
                        Session["Roles"] = LstRoles;
                        Session["Parametros"] = LstParametros;
                        Session["LoginOK"] = "1";
                        Response.Redirect("/ActPassword.aspx", false);
                    }

                }
                else
                {
                    // On a failed login all three session keys are emptied, even if an earlier
                    // user had signed in.
                    Session["LoggedUser"] = null;
                    Session["Roles"] = null;
                    Session["Parametros"] = null;
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('" + valor + "','OK');", true);
                    return;
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown in the modal as is.
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('" + ex.Message + "','OK');", true);
            }
        }

        public void Hlclave_Click(Object sender, EventArgs e)
        {
            try
            {
                // Recovery needs only the user name, and the password box is ignored.
                if (username.Text == "")
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('Ingrese el usuario.','OK');", true);
                    return;
                }
                CALLEMEX.DLL.LoggedUser usuario = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
                CALLEMEX.DLL.LoggedUser oLoggedUser = new CALLEMEX.DLL.LoggedUser();
                CALLEMEX.DLL.spLoginRecuperarPass_Result resultado = new CALLEMEX.DLL.spLoginRecuperarPass_Result();
                // Only the first row of the lookup is used. A null IdUsuario fails the > 0 test
                // and takes the else branch, which shows that row's Respuesta.
                resultado = oLoggedUser.LoginRecuperarPass_Consultar(username.Text)[0];
                Nullable<Int32> idusuario = resultado.IdUsuario;
                if (idusuario > 0)
                {
                    CALLEMEX.DLL.Mail oMail = new CALLEMEX.DLL.Mail();

                    try
                    {
                        string passwordNuevo = "";
                        string url = "";

                        // GeneraPassword(45) produces the token that is saved for the user and
                        // embedded in the link. It is not a new password.
                        passwordNuevo = CALLEMEX.Web.Funciones.Funciones.GeneraPassword(45);

                        CALLEMEX.DLL.spLoginActualizarTokenPass_Result resultado1 = new CALLEMEX.DLL.spLoginActualizarTokenPass_Result();
                        // The token is stored for the user before the email is built, so the link
                        // refers to a token that already exists when the mail is sent.
                        resultado1 = oLoggedUser.LoginActualizarTokenPass_Consultar(Convert.ToInt32(idusuario.ToString()), passwordNuevo)[0];
                        // GetLeftPart(UriPartial.Authority) keeps the scheme, host and port of the
                        // current request, so the link points back to the same site.
                        url = Request.Url.GetLeftPart(UriPartial.Authority) + "/ActPassword.aspx?Token=" + passwordNuevo;
                        string subject = "Recuperacion de Contraseña - Usuario:" + username.Text;
                        string mensaje = "";
                        mensaje = mensaje + "Estimado cliente:<br>" +
                                            "Actualmente recibimos una solicitud de recuperación de contraseña, por lo cual requerimos que realice los siguientes pasos:<br>" +
                                            "<b>1.</b> Ingrese al siguiente link: <a href='" + url + "'>" + url + "</a><br>" +
                                            "<b>2.</b> Ingrese la nueva contraseña<br>" +
                                            "<b>3.</b> Confirme la nueva contraseña<br>" +
                                            "<b>4.</b> Haga click en el botón 'Actualizar'<br>" +
                                            "<br><br>Si no solicitaste el restablecimiento de tu contraseña o crees que recibiste este mensaje por Error," +
                                            "comunícate de inmediato con nuestro equipo técnico." +
                                            "<br><br>Por favor no responder este correo.<br>" +
                                            "<b>DRABEVO</b>";
                        // The mail goes to the address returned by the recovery lookup, not to
                        // anything the user typed.
                        oMail.Enviar(resultado.Email, subject, mensaje);

                        ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('"
                                        + "Se ha enviado el correo con su nueva contraseña." + "','OK');", true);
                    }
                    catch (Exception)
                    {
                        // A failure while saving the token or sending the mail shows this fixed
                        // text instead of the exception message.
                        ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('"
                                         + "Ha existido un problema al enviar correo de notificación." + "','OK');", true);
                        return;
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('" + resultado.Respuesta + "','OK');", true);
                }
            }
            catch (Exception ex)
            {
                // Errors from the lookup itself, such as an empty result list, end up here as
                // their exception message.
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('" + ex.Message + "','OK');", true);
            }

        }
	}
}
