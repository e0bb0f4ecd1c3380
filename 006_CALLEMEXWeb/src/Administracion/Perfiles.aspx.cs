/*
 * Lists profiles in gvPerfiles for users holding PRF_CONS. The New link is shown only with
 * PRF_CREA, and the third grid column only with PRF_MODI. New and Editar hand an id to
 * NPerfiles.aspx through Session["NPerfil_id"] (0 for a new profile) and redirect there.
 * ModificarEstado calls Perfiles_ModificarEstado and reloads the grid. RowDataBound swaps in a
 * closed padlock image for rows whose IdEstado is 2, and a postback carrying SaveSubmitOK also
 * reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Administracion
{
    public class Perfiles : System.Web.UI.Page
    {
        protected LinkButton lkNuevo;
        protected Panel PnlNoData;
        protected GridView gvPerfiles;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Funciones.Funciones.ValidaSesion()) { Response.Redirect("../Login.aspx"); }
            if (!Funciones.Funciones.ExisteRol("PRF_CONS")) { Response.Redirect("../ErrorPermisos.aspx");}
            if (!Page.IsPostBack)
            {
                //Carga Grid
                CargaGridPerfiles();

                #region "Habilitar Botones"

                lkNuevo.Visible = Funciones.Funciones.ExisteRol("PRF_CREA");
                // Columns[2] is a position in the markup's column list, so reordering columns
                // there changes which column this right controls.
                gvPerfiles.Columns[2].Visible = Funciones.Funciones.ExisteRol("PRF_MODI");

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
                        CargaGridPerfiles();
                    }
                }
            }
        }

        #region "Consultas"
        /// <summary>
        /// Binds the result of Perfiles_Consultar(0, true). When there are rows, the header row is
        /// rendered in its own thead section; an empty result shows PnlNoData instead. A null
        /// result leaves the grid untouched, and the method always returns true.
        /// </summary>
        private bool CargaGridPerfiles()
        {
            LoggedUser SesionApp = (LoggedUser) Session["LoggedUser"];
            CALLEMEX.DLL.Administracion admon = new CALLEMEX.DLL.Administracion();
            List<spPerfiles_Consultar_Result> ListEntidad = new List<spPerfiles_Consultar_Result>();
            ListEntidad = admon.Perfiles_Consultar(0, true);
            if (ListEntidad != null)
            {
                gvPerfiles.DataSource = ListEntidad;
                gvPerfiles.DataBind();
                if (gvPerfiles.Rows.Count > 0)
                {
                    gvPerfiles.HeaderRow.TableSection = TableRowSection.TableHeader;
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
            // Id 0 tells NPerfiles.aspx to open an empty form for a new profile.
            Session["NPerfil_id"] = 0;
            Response.Redirect("/Administracion/NPerfiles.aspx");
        }

        #endregion
        #region "Manejadores de Eventos"
        protected void gvPerfiles_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int index = 0;

            // CommandArgument must hold an integer, or Int32.Parse throws. For Editar it is a row
            // position into DataKeys, used to read that row's IdPerfil.
            index = Int32.Parse(e.CommandArgument.ToString());
            string strComando = e.CommandName;

            switch (strComando)
            {
                case "Editar":
                    Session["NPerfil_id"] = (int) gvPerfiles.DataKeys[index]["IdPerfil"];
                    Response.Redirect("/Administracion/NPerfiles.aspx");
                    break;
                case "Eliminar":
                    break;
                case "ModificarEstado":
                    {
                        CALLEMEX.DLL.Administracion admon = new CALLEMEX.DLL.Administracion();
                        if (admon.Perfiles_ModificarEstado(index))
                        {
                            // On success the grid is rebound in the same request, so the changed
                            // state and its icon appear at once; on failure only the error modal
                            // is registered.
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeOKSubmitNS();", true);
                            CargaGridPerfiles();
                        }
                        else { ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensaje('Ha existido un problema al modificar el registro.','OK');", true); }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs for every row, including header and footer, whose DataItem is null; hence the null
        /// check. The image is expected on the ImageButton at Controls[1] of the fourth cell, so
        /// changing that cell's markup moves it.
        /// </summary>
        protected void gvPerfiles_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            spPerfiles_Consultar_Result row = (spPerfiles_Consultar_Result)(e.Row.DataItem);
            if (row != null && row.IdEstado == 2)
            {
                ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
            }
        }
        #endregion

    }
}
