/*
 * Lists emission points for one company: either the logged user's own company or one passed in
 * through Session["NCompania_id"]. When a company is passed, a back button to Companias.aspx is
 * shown. On the first load that company id moves from Session into ViewState, so later rebinds and
 * trips to NPuntoEmision.aspx use the ViewState copy. New and Editar put the point id in Session
 * before redirecting, and New also passes the company. RowCommand also switches a point's state
 * through PuntoEmision_ModificarEstado, shows a modal and rebinds, while RowDataBound sets the
 * lock icon.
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
    public partial class PuntoEmision : Page
    {
        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else if (!Funciones.Funciones.ExisteRol("PTEM_CONS") && !Funciones.Funciones.ExisteRol("PTEMA_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }
            else
            {
                if (!Page.IsPostBack)
                {

                    LoggedUser user = (LoggedUser)Session["LoggedUser"];
                    // The Session value is removed after copying, so a later visit without it
                    // falls back to the user's own company. NPuntoEmision.aspx sets it again on
                    // the way back.
                    if (Session["NCompania_id"] != null)
                    {
                        ViewState["NCompania_id"] = Session["NCompania_id"];
                        Session.Remove("NCompania_id");
                        // Convert.ToInt32 unboxes the stored id. For example, a stored 5 lists the
                        // points of company 5, queried with point id 0.
                        CargaGridPuntoEmision(0, Convert.ToInt32(ViewState["NCompania_id"]));
                        btnRegresar.Visible = true;
                    }
                    else
                    {
                        CargaGridPuntoEmision(0, user.IdCompania);
                        // The back button shows only when the list came from a passed company.
                        btnRegresar.Visible = false;
                    }


                    lkNuevo.Visible = Funciones.Funciones.ExisteRol("PTEM_CREA") ? true : false;
                    gvPuntoEmision.Columns[2].Visible = Funciones.Funciones.ExisteRol("PTEM_MODI") ? true : false;
                    // Column 2 shows only with PTEM_MODI and column 3 only with PTEM_BLOQ.
                    // RowDataBound also uses cell 3, so both depend on the column order in the
                    // markup.
                    gvPuntoEmision.Columns[3].Visible = Funciones.Funciones.ExisteRol("PTEM_BLOQ") ? true : false;
                }
                else
                {
                    string eventArgument = string.Empty;
                    if ((Request.Form[postEventSourceID] != null) && (Request.Form[postEventSourceID] != string.Empty))
                    {
                        eventArgument = Request.Form[postEventSourceID].ToString();
                        if (eventArgument == "SaveSubmitOK")
                        {
                            LoggedUser user = (LoggedUser)Session["LoggedUser"];

                            // The rebind repeats the first-load choice: the ViewState company if
                            // there is one, otherwise the user's company.
                            if (ViewState["NCompania_id"] != null)
                            {
                                CargaGridPuntoEmision(0, Convert.ToInt32(ViewState["NCompania_id"]));
                                btnRegresar.Visible = true;
                            }
                            else
                            {
                                CargaGridPuntoEmision(0, user.IdCompania);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fun cion que carga inicialmente la tabla que muestra el total de puntos de emisión registrados
        /// </summary>
        /// <param name="IdPuntoEmision"></param>
        /// <param name="IdCompania"></param>
        /// <returns></returns>
        private bool CargaGridPuntoEmision(int IdPuntoEmision, int IdCompania)
        {
            LoggedUser user = (LoggedUser)Session["LoggedUser"];

            DLL.Configuracion FPuntoEmision = new DLL.Configuracion();
            List<spPuntoEmision_Consultar_Result> listaPuntoEmision = new List<spPuntoEmision_Consultar_Result>();
            // The point id and company id go straight to PuntoEmision_Consultar. A null result
            // skips binding and leaves the panel as it was.
            listaPuntoEmision = FPuntoEmision.PuntoEmision_Consultar(IdPuntoEmision, IdCompania);

            if (listaPuntoEmision != null)
            {
                gvPuntoEmision.DataSource = listaPuntoEmision;
                gvPuntoEmision.DataBind();
                // The header goes into a thead element only when there are rows; an empty list
                // shows PnlNoData instead.
                if (gvPuntoEmision.Rows.Count > 0)
                {
                    gvPuntoEmision.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    PnlNoData.Visible = true;
                }
            }

            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// Redirecciona a la página NPuntoEmision.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lkNuevo_Click(object sender, EventArgs e)
        {
            Session["NPuntoEmision_id"] = 0;
            // Passes the ViewState company along. It is null when the list shows the user's own
            // company, and then the editor falls back to user.IdCompania.
            Session["NCompania_id"] = ViewState["NCompania_id"];
            Response.Redirect("/Configuracion/NPuntoEmision.aspx");
        }


        /// <summary>
        /// captura el id del punto de emisión seleccionado y redirecciona a la página NPuntoEmision.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvPuntoEmision_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int Index = 0;
            // The row index is parsed before the command name is checked, so every command raised
            // by this grid must carry a numeric CommandArgument.
            Index = int.Parse(e.CommandArgument.ToString());
            string _Comando = e.CommandName;

            if (_Comando == "Editar")
            {
                Session["NPuntoEmision_id"] = (int)gvPuntoEmision.DataKeys[Index]["IdPuntoEmision"];
                Response.Redirect("/Configuracion/NPuntoEmision.aspx");
            }
            else if (_Comando == "ModificarEstado")
            {
                DLL.Configuracion slpe = new DLL.Configuracion();
                LoggedUser user = (LoggedUser)Session["LoggedUser"];
                // The boolean result picks the modal. On true, the grid is rebound for the same
                // company; on false, it is left as it was.
                if (slpe.PuntoEmision_ModificarEstado((int)gvPuntoEmision.DataKeys[Index]["IdPuntoEmision"]))
                {
                    if (ViewState["NCompania_id"] != null)
                    {
                        // Both success branches show the same message and differ only in which
                        // company is reloaded. The branch with a passed company also keeps the
                        // back button visible.
                        ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" + ((Funciones.Funciones.FnModalMensaje_Textos("1_1"))) + "','','" + ((Funciones.Funciones.FnModalMensaje_Textos("2_4"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("3_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("4_1"))) + "');", true);
                        CargaGridPuntoEmision(0, Convert.ToInt32(ViewState["NCompania_id"]));
                        btnRegresar.Visible = true;
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" + ((Funciones.Funciones.FnModalMensaje_Textos("1_1"))) + "','','" + ((Funciones.Funciones.FnModalMensaje_Textos("2_4"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("3_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("4_1"))) + "');", true);
                        CargaGridPuntoEmision(0, user.IdCompania);
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" + ((Funciones.Funciones.FnModalMensaje_Textos("1_1"))) + "','OK','" + ((Funciones.Funciones.FnModalMensaje_Textos("2_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("3_1"))) + "','" + ((Funciones.Funciones.FnModalMensaje_Textos("4_2"))) + "');", true);
                }
            }
        }

        protected void gvPuntoEmision_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // DataItem is null for the header and footer rows, so only data rows reach the icon
            // change.
            spPuntoEmision_Consultar_Result row = (spPuntoEmision_Consultar_Result)e.Row.DataItem;

            // Only rows whose IdEstado equals 2 get candado_cerrado.png. The cast assumes the
            // ImageButton is the second control in cell 3.
            if ((row != null) && (row.IdEstado == 2))
            {
                ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
            }
        }

        /// <summary>
        /// Redirecciona a la página Companias.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            // This button is visible only when a company was passed in, and it returns to the
            // companies list.
            Response.Redirect("/Administracion/Companias.aspx");
        }
        #endregion

    }
}
