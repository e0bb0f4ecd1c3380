/*
 * Lets a signed-in user with the client create or modify role fill in and save one client record
 * for the user's own company. Another page hands the target id over in session. On the first
 * request the id is moved into view state, and it decides between a blank form (id 0 or less) and
 * a form loaded from the stored client. Saving builds a tblCliente from the form and that same id,
 * and a modal message shows the result. When a postback arrives carrying SaveSubmitOK, Page_Load
 * sends the user to the client list.
 */
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Administracion
{
    public partial class NCliente : System.Web.UI.Page
    {
        /// <summary>
        /// Each input is paired with a RequiredFieldValidator (v prefix), a
        /// RegularExpressionValidator (e prefix) or both; txtCorreo has only the expression check,
        /// so the email may be left empty.
        /// </summary>
        protected Label lblError;
        protected DropDownList cboTipoDocumento;
        protected RequiredFieldValidator vcboTipoDocumento;
        protected TextBox txtDocumento;
        protected RequiredFieldValidator vtxtDocumento;
        protected RegularExpressionValidator etxtDocumento;
        protected TextBox txtNombres;
        protected RequiredFieldValidator vtxtNombres;
        protected RegularExpressionValidator etxtNombres;
        protected TextBox txtDireccion;
        protected RequiredFieldValidator vtxtDireccion;
        protected RegularExpressionValidator etxtDireccion;
        protected TextBox txtTelefono;
        protected RequiredFieldValidator vtxtTelefono;
        protected RegularExpressionValidator etxtTelefono;
        protected TextBox txtCorreo;
        protected RegularExpressionValidator etxtCorreo;
        protected Button btnGuardar;
        protected Button btnRegresar;

        /// <summary>
        /// Runs on every request: the session and permission checks come first, then either the
        /// first-load setup or the handling of a postback coming back from the modal.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Valido si existe la sesión del usuario
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                // Response.Redirect with only a URL ends the current response, so nothing below
                // runs for a user without a session.
                Response.Redirect("../Login.aspx");
            }

            // Either the create role or the modify role is enough to open the page.
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("CLT_CREA") &&
                !CALLEMEX.Web.Funciones.Funciones.ExisteRol("CLT_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            if (!Page.IsPostBack)
            {
                //Valido que la página reciba el parámetro, sino lo recibe muestro un error
                if (Session["NCliente_id"] != null)
                {
                    // Keeping the id in view state lets it survive postbacks such as the save
                    // click after the session copy is gone; a fresh request with no session id
                    // falls into the ERROR 001 branch.
                    ViewState["NCliente_id"] = Session["NCliente_id"];
                    //Bajo a null la variable de sesión para que se limpie
                    Session.Remove("NCliente_id");

                    LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];

                    // The combo must be filled before the stored record is read, so that its
                    // IdTipoDocumento can be selected among the loaded items.
                    CargarComboTipoDocumento();

                    // A positive id means an existing client to edit; 0 or a negative value leaves
                    // the form empty for a new client.
                    if ((int)ViewState["NCliente_id"] > 0)
                    {
                        //Selecciona los datos a modificar
                        DLL.Administracion admin = new DLL.Administracion();
                        spCliente_Consultar_Result item = new spCliente_Consultar_Result();
                        // The lookup is scoped by the logged-in user's company, and only the first
                        // returned row is used.
                        item = admin.Cliente_Consultar((int)ViewState["NCliente_id"], ObjetoUsuario.IdCompania).FirstOrDefault();

                        //Asigno los datos a los TextBox y/o demás campos
                        cboTipoDocumento.SelectedValue = item.IdTipoDocumento.ToString();
                        txtCorreo.Text = item.Email;
                        txtDireccion.Text = item.Direccion;
                        txtDocumento.Text = item.Documento;
                        txtNombres.Text = item.RazonSocial;
                        txtTelefono.Text = item.Telefono;
                       
                    }
                }
                else
                {
                    //Muestro un error ya que no se recibe el parámetro
                    lblError.Visible = true;
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    // Hiding the save button keeps a form with no id in view state from being
                    // submitted, since btnGuardar_Click reads that id.
                    btnGuardar.Visible = false;
                }
            }
            else //Validaciones al postback (es regresado de una ventana modal)
            {
                string EventSourceID = string.Empty;

                //Obtengo el ID del control padre que disparó el evento htmlFormPage.Submit()
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != string.Empty)
                {
                    // Only the value SaveSubmitOK, the same text passed to FnModalMensaje after a
                    // successful save, triggers the redirect; any other value keeps the user on
                    // the form.
                    EventSourceID = Request.Form[postEventSourceID];

                    //Valido en que item hizo clic en la ventana modal y redirecciono a la página que corresponde
                    if (EventSourceID == "SaveSubmitOK")
                    {
                        Response.Redirect("/Administracion/Cliente.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Copies the form into a tblCliente and passes it to Cliente_Registrar; the boolean result
        /// chooses which modal script is registered to run when the page returns to the browser.
        /// </summary>
        public void btnGuardar_Click(object sender, EventArgs e)
        {
            LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];

            tblCliente item = new tblCliente();
            // The id kept from the first load is sent unchanged, for example 0 for a new client or
            // the edited client's id, so the saved record carries the id the page was opened with.
            item.IdCliente = (int)ViewState["NCliente_id"];
            item.IdCompania= ObjetoUsuario.IdCompania;
            // The placeholder item has value 0, so a combo left on -Seleccionar- parses to 0
            // rather than failing.
            item.IdTipoDocumento = int.Parse(cboTipoDocumento.SelectedValue);
            item.Direccion = txtDireccion.Text;
            item.Documento = txtDocumento.Text;
            item.Email = txtCorreo.Text;
            item.Telefono = txtTelefono.Text;
            item.RazonSocial = txtNombres.Text;
            // Records saved from this page are always marked active.
            item.Activo = true;

            DLL.Administracion admin = new DLL.Administracion();
            if( admin.Cliente_Registrar(item))
            { 
                // The second argument is SaveSubmitOK, the value the postback branch of Page_Load
                // checks for before redirecting; the other arguments are message texts looked up
                // by key.
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" +
                                                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','" +
                                                    "SaveSubmitOK" + "','" +
                                                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" +
                                                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" +
                                                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            else
            {
                // On failure the second argument is OK instead, so a postback from this message
                // does not leave the form and the entered data remains for correction.
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" +
                CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','" +
                "OK" + "','" +
                CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" +
                CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" +
                CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_3") + "');", true);
            }
        }

        /// <summary>
        /// Called only on the first load, so items are appended without clearing the list first.
        /// </summary>
        private bool CargarComboTipoDocumento()
        {
            //Obtengo el objeto que almacena los datos del usuario logueado
            LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion config = new CALLEMEX.DLL.Configuracion();
            List<DLL.spTipoDocumentoConsultar_Result> Lst_tipodoc = new List<DLL.spTipoDocumentoConsultar_Result>();

            // An argument of 0 is passed to fetch the document types, and the returned list is
            // used as is.
            Lst_tipodoc = config.TipoDocumento_Consultar(0);

            //Agrego el valor por defecto -Seleccionar- cuando la consulta no retorne ningún registro o retorne más de uno
            if (Lst_tipodoc.Count == 0 || Lst_tipodoc.Count > 1)
            {
                // When exactly one type comes back it is the only item, so it is preselected; with
                // 3 types the list gets 4 items, with the placeholder (value 0) first.
                cboTipoDocumento.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < Lst_tipodoc.Count; i++)
            {
                //Asigno los elementos de la consulta a la ComboBox cboTipoDocumento
                cboTipoDocumento.Items.Add(new ListItem(Lst_tipodoc[i].Nombre, Lst_tipodoc[i].IdTipoDocumento.ToString()));
            }
            return true;
        }



        /// <summary>
        /// Leaves without saving; nothing entered on the form is kept.
        /// </summary>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Administracion/Cliente.aspx");
        }
    }
}
