/*
 * Loads and saves one establishment of a company. Page_Load copies NEstablecimiento_id and
 * NCompania_id from Session into ViewState without removing them. A positive establishment id
 * loads its name and description, looked up under the handed-over company or, when none was given,
 * under the logged-in user's company. btnGuardar registers a new record when the id is 0,
 * otherwise modifies the existing one, and judges success by the id the data layer returns. Both
 * the back button and a confirmed save go to Establecimiento.aspx.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Configuracion
{
    public partial class NEstablecimiento : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Permisos

            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("ESTB_CREA") && !CALLEMEX.Web.Funciones.Funciones.ExisteRol("ESTB_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            #endregion

            if (!Page.IsPostBack)
            {
                #region PasoDatos

                // Only the establishment id is required; a missing company id is allowed and means
                // the user's own company.
                if (Session["NEstablecimiento_id"] != null)
                {
                    this.ViewState["NEstablecimiento_id"] = Session["NEstablecimiento_id"];
                    this.ViewState["NCompania_id"] = Session["NCompania_id"];
                    LoggedUser LUser = (LoggedUser)Session["LoggedUser"];

                    // Both branches do the same lookup and differ only in which company id they
                    // pass.
                    if (this.ViewState["NCompania_id"] != null) //Cuando donde llamamos a esta página la session NCompania_id tiene valor
                    {
                        if ((int)this.ViewState["NEstablecimiento_id"] > 0) //Lo utilizamos para modificar un establecimiento
                        {
                            CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
                            CALLEMEX.DLL.spEstablecimiento_Consultar_Result ObjResult = new CALLEMEX.DLL.spEstablecimiento_Consultar_Result();

                            ObjResult = C.Establecimiento_Consultar((int)this.ViewState["NEstablecimiento_id"], (int)this.ViewState["NCompania_id"]).FirstOrDefault();

                            txtEstablecimiento.Text = ObjResult.Establecimiento;
                            txtDescripcion.Text = ObjResult.Descripcion;
                        }
                    }
                    else
                    {
                        if ((int)ViewState["NEstablecimiento_id"] > 0) //Lo utilizamos para modificar un establecimiento
                        {
                            CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
                            CALLEMEX.DLL.spEstablecimiento_Consultar_Result ObjResult = new CALLEMEX.DLL.spEstablecimiento_Consultar_Result();

                            ObjResult = C.Establecimiento_Consultar((int)ViewState["NEstablecimiento_id"], LUser.IdCompania).FirstOrDefault();

                            txtEstablecimiento.Text = ObjResult.Establecimiento;
                            txtDescripcion.Text = ObjResult.Descripcion;
                        }
                    }
                }
                else 
                {
                    // Without the establishment id the save button is hidden, so btnGuardar_Click
                    // never casts a missing ViewState value.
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

                    // This page does not clear the Session keys, so the redirect reaches
                    // Establecimiento.aspx with the NCompania_id it was given, and the list
                    // reopens for that company.
                    if (eventSourceId == "SaveSubmitOK")
                    {
                        Response.Redirect("/Configuracion/Establecimiento.aspx");
                    }
                }
            }
        }

        #region Botones

        public void btnGuardar_Click(object sender, EventArgs e)
        {
            LoggedUser LUser = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.tblEstablecimiento ObjEstablecimiento = new CALLEMEX.DLL.tblEstablecimiento();

            ObjEstablecimiento.IdEstablecimiento = (int)this.ViewState["NEstablecimiento_id"];
            // Falls back to the user's company when no company id came in, the same choice
            // Page_Load made for the lookup.
            ObjEstablecimiento.IdCompania = this.ViewState["NCompania_id"] != null ? (int)this.ViewState["NCompania_id"] : LUser.IdCompania;
            ObjEstablecimiento.Establecimiento = txtEstablecimiento.Text;
            ObjEstablecimiento.Descripcion = txtDescripcion.Text;
            ObjEstablecimiento.Activo = true;

            CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
            // An id of 0 chooses Establecimiento_Registrar, which gets the company id, 0 and the
            // name besides the entity; any other id chooses Establecimiento_Modificar. The
            // null-conditional steps turn a null list or an empty result into a null IdGuardado.
            int? IdGuardado = ObjEstablecimiento.IdEstablecimiento == 0
                ? C.Establecimiento_Registrar(ObjEstablecimiento, ObjEstablecimiento.IdCompania, 0, ObjEstablecimiento.Establecimiento, "")?.FirstOrDefault()?.IDESTABLECIMIENTO
                : C.Establecimiento_Modificar(ObjEstablecimiento).FirstOrDefault()?.IDESTABLECIMIENTO;

            // A lifted comparison with null is false, so a null IdGuardado counts as failure. For
            // example, a returned IDESTABLECIMIENTO of 15 shows the success dialog, while no row,
            // or a 0, shows the "4_3" error dialog.
            if (IdGuardado > 0)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_3") + "');", true);
            }
        }
        
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            // Puts both ids back in Session, with the company id null if the page got none.
            // Establecimiento.aspx then picks the same company on its first load, or the user's
            // own company when the id is null, and shows or hides its back button to match.
            Session["NEstablecimiento_id"] = this.ViewState["NEstablecimiento_id"];
            Session["NCompania_id"] = this.ViewState["NCompania_id"];
            Response.Redirect("/Configuracion/Establecimiento.aspx");
        }

        #endregion
    }
}
