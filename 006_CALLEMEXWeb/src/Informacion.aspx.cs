/*
 * Shows the signed-in user's profile in read-only text boxes and sends a visitor without a valid
 * session to Login.aspx. On first load the page locks every box, then copies each field from the
 * LoggedUser object that Login stores in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.Web.Funciones;

namespace CALLEMEX.Web
{
    public partial class Informacion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session check runs before anything else, so the Session cast below is reached
            // only after ValidaSesion has passed.
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("Login.aspx");
                return;
            }
            // Fields are filled only on the first request; a postback leaves them as they are.
            if (!Page.IsPostBack)
            {
                FnInhabilitaCampos();
                CALLEMEX.DLL.LoggedUser loggedUser = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
                txtNombres.Text = loggedUser.Nombres;
                txtApellidos.Text = loggedUser.Apellidos;
                txtUsuario.Text = loggedUser.Usuario;
                txtCedula.Text = loggedUser.Cedula;
                txtPerfil.Text = loggedUser.Perfil;
                txtCorreo.Text = loggedUser.Email;
                txtCelular.Text = loggedUser.Celular;
                txtCompania.Text = loggedUser.Compania;

            }
        }

        /// <summary>
        /// Adds the HTML readonly attribute to all nine text boxes, including the phone box that
        /// Page_Load never fills. It always returns true, and the caller ignores the result.
        /// </summary>
        private bool FnInhabilitaCampos()
        {

            txtNombres.Attributes.Add("readonly", "readonly");
            txtApellidos.Attributes.Add("readonly", "readonly");
            txtUsuario.Attributes.Add("readonly", "readonly");
            txtCedula.Attributes.Add("readonly", "readonly");
            txtPerfil.Attributes.Add("readonly", "readonly");
            txtCorreo.Attributes.Add("readonly", "readonly");
            txtCelular.Attributes.Add("readonly", "readonly");
            txtTelefono.Attributes.Add("readonly", "readonly");
            txtCompania.Attributes.Add("readonly", "readonly");
            return true;
        }

    }
}
