/*
 * Loads and saves one condition record with a name and a description. Page_Load needs
 * NCondicionTipoComprobante_id in Session; it moves the id to ViewState, removes it from Session,
 * and fills the fields when the id is above 0. An id of 0 leaves the fields empty. btnGuardar
 * sends the id and both texts to the data layer, and a confirmed save returns to the condition
 * list through the SaveSubmitOK postback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Configuracion
{
    public partial class NCondicionComprobante : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Permisos

            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("CTC_CREA") && !CALLEMEX.Web.Funciones.Funciones.ExisteRol("CTC_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            #endregion

            if (!Page.IsPostBack)
            {
                #region CargarTexto

                if (Session["NCondicionTipoComprobante_id"] != null)
                {
                    this.ViewState["NCondicionTipoComprobante_id"] = Session["NCondicionTipoComprobante_id"];
                    Session.Remove("NCondicionTipoComprobante_id");
                    LoggedUser LUser = (LoggedUser)Session["LoggedUser"];

                    // The cast needs the Session value to be a boxed int. Only ids above 0 trigger
                    // a lookup, and the first matching row fills the two text boxes.
                    if ((int)ViewState["NCondicionTipoComprobante_id"] > 0)
                    {
                        CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
                        CALLEMEX.DLL.spCondicionTipoComprobante_Consultar_Result ObjResult = new CALLEMEX.DLL.spCondicionTipoComprobante_Consultar_Result();

                        ObjResult = C.CondicionTipoComprobante_Consultar((int)ViewState["NCondicionTipoComprobante_id"]).FirstOrDefault();

                        txtCondicionTipoComprobante.Text = ObjResult.CondicionTipoComprobante;
                        txtDescripcion.Text = ObjResult.Descripcion;
                    }
                }
                else 
                {
                    // Without the id the save button is hidden, which keeps btnGuardar_Click from
                    // reading a ViewState value that was never set.
                    lblError.Visible = true;
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    btnGuardar.Visible = false;
                }
                #endregion

            }
            else 
            {
                string eventSourceId = string.Empty;
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != string.Empty)
                {
                    eventSourceId = Request.Form[postEventSourceID];

                    // Matches the 'SaveSubmitOK' value that the success dialog in btnGuardar_Click
                    // is given, so a confirmed save goes back to the list.
                    if (eventSourceId == "SaveSubmitOK")
                    {
                        Response.Redirect("/Configuracion/CondicionTipoComprobante.aspx");
                    }
                }
            }
        }

        #region Botones

        public void btnGuardar_Click(object sender, EventArgs e)
        {
            CALLEMEX.DLL.LoggedUser LUser = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.tblCondicionTipoComprobante ObjCondicionTipoComprobante = new CALLEMEX.DLL.tblCondicionTipoComprobante();
           
            // The id comes from ViewState set on first load, and is 0 when the form started empty.
            // Activo is always sent as true.
            ObjCondicionTipoComprobante.IdCondicionTipoComprobante = (int)this.ViewState["NCondicionTipoComprobante_id"];
            ObjCondicionTipoComprobante.CondicionTipoComprobante = txtCondicionTipoComprobante.Text;
            ObjCondicionTipoComprobante.Descripcion = txtDescripcion.Text;
            ObjCondicionTipoComprobante.Activo = true;
          

            CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();

            // The bool result from CondicionTipoComprobante_Registrar picks the dialog. True
            // passes 'SaveSubmitOK', which the postback branch of Page_Load turns into a redirect
            // to the list; false shows the "4_3" text and leaves the form filled.
            if (C.CondicionTipoComprobante_Registrar(ObjCondicionTipoComprobante))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_3") + "');", true);
                }          
        }
        
        /// <summary>
        /// Leaves for the condition list without saving.
        /// </summary>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Configuracion/CondicionTipoComprobante.aspx");
        }

        #endregion
    }
}
