/*
 * Edits a profile's name, description and the set of roles granted to it, for a user holding the
 * profile create or modify role. The profile id arrives through session and is moved into view
 * state on first load; a positive id loads the stored profile and checks the roles it already has.
 * The role list shows every role as one checkbox each, in the order returned. On save, the checked
 * roles are turned into an XML string and sent with the profile record, and a modal reports the
 * outcome.
 */
using CALLEMEX.DLL;
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq.Expressions;

namespace CALLEMEX.Web.Administracion
{
    public partial class NPerfiles : System.Web.UI.Page
    {
        protected Label lblError;
        protected TextBox txtNombre;
        protected RequiredFieldValidator vtxtnombre;
        protected RegularExpressionValidator etxtNombre;
        protected TextBox txtDescripcion;
        protected RequiredFieldValidator vtxtDescripcion;
        protected RegularExpressionValidator etxtDescripcion;
        /// <summary>
        /// Holds one item per role; each item's value is the role id and its text joins the role
        /// name and option.
        /// </summary>
        protected CheckBoxList chkRoles;
        protected Button btnGuardar;
        protected Button btnRegresar;

        protected void Page_Load(object sender, EventArgs e)
        {
            //Valido si existe la sesión del usuario
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }

            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("PRF_CREA") &&
                !CALLEMEX.Web.Funciones.Funciones.ExisteRol("PRF_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            if (!Page.IsPostBack)
            {
                // Both lists start empty, so for a new profile rolesMadre stays empty and no role
                // is checked.
                List<spUsuarios_ConsultarRoles_Result> roles = new List<spUsuarios_ConsultarRoles_Result>();
                List<spUsuarios_ConsultarRoles_Result> rolesMadre = new List<spUsuarios_ConsultarRoles_Result>();

                //Valido que la página reciba el parámetro, sino lo recibe muestro un error
                if (Session["NPerfil_id"] != null)
                {
                    // View state keeps the id through the save postback after the session entry is
                    // removed.
                    ViewState["NPerfil_id"] = Session["NPerfil_id"];
                    //Bajo a null la variable de sesión para que se limpie
                    Session.Remove("NPerfil_id");

                    Seguridad security = new Seguridad();
                    LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];

                    // Passing 0 for both arguments returns the full role list that builds the
                    // checkboxes; the profile's own roles are fetched separately below.
                    roles = security.Usuarios_ConsultarRoles(0,0);

                    if ((int)ViewState["NPerfil_id"] > 0)
                    {
                        //Selecciona los datos a modificar
                        DLL.Administracion admin = new DLL.Administracion();
                        spPerfiles_Consultar_Result item = new spPerfiles_Consultar_Result();
                        item = admin.Perfiles_Consultar((int)ViewState["NPerfil_id"], true).FirstOrDefault();

                        
                        //Asigno los datos a los TextBox y/o demás campos
                        txtNombre.Text = item.Nombre;
                        txtDescripcion.Text = item.Descripcion;

                        // The same query with the profile id returns the roles already granted,
                        // which are used only to mark checkboxes.
                        rolesMadre = security.Usuarios_ConsultarRoles(0, Convert.ToInt32(ViewState["NPerfil_id"]));

                    }

                    // Clearing first keeps each checkbox index equal to its index in roles, which
                    // the selection below relies on.
                    chkRoles.Items.Clear();
                    for (int i = 0; i <= roles.Count - 1; i++)
                    {
                        chkRoles.Items.Add(new ListItem(roles[i].Nombre + " - " + roles[i].Opcion, roles[i].IdRol.ToString()));

                        // Exists runs immediately inside the loop, so the lambda sees the current
                        // i; for example, if roles holds ids 1, 2 and 5 and the profile has 5,
                        // only the third box is checked.
                        if ((int)ViewState["NPerfil_id"] > 0)
                        //Selecciono los roles que tiene el perfil
                            chkRoles.Items[i].Selected = rolesMadre.Exists(j => j.IdRol == roles[i].IdRol);
                    }

                    
                }
                else
                {
                    //Muestro un error ya que no se recibe el parámetro
                    lblError.Visible = true;
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    btnGuardar.Visible = false;
                }
            }
            else //Validaciones al postback (es regresado de una ventana modal)
            {
                string EventSourceID = string.Empty;

                //Obtengo el ID del control padre que disparó el evento htmlFormPage.Submit()
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != string.Empty)
                {
                    EventSourceID = Request.Form[postEventSourceID];

                    //Valido en que item hizo clic en la ventana modal y redirecciono a la página que corresponde
                    if (EventSourceID == "SaveSubmitOK")
                    {
                        Response.Redirect("/Administracion/Perfiles.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Sends the profile fields together with the XML of checked roles to Perfiles_Registrar;
        /// the boolean result picks the modal script.
        /// </summary>
        public void btnGuardar_Click(object sender, EventArgs e)
        {
            tblPerfil item = new tblPerfil();
            // The id from the first load ties the save to the profile the page was opened with; 0
            // or less is the new-profile case.
            item.IdPerfil = (int)ViewState["NPerfil_id"];
            item.Nombre = txtNombre.Text;
            item.Descripcion = txtDescripcion.Text;
            item.Activo = true;

            DLL.Administracion admin = new DLL.Administracion();

            if (admin.Perfiles_Registrar(item, GenerarRoles()))
            {
                // Success calls ModalMensajeOKSubmit with no arguments, while the failure path
                // passes OK as the second argument to ModalMensaje.
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensajeOKSubmit();", true);
            }
            else
            {
                // The failure text is fixed here rather than looked up by key.
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('" +
                    "Ha existido un problema al guardar el registro. Revise los campos nuevamente." + "','" +
                    "OK" + "');", true);
            }
        }


        /// <summary>
        /// Builds a ROL element with one R child per checked box, holding the role id in its Id
        /// attribute; with ids 3 and 7 checked, the result has two R children in checkbox order,
        /// and with none checked it is an empty ROL element.
        /// </summary>
        private string GenerarRoles()
        {
            //Creación document xml 
            XElement nodoRest = null;
            XElement nodoRut = null;

            //Asignamos los valores 
            nodoRest = new XElement("ROL");
            for (int k = 0; k <= chkRoles.Items.Count - 1; k++)
            {
                if (chkRoles.Items[k].Selected)
                {
                    nodoRut= new XElement("R");
                    nodoRut.Add(new XAttribute("Id", chkRoles.Items[k].Value));
                    nodoRest.Add(nodoRut);
                }
            }

            // XElement.ToString returns indented XML text for the element alone, without an XML
            // declaration.
            return nodoRest.ToString();
        }


        /// <summary>
        /// Returns to the profile list without saving.
        /// </summary>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Administracion/Perfiles.aspx");
        }


    }
}
