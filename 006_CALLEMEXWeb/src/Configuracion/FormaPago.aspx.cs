/*
 * Lists the payment methods in a grid for users holding the FRMP_CONS role and sends them to
 * NFormaPago.aspx to create or edit one, passing the chosen id through Session["NFormaPago_id"].
 * Status changes happen in place through the grid's row command, which then reloads the grid.
 * RowDataBound swaps in a padlock icon for rows whose state is 2.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Configuracion
{
    public partial class FormaPago : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Permisos
            LoggedUser LUser = (LoggedUser)Session["LoggedUser"];
            // The session check runs before the role check, so a user without a valid session goes
            // to the login page rather than the permissions error page.
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("FRMP_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }
            #endregion

            if (!Page.IsPostBack)
            {                
                CargaGridFormaPago(0);
                
                //manejo de roles de modificar y bloquear
                lkNuevo.Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("FRMP_CREA");
                // Columns 2 and 3 hold the edit and lock buttons, so a user without FRMP_MODI or
                // FRMP_BLOQ never sees those row commands.
                gvFormaPago.Columns[2].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("FRMP_MODI");
                gvFormaPago.Columns[3].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("FRMP_BLOQ");
            }
            else 
            {
                string eventSourceId = string.Empty;
                // Handles postbacks whose event target is "SaveSubmitOK" by reloading the grid,
                // and ignores all other postbacks here.
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != string.Empty)
                {
                    eventSourceId = Request.Form[postEventSourceID];

                    if (eventSourceId == "SaveSubmitOK")
                    {
                        CargaGridFormaPago(0);
                    }
                }
            }
        }

        #region Metodos

        /// <summary>
        /// Binds the grid to FormaPago_Consultar(IdFormaPago); every caller here passes 0. A null
        /// list leaves the grid as it was, and the method returns true in every case.
        /// </summary>
        private bool CargaGridFormaPago(int IdFormaPago)
        {
            LoggedUser LUser = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
            List<CALLEMEX.DLL.spFormaPago_Consultar_Result> gvLista = new List<CALLEMEX.DLL.spFormaPago_Consultar_Result>();

            gvLista = C.FormaPago_Consultar(IdFormaPago);

            if (gvLista != null)
            {
                gvFormaPago.DataSource = gvLista;
                gvFormaPago.DataBind();

                if (gvFormaPago.Rows.Count > 0)
                {
                    // Marks the first row as the header row, so it renders inside a thead section.
                    gvFormaPago.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else 
                {
                    // Nothing in this page sets PnlNoData back to hidden once it has been shown.
                    PnlNoData.Visible = true;
                }
            }
            return true;
        }

        #endregion

        #region Botones

        public void lkNuevo_Click(object sender, EventArgs e)
        {
            // Stores 0 as the id. The Editar case stores a real IdFormaPago key in the same
            // session entry.
            Session["NFormaPago_id"] = 0;
            Response.Redirect("/Configuracion/NFormaPago.aspx");
        }

        #endregion
        
        #region GridView
        protected void gvFormaPago_RowCommand(System.Object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            //Determine the RowIndex of the Row whose Button was clicked.
            int rowIndex = 0;
            // The command argument is read as a grid row index, so a value that is not an integer
            // makes int.Parse throw.
            rowIndex = int.Parse(e.CommandArgument.ToString());

            string Accion = e.CommandName;
            switch (Accion)
            {
                case "Editar":
                    {
                        // Turns the row index into the record's IdFormaPago through the grid's
                        // DataKeys, for example index 2 maps to the key of the third bound row.
                        Session["NFormaPago_id"] =((int)gvFormaPago.DataKeys[rowIndex]["IdFormaPago"]);
                        Response.Redirect("/Configuracion/NFormaPago.aspx");
                    }
                    break;
                case "ModificarEstado":
                    {
                        CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
                        LoggedUser LUser = (LoggedUser)Session["LoggedUser"]; 

                        // Passes the parsed command argument as it is. On success it shows the
                        // modal and reloads the grid, so the padlock icons reflect the new state.
                        if (C.FormaPago_ModificarEstado(rowIndex))
                        {
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                            CargaGridFormaPago(0);
                        }
                        else
                        {
                          // The failure modal uses the same script key and leaves the grid as it
                          // was.
                          ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true); 
                        }
                    }
                    break;
            }
        }
    
        protected void gvFormaPago_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            CALLEMEX.DLL.spFormaPago_Consultar_Result data = (CALLEMEX.DLL.spFormaPago_Consultar_Result)e.Row.DataItem;
            // Header and footer rows have no DataItem, so the null check skips them.
            if (data != null)
            {
                if (data.IdEstado == 2)
                {
                    ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
                }

            }
        }
        #endregion
    }
}
