/*
 * Shows the logged-in user's company users in a grid and routes the create, edit and state-change
 * actions. Page_Load sends the visitor away if there is no valid session or no USU_CONS role. On
 * the first load it binds the grid, then uses further roles to decide whether the new link and
 * column 2 are shown. Creating and editing both pass the target id to the edit page through the
 * NUsuario_id session value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;
using CALLEMEX.Web.Funciones;
using ClosedXML.Excel;


namespace CALLEMEX.Web.Administracion
{
    public partial class Usuarios : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }

            // accesoP is 0 when the role exists and -1 when it does not; only -1 triggers the
            // redirect.
            int accesoP = Funciones.Funciones.ExisteRol("USU_CONS") ? 0 : -1;

            if (accesoP == -1)
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }
            
            // Role-based visibility is set only on the first load, and view state carries it
            // across postbacks.
            if (!Page.IsPostBack)
            {
                CargaGridUsuarios();
                lkNuevo.Visible = Funciones.Funciones.ExisteRol("USU_CREA");
                gvUsuarios.Columns[2].Visible = Funciones.Funciones.ExisteRol("USU_MODI");
            }
            else 
            { 
                string postbackEvento = string.Empty;

                if (Request.Form[postEventSourceID] != null &&
                    Request.Form[postEventSourceID] != string.Empty)
                {
                    postbackEvento = Request.Form[postEventSourceID];

                    // A postback whose event source is SaveSubmitOK rebinds the grid so changes
                    // made elsewhere appear.
                    if (postbackEvento == "SaveSubmitOK")
                    {
                        CargaGridUsuarios();
                    }
                }
            }
        }

        /// <summary>
        /// Queries with 0 for the first two arguments and the session's company id. Returns true on
        /// every path; a null list leaves the grid as it was.
        /// </summary>
        private bool CargaGridUsuarios()
        {
            CALLEMEX.DLL.LoggedUser lu = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            int IdCompania = lu.IdCompania;
            CALLEMEX.DLL.Administracion dllA = new CALLEMEX.DLL.Administracion();
            List<spUsuarios_Consultar_Result> lista = new List<spUsuarios_Consultar_Result>();

            lista = dllA.Usuarios_Consultar(0, 0, IdCompania);
            if (lista != null)
            {
                gvUsuarios.DataSource = lista;
                gvUsuarios.DataBind();

                if (gvUsuarios.Rows.Count > 0)
                {
                    // Marking the first row as a header section makes the grid render it inside a
                    // thead element.
                    gvUsuarios.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    // PnlNoData is only ever made visible here, never hidden again.
                    PnlNoData.Visible = true;
                }
            }

            return true;
        }


        public void lkNuevo_Click(object sender,EventArgs e)
        {
            // A new user is stored as 0, while editing stores the row's IdUsuario.
            Session["NUsuario_id"] = 0;
            Response.Redirect("/Administracion/NUsuarios.aspx");
        }

        protected void gvUsuarios_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int index;
            // The command argument is parsed as a row index, used to read the data key for Editar
            // and passed directly to Usuarios_ModificarEstado.
            index = int.Parse(e.CommandArgument.ToString());

            switch (e.CommandName)
            {
                case "Editar":
                    Session["NUsuario_id"] = (int)gvUsuarios.DataKeys[index].Values["IdUsuario"];
                    Response.Redirect("/Administracion/NUsuarios.aspx");
                    break;
                
                case "Eliminar":
                   
                    break;


                case "ModificarEstado":
                    CALLEMEX.DLL.Administracion dllA = new CALLEMEX.DLL.Administracion();
                    if (dllA.Usuarios_ModificarEstado(index))
                    {
                        // Both outcomes register under the same script key, so only one of these
                        // scripts is emitted per request.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeOKSubmitNS();", true);
                        CargaGridUsuarios();
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensaje('Ha existido un problema al modificar el registro.','OK');", true);
                    }
                    break;
            }
        }

        protected void gvUsuarios_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // DataItem is null for rows not bound to a record, such as the header, so the null
            // check limits the icon change to data rows.
            spUsuarios_Consultar_Result UsuarioInac = (spUsuarios_Consultar_Result)e.Row.DataItem;

            if (UsuarioInac != null && UsuarioInac.IdEstado == 2)
            {
                ((ImageButton)e.Row.Cells[7].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
            }
        }
        
    }
} 
