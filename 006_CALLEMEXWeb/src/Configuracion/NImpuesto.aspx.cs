/*
 * Edits or creates a tax record that has a name and a description. The caller leaves the record id
 * in Session["NImpuesto_id"], and the first GET moves it into ViewState. When that id is above
 * zero, the page fills txtImpuesto and txtDescripcion from Impuesto_Consultar. btnGuardar_Click
 * sends a tblImpuesto built from the same id to Impuesto_Registrar. A success modal carrying
 * SaveSubmitOK pairs with the postback check in Page_Load, which returns the user to the tax list.
 */
namespace CALLEMEX.Web.Configuracion
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class NImpuesto : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // A user holding either the create or the modify tax role may open the page;
                // anyone else is redirected.
                if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("IMP_CREA") && !CALLEMEX.Web.Funciones.Funciones.ExisteRol("IMP_MODI"))
                {
                    Response.Redirect("../ErrorPermisos.aspx");
                }
            }

            if (!Page.IsPostBack)
            {
                if (Session["NImpuesto_id"] != null)
                {
                    // The Session entry is removed once copied, so only this first request sees
                    // it; ViewState keeps the id for the save postback.
                    this.ViewState["NImpuesto_id"] = Session["NImpuesto_id"];
                    Session.Remove("NImpuesto_id");
                   //cargamos los datos del registro elegido:
                    CALLEMEX.DLL.LoggedUser _logeadoUsuario = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
                                        
                    // Zero marks a new record, so the form stays empty.
                    if ((int)ViewState["NImpuesto_id"] > 0)
                    {
                        CALLEMEX.DLL.Configuracion objImpuesto = new CALLEMEX.DLL.Configuracion();
                        CALLEMEX.DLL.spImpuesto_Consultar_Result datos = new CALLEMEX.DLL.spImpuesto_Consultar_Result();
                        datos = objImpuesto.Impuesto_Consultar((int)ViewState["NImpuesto_id"]).FirstOrDefault();
                        txtImpuesto.Text = datos.Impuesto;
                        txtDescripcion.Text = datos.Descripcion;
                    }
                }
                else
                {
                    // Without an id the label is made visible and the save button hidden, so the
                    // page can only go back.
                    lblError.Visible = true;
                    lblError.Text = "ERROR 001..La página debe recibir un impuesto.";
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
                        Response.Redirect("/Configuracion/Impuesto.aspx");
                    }
                }

            }
        }

        public void btnGuardar_Click(Object sender, EventArgs e)
        {
            CALLEMEX.DLL.tblImpuesto memp = new CALLEMEX.DLL.tblImpuesto();
            // The cast relies on the first GET having stored an int under this key.
            memp.IdImpuesto = (int)this.ViewState["NImpuesto_id"];
            memp.Impuesto = txtImpuesto.Text;
            memp.Descripcion = txtDescripcion.Text;
            // Activo is always sent as true, for new and existing records alike.
            memp.Activo = true;
            CALLEMEX.DLL.Configuracion objConfig = new CALLEMEX.DLL.Configuracion();

            // Failure shows the modal with OK instead of SaveSubmitOK, so Page_Load does not
            // redirect and the typed values remain.
            if (objConfig.Impuesto_Registrar(memp))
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
            Response.Redirect("/Configuracion/Impuesto.aspx");
        }
       
    }
}
