/*
 * Lists the clients of the logged-in user's company in a grid and handles the row buttons.
 * Page_Load checks the session and the CLT_CONS role. On first load it binds the grid and shows
 * the create, edit and lock controls by role. gvCliente_RowCommand either passes the row's
 * IdCliente to NCliente.aspx through Session["NCliente_id"] or calls Cliente_ModificarEstado and
 * rebinds. gvCliente_RowDataBound sets the lock icon for each row.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using CALLEMEX.DLL;

namespace CALLEMEX.Web.Administracion
{
    public partial class Cliente : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            LoggedUser login = (LoggedUser)Session["LoggedUser"];

            // Response.Redirect with only a URL ends the request, so the role check runs only for
            // a valid session and the grid loads only when CLT_CONS is held.
            if (CALLEMEX.Web.Funciones.Funciones.ValidaSesion() == false) Response.Redirect("../Login.aspx");
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("CLT_CONS")) Response.Redirect("../ErrorPermisos.aspx");

           
            if (!Page.IsPostBack)
            {              
                // The grid is always filtered by the logged-in user's IdCompania, and IdCliente 0
                // is passed on every call in this page.
                CargaGridCliente(0, login.IdCompania);

                lkNuevo.Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CLT_CREA");

                // These indexes must match the markup: column 6 holds the edit button, and column
                // 7 the lock button that gvCliente_RowDataBound reaches by index.
                gvCliente.Columns[6].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CLT_MODI");
                gvCliente.Columns[7].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CLT_BLOQ");
            }
            else
            {
                string eventArgument = string.Empty;
                // ASP.NET's __doPostBack fills the __EVENTTARGET and __EVENTARGUMENT hidden
                // fields. Only a postback whose argument is SaveSubmitOK rebinds the grid; other
                // postbacks rely on view state.
                if (Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"] != string.Empty)
                {
                    eventArgument = Request.Form["__EVENTARGUMENT"];

                    if (eventArgument == "SaveSubmitOK")
                    {
                        CargaGridCliente(0, login.IdCompania);
                    }
                }
            }
        }

        private bool CargaGridCliente(int IdCliente, int IdCompania)
        {
            LoggedUser login = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Administracion _Cliente = new CALLEMEX.DLL.Administracion();

            List<spCliente_Consultar_Result> Datos = new List<spCliente_Consultar_Result>();
            Datos = _Cliente.Cliente_Consultar(IdCliente,IdCompania);

            if (Datos != null)
            {
                gvCliente.DataSource = Datos;
                gvCliente.DataBind();

                // HeaderRow exists only when rows were bound, so the header is moved into <thead>
                // only then. An empty result shows PnlNoData instead.
                if (gvCliente.Rows.Count > 0)
                {
                    gvCliente.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    PnlNoData.Visible = true;
                }
            }
            return true;
        }

        public void lkNuevo_Click(object sender, EventArgs e)
        {
            Session["NCliente_id"] = 0;
            Response.Redirect("/Administracion/NCliente.aspx");
        }

        protected void gvCliente_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int commandArgs = 0;
            // int.Parse throws if CommandArgument is not a whole number. Editar uses the value as
            // an index into DataKeys, while ModificarEstado passes it to Cliente_ModificarEstado
            // unchanged.
            commandArgs = int.Parse(e.CommandArgument.ToString());

            switch (e.CommandName)
            {
                case "Editar":
                    Session["NCliente_id"] = (int)gvCliente.DataKeys[commandArgs]["IdCliente"];
                    Response.Redirect("/Administracion/NCliente.aspx");
                    break;
                case "ModificarEstado":
                    CALLEMEX.DLL.Administracion _Cliente = new CALLEMEX.DLL.Administracion();
                    LoggedUser login = (LoggedUser)Session["LoggedUser"];

                    if (_Cliente.Cliente_ModificarEstado(commandArgs))
                    {
                        // On success the grid is rebound so the new lock icon shows at once. The
                        // failure branch shows the 2_1 and 4_2 texts and leaves the grid as it
                        // was.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);

                        CargaGridCliente(0, login.IdCompania);
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true);
                    }
                    break;
            }
        }


        protected void gvCliente_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have no DataItem, so Dato is null there. Only data rows with
            // IdEstado 2 get the closed padlock, taken as the second control of cell 7.
            spCliente_Consultar_Result Dato = (spCliente_Consultar_Result)e.Row.DataItem;

            if (Dato != null && Dato.IdEstado == 2)
            {
                ((ImageButton)e.Row.Cells[7].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
            }
        }
    }
}
