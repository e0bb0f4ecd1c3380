/*
 * Lists the current company's products in gvProducto for users holding PROD_CONS. The New link,
 * the edit column (index 7) and the state column (index 8) are shown according to PROD_CREA,
 * PROD_MODI and PROD_BLOQ. New and Editar hand an id to NProducto.aspx through
 * Session["NProducto_id"], where 0 means a new product. ModificarEstado changes a product's state
 * only after checking it against the session company, then reloads the grid. RowDataBound marks
 * rows whose IdEstado is 2 with a closed padlock.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Administracion
{
    public class Producto : System.Web.UI.Page
    {
        protected LinkButton lkNuevo;
        protected Panel PnlNoData;
        protected GridView gvProducto;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read before the session check, but used only afterwards, to pass IdCompania to the
            // grid loads.
            LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];

            if (!Funciones.Funciones.ValidaSesion()) { Response.Redirect("../Login.aspx"); }
            if (!Funciones.Funciones.ExisteRol("PROD_CONS")) { Response.Redirect("../ErrorPermisos.aspx"); }
            if (!Page.IsPostBack)
            {
                //Carga Grid
                CargaGridProducto(0,SesionApp.IdCompania);

                #region "Habilitar Botones"

                lkNuevo.Visible = Funciones.Funciones.ExisteRol("PROD_CREA");
                // Columns 7 and 8 are positions in the markup's column list. Column 8 is also the
                // cell gvProducto_RowDataBound writes the padlock into.
                gvProducto.Columns[7].Visible = Funciones.Funciones.ExisteRol("PROD_MODI");
                gvProducto.Columns[8].Visible = Funciones.Funciones.ExisteRol("PROD_BLOQ");
                #endregion
            }
            else
            {
                string eventArgument = String.Empty;
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != String.Empty)
                {
                    eventArgument = Request.Form[postEventSourceID];
                    if (eventArgument == "SaveSubmitOK")
                    {
                        // A postback carrying SaveSubmitOK in the field named by postEventSourceID
                        // rebinds the company's list.
                        CargaGridProducto(0, SesionApp.IdCompania);
                    }
                }
            }
        }

        #region "Consultas"
        /// <summary>
        /// Passing IdProducto 0 from Page_Load and ModificarEstado loads the full list for
        /// IdCompania. When there are rows, the header row is put in a thead section; an empty
        /// result shows PnlNoData. A null result leaves the grid unchanged, and the method always
        /// returns true.
        /// </summary>
        private bool CargaGridProducto(int IdProducto,int IdCompania)
        {
            LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Administracion admon = new CALLEMEX.DLL.Administracion();
            List<spProducto_Consultar_Result> lista = new List<spProducto_Consultar_Result>();
            lista = admon.Producto_Consultar(IdProducto,IdCompania);
            if (lista != null)
            {
                gvProducto.DataSource = lista;
                gvProducto.DataBind();
                if (gvProducto.Rows.Count > 0)
                {
                    gvProducto.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    PnlNoData.Visible = true;
                }
            }
            return true;
        }
        #endregion
        #region "Botones"

        public void lkNuevo_Click(object sender, EventArgs e)
        {
            // Id 0 makes NProducto.aspx open in new-product mode.
            Session["NProducto_id"] = 0;
            Response.Redirect("/Administracion/NProducto.aspx");
        }

        #endregion
        #region "Manejadores de Eventos"
        protected void gvProducto_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int index = 0;

            // For Editar the parsed argument is a DataKeys row position. For ModificarEstado it is
            // used as the product id in both calls below.
            index = Int32.Parse(e.CommandArgument.ToString());
            string strComando = e.CommandName;

            switch (strComando)
            {
                case "Editar":
                    Session["NProducto_id"] = (int)gvProducto.DataKeys[index]["IdProducto"];
                    Response.Redirect("/Administracion/NProducto.aspx");
                    break;
                case "ModificarEstado":
                    {
                        CALLEMEX.DLL.Administracion admon = new CALLEMEX.DLL.Administracion();
                        LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
                        // Checks ownership before any change. The product is queried together with
                        // the session company, and Exists requires a returned row with the same
                        // IdProducto. Because of &&, Producto_ModificarEstado runs only when that
                        // check passes. For example, if the query for id 15 and this company
                        // returns no row with IdProducto 15, or returns null, nothing is modified
                        // and the error modal is shown.
                        List<spProducto_Consultar_Result> productosCompania = admon.Producto_Consultar(index, SesionApp.IdCompania);
                        bool perteneceCompania = productosCompania != null && productosCompania.Exists(p => p.IdProducto == index);
                        if (perteneceCompania && admon.Producto_ModificarEstado(index))
                        {
                            // The success modal gets an empty token instead of SaveSubmitOK, since
                            // the grid is rebound right here rather than on a later postback.
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                            
                            CargaGridProducto(0, SesionApp.IdCompania);
                        }
                        else { ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true); }
                    }
                    break;
            }
        }

        protected void gvProducto_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have a null DataItem, which the check below skips.
            spProducto_Consultar_Result row = (spProducto_Consultar_Result)(e.Row.DataItem);
            if (row != null)
            {
                // Cells[8] matches the state column that PROD_BLOQ shows or hides. The ImageButton
                // is expected at Controls[1] of that cell.
                if (row.IdEstado == 2) { ((ImageButton)e.Row.Cells[8].Controls[1]).ImageUrl = "~/images/candado_cerrado.png"; }
            }
        }
        #endregion
    }
}
