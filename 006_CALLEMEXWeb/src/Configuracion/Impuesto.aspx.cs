/*
 * Lists taxes in a grid for users with a live session and the IMP_CONS role, and lets them open
 * NImpuesto.aspx or switch a tax's state. Page_Load binds the grid on the first request, and again
 * when a postback carries SaveSubmitOK. Role checks decide whether the new link, the edit column
 * and the state column are shown. The chosen IdImpuesto reaches the editor through
 * Session["NImpuesto_id"]. RowCommand changes the state through the data layer, shows a modal and
 * rebinds, and RowDataBound sets the lock icon on each row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;
using CALLEMEX.Web.Funciones;

namespace CALLEMEX.Web.Configuracion
{
    public partial class Impuesto : Page
    {
        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session check runs before the role check, so an expired session goes to login
            // first. Response.Redirect ends the request, so the later branches never run after it.
            if (!Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else if (!Funciones.Funciones.ExisteRol("IMP_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    CargaGridImpuesto();

                    lkNuevo.Visible = Funciones.Funciones.ExisteRol("IMP_CREA") ? true : false;
                    // Column indexes are positional: column 2 shows only with IMP_MODI and column
                    // 3 only with IMP_BLOQ. RowDataBound also reaches into cell 3, so any column
                    // change in the markup must update both places.
                    gvImpuesto.Columns[2].Visible = Funciones.Funciones.ExisteRol("IMP_MODI") ? true : false;
                    gvImpuesto.Columns[3].Visible = Funciones.Funciones.ExisteRol("IMP_BLOQ") ? true : false;
                }
                else
                {
                    string eventArgument = string.Empty;
                    // The posted value under postEventSourceID is taken as the event argument.
                    // Only the exact text SaveSubmitOK triggers a rebind; an empty or any other
                    // value leaves the grid as it is.
                    if ((Request.Form[postEventSourceID] != null) && (Request.Form[postEventSourceID] != string.Empty))
                    {
                        eventArgument = Request.Form[postEventSourceID].ToString();
                        if (eventArgument == "SaveSubmitOK")
                        {
                            CargaGridImpuesto();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Carga inicialmente la tabla que muestra el listado de impuestos
        /// </summary>
        /// <returns></returns>
        private bool CargaGridImpuesto()
        {
            LoggedUser user = (LoggedUser)Session["LoggedUser"];

            DLL.Configuracion FImpuesto = new DLL.Configuracion();
            List<spImpuesto_Consultar_Result> listaImpuesto = new List<DLL.spImpuesto_Consultar_Result>();
            // The list is queried with id 0. A null result skips binding, so neither the grid nor
            // the no-data panel changes.
            listaImpuesto = FImpuesto.Impuesto_Consultar(0);

            if (listaImpuesto != null)
            {
                gvImpuesto.DataSource = listaImpuesto;
                gvImpuesto.DataBind();
                // HeaderRow is used only when rows exist. TableSection = TableHeader makes the
                // header render inside a thead element.
                if (gvImpuesto.Rows.Count > 0)
                {
                    gvImpuesto.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    // A list that is not null but is empty shows the no-data panel instead of a
                    // header.
                    PnlNoData.Visible = true;
                }
            }
            // Returns true on every path, including a null list.
            return true;
        }

        /// <summary>
        /// Redirecciona a la página NImpuesto.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lkNuevo_Click(object sender, EventArgs e)
        {
            // The id travels to NImpuesto.aspx in Session. The new link stores 0 here, while
            // Editar stores the row's real IdImpuesto.
            Session["NImpuesto_id"] = 0;
            Response.Redirect("/Configuracion/NImpuesto.aspx");
        }

        /// <summary>
        /// Modifica el estado del impuesto seleccionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvImpuesto_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int Index = 0;
            string _Comando = e.CommandName;

            if (_Comando == "Editar")
            {
                // CommandArgument is parsed as the row index that selects the DataKeys entry. For
                // example, "2" reads DataKeys[2]["IdImpuesto"], the id of the third row.
                Index = int.Parse(e.CommandArgument.ToString());
                Session["NImpuesto_id"] = (int)gvImpuesto.DataKeys[Index]["IdImpuesto"];
                Response.Redirect("/Configuracion/NImpuesto.aspx");
            }
            else if (_Comando == "ModificarEstado")
            {
                Index = int.Parse(e.CommandArgument.ToString());
                DLL.Configuracion slid = new DLL.Configuracion();
                LoggedUser user = (LoggedUser)Session["LoggedUser"];
                // The boolean from Impuesto_ModificarEstado picks the modal. On true, the second
                // FnModalMensaje argument is empty and the grid is rebound to show the new state.
                // On false, the argument is OK and the grid is not rebound.
                if (slid.Impuesto_ModificarEstado((int)gvImpuesto.DataKeys[Index]["IdImpuesto"]))
                {
                    // The message texts come from FnModalMensaje_Textos by code and are joined
                    // into a JavaScript call that runs at page startup. The fixed key myFunction
                    // lets only one such script register per request.
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" + ((Funciones.Funciones.FnModalMensaje_Textos("1_1"))) + "','','" + ((Funciones.Funciones.FnModalMensaje_Textos("2_4"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("3_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("4_1"))) + "');", true);
                    CargaGridImpuesto();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" + ((Funciones.Funciones.FnModalMensaje_Textos("1_1"))) + "','OK','" + ((Funciones.Funciones.FnModalMensaje_Textos("2_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("3_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("4_2"))) + "');", true);
                }
            }
        }


        protected void gvImpuesto_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // DataItem is null for the header and footer rows, so the null check limits the icon
            // change to data rows.
            spImpuesto_Consultar_Result row = (spImpuesto_Consultar_Result)e.Row.DataItem;

            // Only rows whose IdEstado equals 2 get candado_cerrado.png; other rows keep the image
            // from the markup. The cast assumes the ImageButton is the second control in cell 3.
            if ((row != null) && (row.IdEstado == 2))
            {
                ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
            }
        }

        #endregion

    }
}
