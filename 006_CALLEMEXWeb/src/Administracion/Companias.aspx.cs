/*
 * Lists companies in a grid and routes each row button to a company setup page. Page_Load checks
 * the session and the CIA_CONS role, then on first load binds the grid and shows the create button
 * and four columns by role. Every navigation command stores the row's IdCompania in
 * Session["NCompania_id"] and redirects, so the target pages share one session key.
 * ModificarEstado calls Companias_ModificarEstado and rebinds. gvCompania_RowDataBound sets the
 * lock icon.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using CALLEMEX.DLL;

namespace CALLEMEX.Web.Administracion
{
    public partial class Companias : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Each redirect ends the request, so later checks and loading run only after the
            // earlier ones pass.
            if (CALLEMEX.Web.Funciones.Funciones.ValidaSesion() == false) Response.Redirect("../Login.aspx");
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("CIA_CONS")) Response.Redirect("../ErrorPermisos.aspx");

            if (!Page.IsPostBack)
            {
                CargaGridCompania();

                lkNuevo.Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CIA_CREA");

                // Indexes must match the markup: column 7 is shown by CIA_MODI, and column 10 by
                // CIA_BLOQ; column 10 holds the lock button that gvCompania_RowDataBound reaches
                // by index.
                gvCompania.Columns[7].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CIA_MODI");
                gvCompania.Columns[10].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CIA_BLOQ");

                gvCompania.Columns[9].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CTCM_CONS");
                gvCompania.Columns[8].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("CONFC_CONS");
            }
            else
            {
                string eventArgument = string.Empty;
                // A postback whose __EVENTARGUMENT is SaveSubmitOK rebinds the grid; other
                // postbacks keep the grid from view state.
                if (Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"] != string.Empty)
                {
                    eventArgument = Request.Form["__EVENTARGUMENT"];

                    if (eventArgument == "SaveSubmitOK")
                    {
                        CargaGridCompania();
                    }
                }
            }
        }

        private bool CargaGridCompania()
        {
            LoggedUser login = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion _Compania = new CALLEMEX.DLL.Configuracion();

            List<spCompanias_Consultar_Result> Datos = new List<spCompanias_Consultar_Result>();
            // Unlike the client list, this query takes no company from the logged-in user; it is
            // always called with 0 and true.
            Datos = _Compania.Companias_Consultar(0, true);

            if (Datos != null)
            {
                gvCompania.DataSource = Datos;
                gvCompania.DataBind();

                // HeaderRow is null when nothing was bound, hence the row-count guard before
                // moving it into <thead>.
                if (gvCompania.Rows.Count > 0)
                {
                    gvCompania.HeaderRow.TableSection = TableRowSection.TableHeader;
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
            Session["NCompania_id"] = 0;
            Response.Redirect("/Administracion/NCompanias.aspx");
        }

        protected void gvCompania_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int commandArgs = 0;
            // int.Parse throws on a non-numeric argument. The navigation commands use the value as
            // a DataKeys row index.
            commandArgs = int.Parse(e.CommandArgument.ToString());

            switch (e.CommandName)
            {
                // Each navigation case writes the same session key, so the destination page is the
                // only difference between them.
                case "Editar":
                    Session["NCompania_id"] = (int)gvCompania.DataKeys[commandArgs]["IdCompania"];
                    Response.Redirect("/Administracion/NCompanias.aspx");
                    break;
                case "ConfiguracionRecepcion":
                    Session["NCompania_id"] = (int)gvCompania.DataKeys[commandArgs]["IdCompania"];
                    Response.Redirect("/Configuracion/CompaniasCredenciales.aspx");
                    break;
                case "Establecimiento":
                    Session["NCompania_id"] = (int)gvCompania.DataKeys[commandArgs]["IdCompania"];
                    Response.Redirect("/Configuracion/Establecimiento.aspx");
                    break;
                case "ConfiguracionEmision":
                    Session["NCompania_id"] = (int)gvCompania.DataKeys[commandArgs]["IdCompania"];
                    Response.Redirect("/Configuracion/CompaniaTipoComprobantes.aspx");
                    break;
                case "ModificarEstado":
                    CALLEMEX.DLL.Configuracion _Compania = new CALLEMEX.DLL.Configuracion();

                    // The parsed argument goes to Companias_ModificarEstado directly, not through
                    // DataKeys. Success rebinds the grid so the lock icon follows the new state.
                    if (_Compania.Companias_ModificarEstado(commandArgs)) 
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                        CargaGridCompania();
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true);
                    }
                    break;
            }
        }

        protected void gvCompania_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // The as cast yields null for header and footer rows, so only data rows with IdEstado
            // 2 get the closed padlock in cell 10.
            spCompanias_Consultar_Result Dato = (e.Row.DataItem as spCompanias_Consultar_Result);

            if (Dato != null && Dato.IdEstado == 2)
            {
                ((ImageButton)e.Row.Cells[10].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
            }
        }
    }
}
