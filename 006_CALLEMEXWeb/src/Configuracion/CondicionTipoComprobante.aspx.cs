/*
 * Lists every receipt-type condition in gvCondicion for users with the CTC_CONS role. The New link
 * and the modify and block columns are shown only to users holding the matching create, modify and
 * block roles. Creating or editing passes a condition id to NCondicionTipoComprobante.aspx through
 * Session, 0 for a new entry. Toggling a condition's state calls the business layer and reloads
 * the grid. A postback carrying SaveSubmitOK also reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CALLEMEX.Web.Configuracion
{
    public partial class CondicionTipoComprobante : System.Web.UI.Page
    {
        #region Variables Globales
        protected LinkButton lkNuevo;
        protected System.Web.UI.WebControls.Panel PnlNoData;
        protected GridView gvCondicion;
        #endregion

        #region Eventos
        protected void Page_Load(object sender, EventArgs e)
        {
            // Validar que exista usuario firmado
            if (!Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }

            // Validar que el usuario tenga acceso a este formulario
            if (!Funciones.Funciones.ExisteRol("CTC_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            if (!this.Page.IsPostBack)
            {
                // The column indexes 2 and 3 below must match the grid's column layout, and
                // gvCondicion_RowDataBound also reaches into column 3.
                CargaGridCondicionTipoComprobante();
                //Opciones
                lkNuevo.Visible = Funciones.Funciones.ExisteRol("CTC_CREA");
                // Modificar
                gvCondicion.Columns[2].Visible= Funciones.Funciones.ExisteRol("CTC_MODI");
                // Bloquear
                gvCondicion.Columns[3].Visible= Funciones.Funciones.ExisteRol("CTC_BLOQ");
            }
            else
            {
                string eventArg = string.Empty;
                if ((this.Request.Form[postEventSourceID] != null) && (this.Request.Form[postEventSourceID] != string.Empty))
                {
                    eventArg = this.Request.Form[postEventSourceID];
                    if (eventArg == "SaveSubmitOK")
                    {
                        CargaGridCondicionTipoComprobante();
                    }
                }
            }
        }

        /// <summary>
        /// Loads every condition (argument 0) and binds it to the grid; the method returns true on
        /// every path. A null result leaves the grid as it was.
        /// </summary>
        private bool CargaGridCondicionTipoComprobante()
        {
            CALLEMEX.DLL.LoggedUser Userdata = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];

            CALLEMEX.DLL.Configuracion NegocioConf = new CALLEMEX.DLL.Configuracion();
            List<CALLEMEX.DLL.spCondicionTipoComprobante_Consultar_Result> Resultado = new List<CALLEMEX.DLL.spCondicionTipoComprobante_Consultar_Result>();
            Resultado = NegocioConf.CondicionTipoComprobante_Consultar(0);

            if (Resultado != null)
            {
                gvCondicion.DataSource = Resultado;
                gvCondicion.DataBind();

                // Marking the header row as a thead needs at least one bound row; with none, the
                // empty-data panel is shown instead.
                if (gvCondicion.Rows.Count > 0)
                {
                    // Para el redering de thead y tbody, y mostrar el scroll en el grid
                    gvCondicion.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    PnlNoData.Visible = true;
                }
            }
            return true;
        }
        #endregion

        #region ControlEventos


        public void lkNuevo_Click(object sender, EventArgs e)
        {
            // 0 is the id handed over for a new entry, while the Editar command hands over the
            // row's real id.
            Session["NCondicionTipoComprobante_id"] = 0;
            Response.Redirect("/Configuracion/NCondicionTipoComprobante.aspx");
        }

        protected void gvCondicion_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int Index = 0;
            // CommandArgument holds the grid row index, which is then used to look up the row's
            // data key.
            Index = int.Parse(e.CommandArgument.ToString());
            switch (e.CommandName)
            {
                case "Editar":
                    // The id comes from DataKeys, so the grid must list IdCondicionTipoComprobante
                    // among its key names.
                    Session["NCondicionTipoComprobante_id"] = (int)gvCondicion.DataKeys[Index]["IdCondicionTipoComprobante"];
                    Response.Redirect("/Configuracion/NCondicionTipoComprobante.aspx");
                    break;
                case "ModificarEstado":
                    CALLEMEX.DLL.Configuracion Negocio = new CALLEMEX.DLL.Configuracion();
                    if (Negocio.CondicionTipoComprobante_ModificarEstado(Index))
                    {
                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                        // Rebinding shows the new state, including the padlock icon set in
                        // gvCondicion_RowDataBound.
                        CargaGridCondicionTipoComprobante();
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true);
                    }
                    break;
                default:
                    break;
            }
        }
        protected void gvCondicion_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // DataItem is set only for data rows while binding; header and footer rows give null
            // and are skipped.
            CALLEMEX.DLL.spCondicionTipoComprobante_Consultar_Result rowView = (CALLEMEX.DLL.spCondicionTipoComprobante_Consultar_Result)e.Row.DataItem;

            if (rowView != null)
                if (rowView.IdEstado == 2)
                    ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";

        }

        #endregion

    }
}
