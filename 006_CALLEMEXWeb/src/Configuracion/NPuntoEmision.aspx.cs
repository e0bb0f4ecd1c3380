/*
 * Creates or edits one emission point (PuntoEmision). The list page passes the point id in
 * Session["NPuntoEmision_id"] and, optionally, a company id in Session["NCompania_id"]. On the
 * first load both are copied into ViewState, and an id above 0 fills the text boxes from
 * PuntoEmision_Consultar. btnGuardar_Click builds a tblPuntoEmision from ViewState and the text
 * boxes and passes it to PuntoEmision_Registrar. When the success modal posts back SaveSubmitOK,
 * Page_Load returns to the list. btnRegresar_Click copies the ViewState ids back into Session
 * before leaving.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;
using CALLEMEX.Web.Funciones;

namespace CALLEMEX.Web.Configuracion
{
    public partial class NPuntoEmision : Page
    {
        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else if (!Funciones.Funciones.ExisteRol("PTEM_CREA") && !Funciones.Funciones.ExisteRol("PTEM_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    if (Session["NPuntoEmision_id"] != null)
                    {
                        // ViewState keeps both ids with this page across postbacks.
                        // btnGuardar_Click and btnRegresar_Click read them from ViewState, not
                        // from Session.
                        ViewState["NPuntoEmision_id"] = Session["NPuntoEmision_id"];
                        ViewState["NCompania_id"] = Session["NCompania_id"];
                        LoggedUser user = (LoggedUser)Session["LoggedUser"];
                        // A company id from Session takes precedence over the logged user's
                        // IdCompania. An id of 0, as sent by the new link, skips both loads and
                        // leaves the boxes empty.
                        if (ViewState["NCompania_id"] != null && (int)ViewState["NPuntoEmision_id"] > 0)
                        {
                            DLL.Configuracion FPuntoEmision = new DLL.Configuracion();
                            spPuntoEmision_Consultar_Result PuntoEmisionf = new spPuntoEmision_Consultar_Result();
                            // The query by id and company returns a list, and only its first row
                            // fills the form.
                            PuntoEmisionf = FPuntoEmision.PuntoEmision_Consultar((int)ViewState["NPuntoEmision_id"], (int)ViewState["NCompania_id"]).FirstOrDefault();
                            txtPuntoEmision.Text = PuntoEmisionf.PuntoEmision;
                            txtDescripcion.Text = PuntoEmisionf.Descripcion;
                        }
                        else if ((int)ViewState["NPuntoEmision_id"] > 0)
                        {
                            DLL.Configuracion FPuntoEmision = new DLL.Configuracion();
                            spPuntoEmision_Consultar_Result PuntoEmisionf = new spPuntoEmision_Consultar_Result();
                            // Without a passed company, the point is looked up under the logged
                            // user's own company.
                            PuntoEmisionf = FPuntoEmision.PuntoEmision_Consultar((int)ViewState["NPuntoEmision_id"], user.IdCompania).FirstOrDefault();
                            txtPuntoEmision.Text = PuntoEmisionf.PuntoEmision;
                            txtDescripcion.Text = PuntoEmisionf.Descripcion;
                        }
                    }
                    else
                    {
                        // With no id in Session the page cannot know what to show, so it shows an
                        // error and hides Save.
                        lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                        btnGuardar.Visible = false;
                    }
                }
                else
                {
                    string eventArgument = string.Empty;
                    if ((Request.Form[postEventSourceID] != null) && (Request.Form[postEventSourceID] != string.Empty))
                    {
                        eventArgument = Request.Form[postEventSourceID].ToString();
                        if (eventArgument == "SaveSubmitOK")
                        {
                            // SaveSubmitOK is the argument btnGuardar_Click hands to the success
                            // modal. A postback carrying it therefore sends the user back to the
                            // list.
                            Response.Redirect("/Configuracion/PuntoEmision.aspx");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Guarda en BD la información registrada del punto de emisión.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnGuardar_Click(object sender, EventArgs e)
        {

            LoggedUser user = (LoggedUser)Session["LoggedUser"];

            DLL.tblPuntoEmision PuntoEmisionFiltro = new DLL.tblPuntoEmision();

            // The establishment id follows the same precedence as loading: the company in
            // ViewState if there is one, otherwise the user's company.
            if (ViewState["NCompania_id"] != null)
            {
                PuntoEmisionFiltro.IdEstablecimiento = (int)ViewState["NCompania_id"];
            }
            else
            {
                PuntoEmisionFiltro.IdEstablecimiento = user.IdCompania;
            }


            // PuntoEmision_Registrar gets whatever id the page opened with: 0 from the new link,
            // or a row id from Editar.
            PuntoEmisionFiltro.IdPuntoEmision = (int)ViewState["NPuntoEmision_id"];
            PuntoEmisionFiltro.PuntoEmision = txtPuntoEmision.Text;
            PuntoEmisionFiltro.Descripcion = txtDescripcion.Text;
            // Activo is set to true on every save, so an edit also sends the record as active.
            PuntoEmisionFiltro.Activo = true;

            DLL.Configuracion FPuntoEmision = new DLL.Configuracion();
            if (FPuntoEmision.PuntoEmision_Registrar(PuntoEmisionFiltro))
            {
                // On success the second modal argument is SaveSubmitOK, which later drives the
                // redirect in Page_Load.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + ((Funciones.Funciones.FnModalMensaje_Textos("1_1"))) + "','SaveSubmitOK','" + ((Funciones.Funciones.FnModalMensaje_Textos("2_4"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("3_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("4_1"))) + "');", true);
            }
            else
            {
                // On failure the argument is OK instead, so the user stays on the form with the
                // entered values.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + ((Funciones.Funciones.FnModalMensaje_Textos("1_1"))) + "','OK','" + ((Funciones.Funciones.FnModalMensaje_Textos("2_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("3_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("4_3"))) + "');", true);
            }
        }

        /// <summary>
        /// Redirecciona a la página PuntoEmision.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            // Handing the ids back through Session lets PuntoEmision.aspx reload the same company.
            // That page copies NCompania_id and then removes it from Session.
            Session["NPuntoEmision_id"] = ViewState["NPuntoEmision_id"];
            Session["NCompania_id"] = ViewState["NCompania_id"];
            Response.Redirect("/Configuracion/PuntoEmision.aspx");
        }
        #endregion

    }
}
