/*
 * Edits or creates a payment-method record that has a code and a description. A list page puts the
 * record id in Session["NFormaPago_id"]. The first GET moves that id into ViewState and, for ids
 * above zero, fills the text boxes from FormaPago_Consultar. btnGuardar_Click reads the same
 * ViewState id, builds a tblFormaPago and passes it to FormaPago_Registrar. On success it opens a
 * modal whose second argument is SaveSubmitOK, and a postback with that event target sends the
 * user back to the list page.
 */
namespace CALLEMEX.Web.Configuracion
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class NFormaPago : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response here, so an unauthenticated request never
            // reaches the loading code below.
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // Either the create role or the modify role is enough to open the page.
                if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("FRMP_CREA") && !CALLEMEX.Web.Funciones.Funciones.ExisteRol("FRMP_MODI"))
                {
                    Response.Redirect("../ErrorPermisos.aspx");
                }
            }

            if (!Page.IsPostBack)
            {
                if (Session["NFormaPago_id"] != null)
                {
                    // Moving the id from Session into ViewState makes it single-use: it survives
                    // this page's postbacks, but a later plain reload finds no Session value and
                    // lands in the error branch.
                    this.ViewState["NFormaPago_id"] = Session["NFormaPago_id"];
                    Session.Remove("NFormaPago_id");
                    //cargamos los datos del registro elegido:
                    CALLEMEX.DLL.LoggedUser _logeadoUsuario = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];

                    // An id of 0 opens an empty form, so nothing is queried.
                    if ((int)ViewState["NFormaPago_id"] > 0)
                    {
                        CALLEMEX.DLL.Configuracion objForma = new CALLEMEX.DLL.Configuracion();
                        CALLEMEX.DLL.spFormaPago_Consultar_Result datos = new CALLEMEX.DLL.spFormaPago_Consultar_Result();
                        datos = objForma.FormaPago_Consultar((int)ViewState["NFormaPago_id"]).FirstOrDefault();
                        txtCodigo.Text = datos.Codigo;
                        txtDescripcion.Text = datos.Descripcion;
                    }
                }
                else
                {
                    // Hiding the save button stops btnGuardar_Click, which casts the ViewState id,
                    // from being reached when no id arrived.
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    btnGuardar.Visible = false;
                }
            }
            else
            {
                String postEventSourceID = String.Empty;
                if (Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"] != String.Empty)
                {
                    postEventSourceID = Request.Form["__EVENTTARGET"];
                    if (postEventSourceID == "SaveSubmitOK")
                    {
                        Response.Redirect("/Configuracion/FormaPago.aspx");
                    }
                }
            }
        }

        public void btnGuardar_Click(Object sender, EventArgs e)
        {

            CALLEMEX.DLL.LoggedUser _logeadoUsuario = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.tblFormaPago oItem = new CALLEMEX.DLL.tblFormaPago();
            // The record is always sent with Activo set to true, whether the id is 0 or an
            // existing one.
            oItem.IdFormaPago = (int)ViewState["NFormaPago_id"];
            oItem.Codigo = txtCodigo.Text;
            oItem.Descripcion = txtDescripcion.Text;
            oItem.Activo = true;
            CALLEMEX.DLL.Configuracion objConfig = new CALLEMEX.DLL.Configuracion();

            if (objConfig.FormaPago_Registrar(oItem))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_3") + "');", true);
            }
        }
        
        public void btnRegresar_Click(Object sender, EventArgs e)
        {
            Response.Redirect("/Configuracion/FormaPago.aspx");
        }
       
    }
}
