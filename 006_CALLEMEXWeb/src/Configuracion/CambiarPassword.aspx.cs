/*
 * Lets a signed-in user with the PWD_MODI role change their own password. Page_Load checks session
 * and role on every request. btnGuardar_Click sends the current and new password to the business
 * layer, together with the session user's company and user ids, and a modal reports the outcome.
 * On success the modal is given the token SaveSubmitOK. When a later postback carries that token
 * in the form field named by postEventSourceID, Page_Load sends the user back to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CALLEMEX.Web.Configuracion
{
    public partial class CambiarPassword : System.Web.UI.Page
    {
        protected Label lblError;
        protected TextBox txtPasswordActual;
        protected RequiredFieldValidator vtxtPasswordActual;
        protected RegularExpressionValidator etxtPasswordActual;
        protected TextBox txtPasswordNueva;
        protected RequiredFieldValidator vtxtPasswordNueva;
        protected RegularExpressionValidator etxtPasswordNueva;
        protected Button btnGuardar;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Validar que exista usuario firmado
            if (!Funciones.Funciones.ValidaSesion())
            {
                // Response.Redirect with a single argument ends the response, so a user without a
                // session never reaches the role check below.
                Response.Redirect("../Login.aspx");
            }

            // Validar que el usuario tenga acceso a este formulario
            if (!Funciones.Funciones.ExisteRol("PWD_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            // Si la página fue recargada 
            if (this.Page.IsPostBack)
            {
                string eventArg = string.Empty;
                // Only a non-empty value in the event-argument form field is examined; any other
                // postback falls through to the control handlers.
                if ((this.Request.Form[postEventSourceID] != null) && (this.Request.Form[postEventSourceID] != string.Empty))
                {
                    eventArg = this.Request.Form[postEventSourceID];
                    if (eventArg == "SaveSubmitOK")
                    {
                        Response.Redirect("../Login.aspx");
                    }
                }
            }
        }
        public void btnGuardar_Click(object sender, EventArgs e)
        {
            CALLEMEX.DLL.LoggedUser Userdata = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion NegocioConf = new CALLEMEX.DLL.Configuracion();
            // The business layer answers with a pipe-separated string: an integer status before
            // the first '|' and a message after it. For example "0|clave incorrecta" takes the
            // error branch and shows the text after the pipe.
            string Resultado = NegocioConf.Usuario_CambiarPassword(Userdata.IdCompania, Userdata.IdUsuario, txtPasswordActual.Text, txtPasswordNueva.Text);
            string[] resultadoSplit = Resultado.Split('|');
 
            // A status above zero counts as success. A non-numeric status makes int.Parse throw.
            if (int.Parse(resultadoSplit[0]) > 0)
            {
                // Passing SaveSubmitOK here is what lets Page_Load redirect to the login page on
                // the next postback.
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") +"','Ha existido un problema al actualizar la clave del usuario."+resultadoSplit[1]+"');", true);                
            }            
        }
    }
}
