/*
 * Creates or edits one user record. On first load, Page_Load moves the user id from session into
 * ViewState, fills the profile and company lists and, when the id is above zero, loads that user
 * into the form; an id of zero means a new user. btnGuardar_Click later reads the id and the
 * loaded profile back from ViewState, checks the mail and password, saves any uploaded image,
 * calls Usuarios_Registrar and may mail the password. Success dialogs get the value SaveSubmitOK,
 * and a postback carrying that value is redirected to the user list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;
using System.Text.RegularExpressions;

namespace CALLEMEX.Web.Administracion
{
    public class NUsuarios : System.Web.UI.Page
    {
        /// <summary>
        /// Server controls that Web Forms binds by ID from the page markup.
        /// </summary>
        protected Label lblError;
        protected TextBox txtCedula;
        protected RequiredFieldValidator vtxtCedula;
        protected RegularExpressionValidator etxtCedula;
        protected TextBox txtNombres;
        protected RequiredFieldValidator vtxtNombre;
        protected RegularExpressionValidator etxtNombre;
        protected TextBox txtApellidos;
        protected RequiredFieldValidator vtxtApellidos;
        protected RegularExpressionValidator etxtApellidos;
        protected TextBox txtCorreo;
        protected RequiredFieldValidator vtxtCorreo;
        protected RegularExpressionValidator etxtCorreo;
        protected TextBox txtCelular;
        protected RegularExpressionValidator etxtCelular;
        protected RequiredFieldValidator vtxtCelular;
        protected FileUpload flSubirArchivo;
        protected TextBox txtUser;
        protected RequiredFieldValidator vtxtUser;
        protected RegularExpressionValidator etxtUser;
        protected TextBox txtPassword;
        /// <summary>
        /// On an existing user, a new password is read and sent only when this is checked; for a
        /// new user a password is always required.
        /// </summary>
        protected CheckBox chkPassword;
        protected CheckBox chkGeneraPass;
        protected Label lblAutoPass;
        protected CheckBox chkCambioPass;
        /// <summary>
        /// Asks for the password to be mailed; see the mail condition in btnGuardar_Click for the
        /// cases where it applies.
        /// </summary>
        protected CheckBox chkEnviarPass;
        protected DropDownList cboPerfil;
        protected RequiredFieldValidator vcboPerfil;
        protected DropDownList cboCompania;
        protected Button btnGuardar;
        protected Button btnRegresar;

        /// <summary>
        /// The session and role checks run on every request, first load or postback.
        /// Response.Redirect ends the request, so the code after a failed check does not run.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Funciones.Funciones.ValidaSesion()) { Response.Redirect("../Login.aspx"); }
            if (!(Funciones.Funciones.ExisteRol("USU_CREA") || Funciones.Funciones.ExisteRol("USU_MODI"))) { Response.Redirect("../ErrorPermisos.aspx"); }
            if (!Page.IsPostBack)
            {
                #region Recepcion de Parametros
                // The caller hands over the user id through session. The id is moved into
                // ViewState and removed from session, so only this first load uses it and later
                // postbacks keep it.
                if (Session["NUsuario_id"] != null)
                {
                    ViewState["NUsuario_id"] = Session["NUsuario_id"];
                    Session.Remove("NUsuario_id");
                    LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
                    // Holds the logged user's profile until an existing user is loaded. Its only
                    // later use, the profile-change flag, checks only users with an id above zero.
                    ViewState["NPerfil_id"] = SesionApp.IdPerfil;
                    // The lists are filled before SelectedValue is set below, so the loaded
                    // profile and company ids can be selected.
                    CargarComboPerfiles();
                    CargarComboCompanias();
                    if ((int)ViewState["NUsuario_id"] > 0)
                    {
                        CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
                        spUsuarios_Consultar_Result obEnt = new spUsuarios_Consultar_Result();
                        obEnt = admin.Usuarios_Consultar((int)ViewState["NUsuario_id"], 0, 0).FirstOrDefault();

                        txtCedula.Text = obEnt.Cedula;
                        txtNombres.Text = obEnt.Nombres;
                        txtApellidos.Text = obEnt.Apellidos;
                        txtCorreo.Text = obEnt.Email;
                        txtCelular.Text = obEnt.Celular;
                        txtUser.Text = obEnt.Usuario;
                        cboPerfil.SelectedValue = obEnt.IdPerfil.ToString();
                        // Keeps the profile the user had when loaded, so btnGuardar_Click can tell
                        // whether it was changed.
                        ViewState["NPerfil_id"] = obEnt.IdPerfil;
                        cboCompania.SelectedValue = obEnt.IdCompania.ToString();
                    }
                }
                else
                {
                    //No se recibieron parametros 
                    lblError.Visible = true;
                    // Without a parameter there is no id in ViewState, so the save button is
                    // hidden; btnGuardar_Click casts that ViewState entry.
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    btnGuardar.Visible = false;
                }
                #endregion
            }
            else
            {
                string eventArgument = String.Empty;
                // Reads the posted form field named by postEventSourceID. It is compared with the
                // value that the success dialogs in btnGuardar_Click are given.
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != String.Empty)
                {
                    eventArgument = Request.Form[postEventSourceID];
                    if (eventArgument == "SaveSubmitOK")
                    {
                        Response.Redirect("/Administracion/Usuarios.aspx");
                    }
                }
            }

        }

        #region Botones
        /// <summary>
        /// Builds a tblUsuario from the form and checks each input in turn. Each failed check shows
        /// a dialog and returns before anything is saved.
        /// </summary>
        public void btnGuardar_Click(object sender, EventArgs e)
        {
            

            string str_Password = null;
            int int_BanPerfil = 0;

            tblUsuario obEnt = new tblUsuario();
            // Relies on Page_Load having stored the id on first load; 0 means insert and a
            // positive value means update.
            obEnt.IdUsuario = (int)ViewState["NUsuario_id"];
            obEnt.Cedula = txtCedula.Text;
            obEnt.Nombres = txtNombres.Text;
            obEnt.Apellidos = txtApellidos.Text;

            if (!ValidarCorreo(txtCorreo.Text))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensaje('El correo que ingreso no es válido. Por favor ingrese uno válido','OK');", true);
                return;
            }
            else
            {
                obEnt.Email = txtCorreo.Text;
            }

            obEnt.Celular = txtCelular.Text;
            obEnt.Usuario = txtUser.Text;

            // && binds tighter than ||, so a password is required for a new user, and for an
            // existing user only when chkPassword is checked.
            if (obEnt.IdUsuario == 0 && txtPassword.Text == "" || obEnt.IdUsuario > 0 && chkPassword.Checked && txtPassword.Text == "")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensaje('Por favor ingrese la clave.','OK');", true);
                return;
            }

            obEnt.IdPerfil = int.Parse(cboPerfil.SelectedValue);
            obEnt.IdCompania = int.Parse(cboCompania.SelectedValue);
            obEnt.ChkCambioPass = Convert.ToInt32(chkCambioPass.Checked);

            // A null password is passed for existing users who are not changing it.
            if (chkPassword.Checked || obEnt.IdUsuario == 0)
            {
                str_Password = txtPassword.Text;
            }
            else
            {
                str_Password = null;
            }

            obEnt.Activo = true;

            // The flag is 1 only when an existing user gets a profile other than the one loaded.
            // Example: loaded with profile 3 and saved with 5 gives 1; a new user always gives 0.
            if ((int)ViewState["NUsuario_id"] > 0 && (int)ViewState["NPerfil_id"] != int.Parse(cboPerfil.SelectedValue))
            {
                int_BanPerfil = 1;
            }
            else
            {
                int_BanPerfil = 0;
            }

            #region "Imagen"
            try
            {
                if (flSubirArchivo.HasFile == true)
                {

                    string ext = System.IO.Path.GetExtension(flSubirArchivo.FileName);

                    // The extension is lower-cased, so .PNG or .Jpg pass the check as well.
                    if (ext.ToLower() == ".png" || ext.ToLower() == ".jpg" || ext.ToLower() == ".jpeg")
                    {

                        // 5242880 bytes is 5 × 1024 × 1024.
                        if (flSubirArchivo.PostedFile.ContentLength > 5242880) //5 Mb
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','El tamaño de la Imagen es mayor a lo Permitido.');", true);
                            return;
                        }

                        //Ruta original
                        string files = System.IO.Path.GetFileNameWithoutExtension(flSubirArchivo.FileName) + "_" + DateTime.Now.ToString() + System.IO.Path.GetExtension(flSubirArchivo.FileName);

                        // Spaces, colons and slashes that the time text can contain are removed or
                        // replaced, so the name stays usable in a path and a URL.
                        files = files.Replace(" ", "_");
                        files = files.Replace(":", "");
                        files = files.Replace("/", "_");

                        // The same name gives the physical path for SaveAs and the app-relative
                        // URL stored on the record.
                        string pathToFile = Server.MapPath("/Images/Usuarios/" + files);
                        string urlImage = "~/Images/Usuarios/" + files;
                        flSubirArchivo.SaveAs(pathToFile);

                        obEnt.UrlImagen = urlImage;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','El formato de la Imagen no es el Correcto.');", true);
                        return;
                    }
                }
                else
                {
                    // With no upload an empty URL is sent with the record.
                    obEnt.UrlImagen = "";
                }
            }
            catch (Exception ex) { throw new Exception("Ha ocurrido un error Formato no valido del Archivo...", ex.InnerException); }
            #endregion


            CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
            string str_ResulTransaccion = admin.Usuarios_Registrar(obEnt, str_Password, int_BanPerfil);
            // The result text is split on '|'. A positive first part means success; otherwise the
            // second part is added to the error dialog.
            string[] SplitResult = str_ResulTransaccion.Split('|');
            if (int.Parse(SplitResult[0]) > 0)
            {

                // Mail goes out for a new user when sending is checked. For an existing user,
                // sending, forced change and a non-empty password box are all needed.
                if ((chkEnviarPass.Checked && chkCambioPass.Checked && txtPassword.Text != "" && (int)ViewState["NUsuario_id"] > 0) || ((int)ViewState["NUsuario_id"] == 0 && chkEnviarPass.Checked))
                {
                    Mail mail = new Mail();
                    try
                    {
                        string MessageBodyTemplateToApply = "";
                        MessageBodyTemplateToApply = "Estimado/a :" + txtNombres.Text.ToString() + " " + txtApellidos.Text.ToString() + "<br>"
                            + "Se le ha asignado una contraseña temporal para el acceso al sistema.<br>"
                            + "<b>Usuario:</b> " + txtUser.Text.ToString() + "<br>"
                            + "<b>Contraseña:</b><font size='4'>" + txtPassword.Text.ToString() + "</font><br><br><br>"
                            + "<b>Url del Sistema:</b><a href='" + Request.Url.GetLeftPart(UriPartial.Authority) + "/Login.aspx?ID=" + txtUser.Text.ToString() + "'>eFes-Cambio de Contraseña</a><br><br>"
                            + " * Este correo fue generado automaticamente. Por favor no responder al mismo.<br>"
                            + "OBMETEC.";
                        mail.Enviar(txtCorreo.Text.ToString(), "Notificación de nueva contraseña", MessageBodyTemplateToApply);

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                    }
                    catch (Exception) { ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + Funciones.Funciones.FnModalMensaje_Textos("2_5") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("4_6") + "');", true); }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                }
            }
            else { ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha existido un problema al guardar el registro." + SplitResult[1] + "');", true); }


        }
        #endregion

        #region Consultas

        /// <summary>
        /// The placeholder is added when the full list has zero or several profiles, so a single
        /// profile is shown without it. For a company-administrator session, only the
        /// company-administrator and consultation profiles are added. The placeholder choice still
        /// uses the unfiltered count.
        /// </summary>
        private bool CargarComboPerfiles()
        {
            LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion config = new CALLEMEX.DLL.Configuracion();
            List<spPerfiles_Consultar_Result> Lst = new List<spPerfiles_Consultar_Result>();
            Lst = config.Perfiles_Consultar(0, true);
            if (Lst.Count == 0 || Lst.Count > 1)
            {
                cboPerfil.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            if (SesionApp.Perfil == "ADMINISTRADOR COMPANIA")
            {
                for (int i = 0; i < Lst.Count; i++)
                {
                    if (Lst[i].Nombre == "ADMINISTRADOR COMPANIA" || Lst[i].Nombre == "CONSULTAS")
                    {
                        cboPerfil.Items.Add(new ListItem(Lst[i].Nombre, Lst[i].IdPerfil.ToString()));
                    }
                }
            }
            else
            {

                for (int i = 0; i < Lst.Count; i++)
                {
                    cboPerfil.Items.Add(new ListItem(Lst[i].Nombre, Lst[i].IdPerfil.ToString()));
                }
            }
            return true;
        }

        private bool CargarComboCompanias()
        {
            LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion config = new CALLEMEX.DLL.Configuracion();
            List<spCompanias_Consultar_Result> Lst = new List<spCompanias_Consultar_Result>();
            // Only companies returned for the logged user's own company id are listed. The
            // placeholder follows the same zero-or-many rule as the profile list.
            Lst = config.Companias_Consultar(SesionApp.IdCompania, true);
            if (Lst.Count == 0 || Lst.Count > 1)
            {
                cboCompania.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < Lst.Count; i++)
            {
                cboCompania.Items.Add(new ListItem(Lst[i].Nombre, Lst[i].IdCompania.ToString()));
            }
            return true;
        }

        #endregion

        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Administracion/Usuarios.aspx");
        }

        private bool ValidarCorreo(string email)
        {
            string expresion;
            expresion = "\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*";
            if (Regex.IsMatch(email, expresion))
            {
                // IsMatch alone would accept any text that merely contains an address. Removing
                // every match and checking that nothing remains rejects the extra text around it.
                if (Regex.Replace(email, expresion, String.Empty).Length == 0)
                {
                    return true;
                }
                else { return false; }
            }
            else
            {
                return false;
            }
        }

    }
}
