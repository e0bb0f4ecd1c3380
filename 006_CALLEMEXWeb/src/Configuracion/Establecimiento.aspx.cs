/*
 * Lists a company's establishments in a grid and sends the user to the edit page, or toggles an
 * establishment's state. Page_Load picks the company. A NCompania_id handed over in Session is
 * moved into ViewState for all later postbacks; otherwise the logged-in user's company is used.
 * CargaGridEstablecimiento binds the grid for that company and is run again after each change, so
 * the grid shows stored data. The new and edit actions put NEstablecimiento_id and NCompania_id in
 * Session before redirecting to NEstablecimiento.aspx, which reads them there.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Configuracion
{
    public partial class Establecimiento : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Permisos

            // Both checks run on every request, on first load and on postback. Response.Redirect
            // ends the response, so nothing below runs for a user who has no session or holds
            // neither query role.
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("ESTB_CONS") && !CALLEMEX.Web.Funciones.Funciones.ExisteRol("ESTBA_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }
            #endregion
            
            if (!Page.IsPostBack)
            {
                LoggedUser LUser = (LoggedUser)Session["LoggedUser"];
                // The id is moved from Session to ViewState and removed from Session, so it
                // belongs to this page instance only. A later direct visit finds no Session value,
                // falls back to the user's own company and hides the back button.
                if (Session["NCompania_id"] != null)
                {
                    this.ViewState["NCompania_id"] = Session["NCompania_id"];
                    Session.Remove("NCompania_id");
                    CargaGridEstablecimiento(0, Convert.ToInt32(this.ViewState["NCompania_id"]));
                    this.btnRegresar.Visible = true;
                }
                else
                {
                    CargaGridEstablecimiento(0, LUser.IdCompania);
                    this.btnRegresar.Visible = false;
                }
                
                //manejo de roles de modificar y bloquear
                lkNuevo.Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("ESTB_CREA");
                // Column 3 is also the cell whose image gvEstablecimiento_RowDataBound swaps, so
                // these indexes and that method must keep pointing at the same columns of the
                // grid's markup.
                gvEstablecimiento.Columns[2].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("ESTB_MODI");
                gvEstablecimiento.Columns[3].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("ESTB_BLOQ");
            }
            else 
            {
                // The postback branch reacts only when the form field named by postEventSourceID
                // equals "SaveSubmitOK". Other postbacks leave the grid to its view state and
                // event handlers.
                string eventSourceId = string.Empty;
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != string.Empty)
                {
                    eventSourceId = Request.Form[postEventSourceID];

                    if (eventSourceId == "SaveSubmitOK")
                    {
                        LoggedUser LUser = (LoggedUser)Session["LoggedUser"];
                        // With a company id in ViewState, the grid is reloaded for that company
                        // and the back button is kept visible; otherwise the user's company is
                        // used.
                        if (this.ViewState["NCompania_id"] != null)
                        {
                            CargaGridEstablecimiento(0, Convert.ToInt32(this.ViewState["NCompania_id"]));
                            this.btnRegresar.Visible = true;
                            return;
                        }
                        else
                        {
                            CargaGridEstablecimiento(0, LUser.IdCompania);
                        }
                    }
                }
            }
        }

        #region Metodos

        /// <summary>
        /// Every caller here passes 0 as the establishment id. On a null list nothing is bound and
        /// the grid keeps its previous rows; on an empty list the no-data panel is shown. The
        /// return value is always true.
        /// </summary>
        private bool CargaGridEstablecimiento(int IdEstablecimiento, int IdCompania)
        {
            LoggedUser LUser = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
            List<CALLEMEX.DLL.spEstablecimiento_Consultar_Result> gvLista = new List<CALLEMEX.DLL.spEstablecimiento_Consultar_Result>();

            gvLista = C.Establecimiento_Consultar(IdEstablecimiento, IdCompania);

            if (gvLista != null)
            {
                gvEstablecimiento.DataSource = gvLista;
                gvEstablecimiento.DataBind();

                if (gvEstablecimiento.Rows.Count > 0)
                {
                    // Setting TableSection renders the header row inside a thead element, and this
                    // is guarded by the row count so it runs only when rows were bound.
                    gvEstablecimiento.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else 
                {
                    PnlNoData.Visible = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when any row's IdEstablecimiento data key converts to the given number.
        /// Keys with no value are skipped, and an empty grid gives false. On a postback the keys
        /// come from view state unless the grid was rebound first.
        /// </summary>
        private bool EstablecimientoEnGrid(int IdEstablecimiento)
        {
            foreach (DataKey key in gvEstablecimiento.DataKeys)
            {
                if (key["IdEstablecimiento"] != null && Convert.ToInt32(key["IdEstablecimiento"]) == IdEstablecimiento)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Botones

        public void lkNuevo_Click(object sender, EventArgs e)
        {
            // An id of 0 makes NEstablecimiento open an empty form and take the
            // Establecimiento_Registrar path on save. The company id may be null here, in which
            // case that page uses the logged-in user's company.
            Session["NEstablecimiento_id"] = 0;
            Session["NCompania_id"] = this.ViewState["NCompania_id"];
            Response.Redirect("/Configuracion/NEstablecimiento.aspx");
        }

        #endregion
        
        #region GridView
        protected void gvEstablecimiento_RowCommand(System.Object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            //Determine the RowIndex of the Row whose Button was clicked.
            int rowIndex = 0;
            // CommandArgument must be a numeric string, because int.Parse throws on anything else.
            rowIndex = int.Parse(e.CommandArgument.ToString());

            string Accion = e.CommandName;
            switch (Accion)
            {
                case "Editar":
                    {
                        // The cast unboxes the data key, so IdEstablecimiento must be bound as an
                        // int for this line not to throw.
                        Session["NEstablecimiento_id"] =((int)gvEstablecimiento.DataKeys[rowIndex]["IdEstablecimiento"]);
                        Session["NCompania_id"] = this.ViewState["NCompania_id"];
                        Response.Redirect("/Configuracion/NEstablecimiento.aspx");                       
                    }
                    break;
                case "ModificarEstado":
                    {
                        CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
                        LoggedUser LUser = (LoggedUser)Session["LoggedUser"]; 

                        // The state change is attempted only when the grid check passes. On
                        // success the confirmation dialog is shown and the grid is rebound for the
                        // same company the page was opened with; on any failure only the error
                        // dialog is shown, with no rebind.
                        if (EstablecimientoEnGrid(rowIndex) && C.Establecimiento_ModificarEstado(rowIndex))
                        {
                            if (this.ViewState["NCompania_id"] != null)
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                                CargaGridEstablecimiento(0, Convert.ToInt32(this.ViewState["NCompania_id"]));
                                this.btnRegresar.Visible = true;
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                                CargaGridEstablecimiento(0, LUser.IdCompania);
                            }
                        }
                        else
                        {
                          ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true); 
                        }
                    }
                    break;
            }
        }

        protected void gvEstablecimiento_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // DataItem is null for header and footer rows, so only data rows reach the state
            // check.
            CALLEMEX.DLL.spEstablecimiento_Consultar_Result data = (CALLEMEX.DLL.spEstablecimiento_Consultar_Result)e.Row.DataItem;
            if (data != null)
            {
                // An IdEstado of 2 swaps the image of the control at index 1 in cell 3 to the
                // closed-lock icon; rows in any other state keep the image set in the markup.
                if (data.IdEstado == 2)
                {
                    ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
                }

            }
        }
        #endregion

        public void btnRegresar_Click(object sender, EventArgs e)
        {
            // Returns to the company list. The button is visible only when the page was opened
            // with a company id taken from Session.
            Response.Redirect("/Administracion/Companias.aspx");
        }
    }
}
