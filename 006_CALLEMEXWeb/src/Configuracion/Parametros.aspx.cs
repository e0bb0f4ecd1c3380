/*
 * Lists parameters in a grid for users with the PRG_CONS role and sends them to NParametros.aspx
 * to create or edit one. Page_Load binds the grid and sets role-based visibility on the first
 * load, and rebinds when a postback carries SaveSubmitOK. The chosen IdParametro travels in
 * Session["NParametro_id"], and the new link stores 0 there. RowCommand acts only on Editar; any
 * other command name does nothing.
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
    public partial class Parametros : Page
    {
        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session check runs before the role check. Each Response.Redirect ends the
            // request, so no grid is bound for rejected users.
            if (!Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else if (!Funciones.Funciones.ExisteRol("PRG_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    CargaGridParametros();

                    lkNuevo.Visible = Funciones.Funciones.ExisteRol("PRG_CREA") ? true : false;
                    // Column 2 shows only with PRG_MODI and column 3 only with PRG_BLOQ. These
                    // indexes must match the column order in the markup.
                    gvParametros.Columns[2].Visible = Funciones.Funciones.ExisteRol("PRG_MODI") ? true : false;
                    gvParametros.Columns[3].Visible = Funciones.Funciones.ExisteRol("PRG_BLOQ") ? true : false;
                }
                else
                {
                    string eventArgument = string.Empty;
                    // Only a postback whose argument is exactly SaveSubmitOK reloads the grid from
                    // the database.
                    if ((Request.Form[postEventSourceID] != null) && (Request.Form[postEventSourceID] != string.Empty))
                    {
                        eventArgument = Request.Form[postEventSourceID].ToString();
                        if (eventArgument == "SaveSubmitOK")
                        {
                            CargaGridParametros();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Carga el grid de los parámetros registrados.
        /// </summary>
        /// <returns></returns>
        private bool CargaGridParametros()
        {
            LoggedUser user = (LoggedUser)Session["LoggedUser"];

            DLL.Configuracion FParametros = new DLL.Configuracion();
            List<spParametros_Consultar_Result> listaParametros = new List<DLL.spParametros_Consultar_Result>();
            // Both arguments are 0. A null result skips binding, so neither the grid nor the
            // no-data panel changes.
            listaParametros = FParametros.Parametros_Consultar(0, 0);

            if (listaParametros != null)
            {
                gvParametros.DataSource = listaParametros;
                gvParametros.DataBind();
                // HeaderRow is used only when rows exist, which moves the header into a thead
                // element; an empty list shows PnlNoData instead.
                if (gvParametros.Rows.Count > 0)
                {
                    gvParametros.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    PnlNoData.Visible = true;
                }
            }
            // Returns true whatever the query returned.
            return true;
        }

        /// <summary>
        /// Redirecciona a la página NParametros.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lkNuevo_Click(object sender, EventArgs e)
        {
            // The new link stores 0, while Editar stores the row's IdParametro, so the editor
            // receives one of these two values.
            Session["NParametro_id"] = 0;
            Response.Redirect("/Configuracion/NParametros.aspx");
        }


        /// <summary>
        /// Captura el id del parámetro registrado y redirecciona a la página NParametros.aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvParametros_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int Index = 0;
            string _Comando = e.CommandName;

            if (_Comando == "Editar")
            {
                // The index is parsed only inside the Editar branch, so other commands need no
                // numeric argument. For example, "0" selects DataKeys[0]["IdParametro"], the first
                // row's id.
                Index = int.Parse(e.CommandArgument.ToString());
                Session["NParametro_id"] = (int)gvParametros.DataKeys[Index]["IdParametro"];
                Response.Redirect("/Configuracion/NParametros.aspx");
            }
        }
        #endregion
    }
}
