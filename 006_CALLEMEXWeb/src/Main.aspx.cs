/*
 * Builds the dashboard for the signed-in user and serves chart data to client script. Page_Load
 * checks the session and fills the status grid through CargaGridEstadoComprobantes. It then reads
 * document totals, the client count and the sales total from Administracion and writes them into
 * labels. The static Comprobantes page method is called separately, reads the same session user
 * and returns document counts as JSON. Every query receives the user's IdCompania; when IdPerfil
 * is 2 the user's Cedula is also passed, otherwise an empty string takes its place.
 */
using CALLEMEX.DLL;
using CALLEMEX.Web.Funciones;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Entity.Core.Objects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Services.Description;
using System.Web.UI.HtmlControls;

namespace CALLEMEX.Web
{
    public partial class Main : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Funciones.Funciones.ValidaSesion())
            {
                // The single-argument Response.Redirect ends the response, so none of the code
                // below runs for a request without a valid session.
                Response.Redirect("Login.aspx");
            }
            // The grid is bound before the totals are queried, so it is still filled when the
            // dashboard query below fails and only its error modal is shown.
            CargaGridEstadoComprobantes();

            // IdPerfil, IdCompania, IdEmpresa and Cedula from this session object choose the
            // arguments of every data call on the page.
            LoggedUser u = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
            spDashboardTotal_Consultar_Result dashboard = new spDashboardTotal_Consultar_Result();
            try
            {
                // Profile 2 passes the user's Cedula as the third argument and any other profile
                // passes an empty string; FirstOrDefault keeps only the first returned row.
                if (u.IdPerfil == 2)
                {
                    dashboard = admin.Dashboard_Consultar(u.IdCompania, u.IdEmpresa, u.Cedula).FirstOrDefault();
                }
                else
                {
                    dashboard = admin.Dashboard_Consultar(u.IdCompania, u.IdEmpresa, "").FirstOrDefault();
                }
                
            }
            catch (Exception ex)
            {
                // A failure is shown in the browser by registering a startup script that calls the
                // client-side FnModalMensaje with texts looked up by key, plus the inner
                // exception. Execution then continues with dashboard still the empty instance
                // created above.
                ScriptManager.RegisterStartupScript(this, this.GetType(),
                 "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" +
                    Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al Consultar el Dashboard..." + ex.InnerException + "');", true);
            }
            // Each line handles one total: a null value is set to 0 on the result object and the
            // label keeps its markup text, while a value such as 12 is written to the label as
            // "12".
            if (u.IdPerfil == 1)
            {
                if (dashboard.TOTALFACTURA == null) dashboard.TOTALFACTURA = 0; else lblFactura.Text = dashboard.TOTALFACTURA.ToString();
                if (dashboard.TOTALNOTACREDITO == null) dashboard.TOTALNOTACREDITO = 0; else lblNotaCredito.Text = dashboard.TOTALNOTACREDITO.ToString();
                if (dashboard.TOTALNOTADEBITO == null) dashboard.TOTALNOTADEBITO = 0; else lblNotaDebito.Text = dashboard.TOTALNOTADEBITO.ToString();
                if (dashboard.TOTALGUIAREMISION == null) dashboard.TOTALGUIAREMISION = 0; else lblGuiaRemision.Text = dashboard.TOTALGUIAREMISION.ToString();
                if (dashboard.TOTALCOMPROBANTERETENCION == null) dashboard.TOTALCOMPROBANTERETENCION = 0; else lblRetenciones.Text = dashboard.TOTALCOMPROBANTERETENCION.ToString();
                if (dashboard.TOTALLIQUIDACIONCOMPRAS == null) dashboard.TOTALLIQUIDACIONCOMPRAS = 0; else lblLiquidacionCompras.Text = dashboard.TOTALLIQUIDACIONCOMPRAS.ToString();
                if (dashboard.TOTALRECEPCIONFACTURA == null) dashboard.TOTALRECEPCIONFACTURA = 0; else lblRecepcionFactura.Text = dashboard.TOTALRECEPCIONFACTURA.ToString();
                if (dashboard.TOTALRECEPCIONNOTACREDITO == null) dashboard.TOTALRECEPCIONNOTACREDITO = 0; else lblRecepcionNotaCredito.Text = dashboard.TOTALRECEPCIONNOTACREDITO.ToString();
                if (dashboard.TOTALRECEPCIONNOTADEBITO == null) dashboard.TOTALRECEPCIONNOTADEBITO = 0; else lblRecepcionNotaDebito.Text = dashboard.TOTALRECEPCIONNOTADEBITO.ToString();
                if (dashboard.TOTALRECEPCIONGUIAREMISION == null) dashboard.TOTALRECEPCIONGUIAREMISION = 0; else lblRecepcionGuiaRemision.Text = dashboard.TOTALRECEPCIONGUIAREMISION.ToString();
                if (dashboard.TOTALRECEPCIONCOMPROBANTERETENCION == null) dashboard.TOTALRECEPCIONCOMPROBANTERETENCION = 0; else lblRecepcionRetencion.Text = dashboard.TOTALRECEPCIONCOMPROBANTERETENCION.ToString();
                if (dashboard.TOTALRECEPCIONLIQUIDACIONCOMPRAS == null) dashboard.TOTALRECEPCIONLIQUIDACIONCOMPRAS = 0; else lblRecepcionLiquidacionCompras.Text = dashboard.TOTALRECEPCIONLIQUIDACIONCOMPRAS.ToString();
            }
            else
            {
                // Every profile other than 1 goes through this branch, which applies the same
                // per-total rule to the same labels.
                if (dashboard.TOTALFACTURA == null) dashboard.TOTALFACTURA = 0; else lblFactura.Text = dashboard.TOTALFACTURA.ToString();
                if (dashboard.TOTALNOTACREDITO == null) dashboard.TOTALNOTACREDITO = 0; else lblNotaCredito.Text = dashboard.TOTALNOTACREDITO.ToString();
                if (dashboard.TOTALNOTADEBITO == null) dashboard.TOTALNOTADEBITO = 0; else lblNotaDebito.Text = dashboard.TOTALNOTADEBITO.ToString();
                if (dashboard.TOTALGUIAREMISION == null) dashboard.TOTALGUIAREMISION = 0; else lblGuiaRemision.Text = dashboard.TOTALGUIAREMISION.ToString();
                if (dashboard.TOTALCOMPROBANTERETENCION == null) dashboard.TOTALCOMPROBANTERETENCION = 0; else lblRetenciones.Text = dashboard.TOTALCOMPROBANTERETENCION.ToString();
                if (dashboard.TOTALLIQUIDACIONCOMPRAS == null) dashboard.TOTALLIQUIDACIONCOMPRAS = 0; else lblLiquidacionCompras.Text = dashboard.TOTALLIQUIDACIONCOMPRAS.ToString();
                if (dashboard.TOTALRECEPCIONFACTURA == null) dashboard.TOTALRECEPCIONFACTURA = 0; else lblRecepcionFactura.Text = dashboard.TOTALRECEPCIONFACTURA.ToString();
                if (dashboard.TOTALRECEPCIONNOTACREDITO == null) dashboard.TOTALRECEPCIONNOTACREDITO = 0; else lblRecepcionNotaCredito.Text = dashboard.TOTALRECEPCIONNOTACREDITO.ToString();
                if (dashboard.TOTALRECEPCIONNOTADEBITO == null) dashboard.TOTALRECEPCIONNOTADEBITO = 0; else lblRecepcionNotaDebito.Text = dashboard.TOTALRECEPCIONNOTADEBITO.ToString();
                if (dashboard.TOTALRECEPCIONGUIAREMISION == null) dashboard.TOTALRECEPCIONGUIAREMISION = 0; else lblRecepcionGuiaRemision.Text = dashboard.TOTALRECEPCIONGUIAREMISION.ToString();
                if (dashboard.TOTALRECEPCIONCOMPROBANTERETENCION == null) dashboard.TOTALRECEPCIONCOMPROBANTERETENCION = 0; else lblRecepcionRetencion.Text = dashboard.TOTALRECEPCIONCOMPROBANTERETENCION.ToString();
                if (dashboard.TOTALRECEPCIONLIQUIDACIONCOMPRAS == null) dashboard.TOTALRECEPCIONLIQUIDACIONCOMPRAS = 0; else lblRecepcionLiquidacionCompras.Text = dashboard.TOTALRECEPCIONLIQUIDACIONCOMPRAS.ToString();
            }
            // getCliente receives both company identifiers; only the number of returned items is
            // used.
            var getAllcompanies = admin.getCliente(u.IdCompania, u.IdEmpresa);
            DateTime fromTimer = DateTime.Today.AddDays(-30);
            var dateComp = fromTimer.Date;

            // An empty result shows "0"; otherwise the count becomes the label text, so 37 clients
            // show "37".
            if (getAllcompanies.Count() != 0)
            {
                int total = getAllcompanies.Count();
                lblTotalClientes.Text = total.ToString();
            }
            else
            {
                lblTotalClientes.Text = "0";
            }
            if (u.IdPerfil == 2)
            {
                // The sales total comes from the first row of Dashboard_Comprobantes, again with
                // Cedula only for profile 2.
                var comprobantesDashboard = admin.Dashboard_Comprobantes(u.IdCompania, u.Cedula).FirstOrDefault();
                // A decimal keeps its scale, so a stored 0.00 would print as "0.00"; comparing
                // with 0.00m catches any zero and shows "0", while other values are written with
                // ToString in the current culture's format.
                if (comprobantesDashboard.TOTALVENTAS != 0.00m)
                {
                    lblTotalVentas.Text = comprobantesDashboard.TOTALVENTAS.ToString();
                }
                else
                {
                    lblTotalVentas.Text = "0";
                }
            }
            else
            {
                var comprobantesDashboard2 = admin.Dashboard_Comprobantes(u.IdCompania, "").FirstOrDefault();
                if (comprobantesDashboard2.TOTALVENTAS != 0.00m)
                {
                    lblTotalVentas.Text = comprobantesDashboard2.TOTALVENTAS.ToString();
                }
                else
                {
                    lblTotalVentas.Text = "0";
                }
            }

        }

        /// <summary>
        /// Client script calls this static page method apart from page rendering, so it reads the
        /// session user through HttpContext.Current rather than the Page's Session property.
        /// </summary>
        [WebMethod]
        public static string Comprobantes()
        {
            JObject resultado = new JObject();
            LoggedUser u = (LoggedUser)HttpContext.Current.Session["LoggedUser"];
            try
            {
                CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
                List<spDashboard_Comprobantes_Result> comprobantesDashboard;
                // The same profile rule applies as on page load: Cedula for profile 2, an empty
                // string otherwise.
                if (u.IdPerfil == 2)
                {
                    comprobantesDashboard = admin.Dashboard_Comprobantes(u.IdCompania, u.Cedula);
                }
                else
                {
                    comprobantesDashboard = admin.Dashboard_Comprobantes(u.IdCompania, "");
                }
                // Each row becomes an anonymous object whose fields are all strings; concatenating
                // with "" turns a value into its text and a null into an empty string.
                var result = comprobantesDashboard.Select(r => new
                {
                    PENDIENTE = r.PENDIENTE + "",
                    DISTRIBUIDO = r.DISTRIBUIDO + "",
                    RECEPCIONADO = r.RECEPCIONADO + "",
                    ERRONEO = r.ERRONEO + "",
                    AUTORIZADOS = r.AUTORIZADOS + "",
                    FACTURA = r.FACTURA + "",
                    NOTACREDITO = r.NOTACREDITO + "",
                    NOTADEBITO = r.NOTADEBITO + "",
                    GUIAREMISION = r.GUIAREMISION + "",
                    RETENCION = r.RETENCION + "",
                    LIQUIDACIONCOMPRAS = r.LIQUIDACIONCOMPRAS + ""
                });
                // The projected rows are serialized to JSON text and stored as a string property,
                // so the client has to parse "values" a second time to get the array.
                resultado["values"] = JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                // On failure the HTTP status becomes 500 and only the exception message is
                // returned under "message"; "values" is absent.
                HttpContext.Current.Response.StatusCode = 500;
                resultado["message"] = ex.Message;
            }
            string ss = resultado.ToString();
            // The whole JObject is serialized again, so the method returns JSON text such as
            // {"values":"[...]"} rather than an object.
            return JsonConvert.SerializeObject(resultado);
        }

        #region Metodos 

        /// <summary>
        /// Fills gvComprobanteDash with the document status rows for the session user, using Cedula
        /// only for profile 2; ToList materializes the rows before binding.
        /// </summary>
        private void CargaGridEstadoComprobantes()
        {
            LoggedUser u = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
            List<spDashboard_EstadoComprobantes_Result> estadoComprobantesDashboard;
            if (u.IdPerfil == 2)
            {
                estadoComprobantesDashboard = admin.Dashboard_EstadoComprobantes(u.IdCompania, u.Cedula).ToList();
            }
            else
            {
                estadoComprobantesDashboard = admin.Dashboard_EstadoComprobantes(u.IdCompania, "").ToList();
            }
            if (estadoComprobantesDashboard != null)
            {
                gvComprobanteDash.DataSource = estadoComprobantesDashboard;
                gvComprobanteDash.DataBind();

                // With no data rows a GridView has no HeaderRow unless configured to show it when
                // empty, so the header is only touched when rows exist.
                if (gvComprobanteDash.Rows.Count > 0)
                {
                    // As TableHeader, the header row is rendered inside a thead section, separate
                    // from the body rows.
                    gvComprobanteDash.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    // With nothing to show, the grid renders empty and the no-data panel is made
                    // visible instead.
                    PnlNoData.Visible = true;
                }
            }
        }
        #endregion Metodos
    }
}
