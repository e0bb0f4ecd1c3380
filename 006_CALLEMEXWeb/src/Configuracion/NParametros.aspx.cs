/*
 * Edits or creates a parameter record with a name, a description, a type and two values. The type
 * list is filled on the first GET, before the stored record is applied to the form. The record id
 * travels from Session["NParametro_id"] into ViewState, where btnGuardar_Click reads it to build
 * the tblParametro for Parametros_Registrar. A successful save shows a modal carrying
 * SaveSubmitOK, and the matching postback in Page_Load sends the user to the parameter list.
 */
namespace CALLEMEX.Web.Configuracion
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class NParametros : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // The create role or the modify role alone is enough to use the page.
                if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("PRG_CREA") && !CALLEMEX.Web.Funciones.Funciones.ExisteRol("PRG_MODI"))
                {
                    Response.Redirect("../ErrorPermisos.aspx");
                }
            }

            if (!Page.IsPostBack)
            {
                if (Session["NParametro_id"] != null)
                {
                    // Copying the id to ViewState and removing it from Session keeps it for this
                    // page's postbacks, while a fresh reload finds nothing and shows the error
                    // message.
                    this.ViewState["NParametro_id"] = Session["NParametro_id"];
                    Session.Remove("NParametro_id");
                   //cargamos los datos del registro elegido:
                    CALLEMEX.DLL.LoggedUser _logeadoUsuario = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];

                    CargarComboTipoParametro();

                    // An id of 0 leaves every field empty, with the combo on its first item.
                    if ((int)ViewState["NParametro_id"] > 0)
                    {
                        CALLEMEX.DLL.Configuracion objParametro = new CALLEMEX.DLL.Configuracion();
                        CALLEMEX.DLL.spParametros_Consultar_Result datos = new CALLEMEX.DLL.spParametros_Consultar_Result();
                        // FirstOrDefault takes the first row the query returns for this id; the
                        // second argument is passed as 0.
                        datos = objParametro.Parametros_Consultar((int)ViewState["NParametro_id"], 0).FirstOrDefault();
                        txtNombre.Text = datos.Nombre;
                        txtDescripcion.Text = datos.Descripcion;
                        // The type id is matched by its string form against the item values built
                        // in CargarComboTipoParametro.
                        cboTipoParametro.SelectedValue = datos.IdTipoParametro.ToString();
                        txtValor1.Text = datos.Valor1;
                        txtValor2.Text = datos.Valor2;
                    }
                }
                else
                {
                    lblError.Visible = true;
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
                        Response.Redirect("/Configuracion/Parametros.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Runs only on the first GET, after which the list keeps its items across postbacks
        /// through ViewState. It always returns true.
        /// </summary>
        private bool CargarComboTipoParametro()
        {
            CALLEMEX.DLL.LoggedUser _logeadoUsuario = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion objConfig = new CALLEMEX.DLL.Configuracion();

            List<CALLEMEX.DLL.spTipoParametro_Consultar_Result> ltsTipParam = new List<CALLEMEX.DLL.spTipoParametro_Consultar_Result>();
            ltsTipParam = objConfig.TipoParametro_Consultar(0);

            // The placeholder is added unless exactly one type exists. With three types the list
            // holds four items with the placeholder first; with one type that type is the only
            // item and is selected by default.
            if (ltsTipParam.Count == 0 || ltsTipParam.Count > 1)
                cboTipoParametro.Items.Add(new ListItem("-Seleccionar-", "0"));

            for (int i = 0; i < ltsTipParam.Count; i++)
            {
                cboTipoParametro.Items.Add(new ListItem(ltsTipParam[i].Nombre, ltsTipParam[i].IdTipoParametro.ToString()));
            }
            return true;
        }

        public void btnGuardar_Click(Object sender, EventArgs e)
        {
            CALLEMEX.DLL.tblParametro memp = new CALLEMEX.DLL.tblParametro();
            // The cast assumes the first GET stored an int id in ViewState.
            memp.IdParametro = (int)this.ViewState["NParametro_id"];
            memp.Nombre = txtNombre.Text;
            memp.Descripcion = txtDescripcion.Text;
            memp.Valor1 = txtValor1.Text;
            memp.Valor2 = txtValor2.Text;
            // Choosing the placeholder parses to 0, and that value is sent as the type id.
            memp.IdTipoParametro = int.Parse(cboTipoParametro.SelectedValue);
            // Activo is always sent as true.
            memp.Activo = true;
            CALLEMEX.DLL.Configuracion objConfig = new CALLEMEX.DLL.Configuracion();

            if (objConfig.Parametros_Registrar(memp))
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
            Response.Redirect("/Configuracion/Parametros.aspx");
        }
       
    }
}
