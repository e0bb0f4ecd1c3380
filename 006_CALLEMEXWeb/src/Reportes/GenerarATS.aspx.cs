/*
 * Lets the user pick a year, a month and, when the logged user's company id is 0, a company, then
 * fetches a stored annex XML string for that period and sends it to the browser as an .xml file
 * download. Page_Load fills the dropdowns only on the first request, and view state keeps them on
 * postbacks. BtnFiltrar_Click checks the selections and calls Generar, which reads the user from
 * Session["LoggedUser"] and queries Comprobantes. Generar returns null to signal a failure and an
 * empty string when no data was found.
 */
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;


namespace CALLEMEX.Web.Reportes
{
    public partial class GenerarATS : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the combos only on the first load avoids adding the same items again on
            // every postback.
            if (!Page.IsPostBack)
            {
                CargaComboAnios();
                CargaComboMeses();
                CargaComboCompanias();
            }
        }

        private void CargaComboAnios()
        {
            // Only the previous and the current year are offered, so if the current year is Y the
            // list is the placeholder, Y-1, Y.
            int actual = DateTime.Now.Year;
            int anterior = DateTime.Now.Year - 1;

            // The placeholder sits at index 0 with value "0", and BtnFiltrar_Click treats index 0
            // as not selected.
            cboAnio.Items.Add(new ListItem("-Seleccionar-", "0"));
            cboAnio.Items.Add(new ListItem(anterior.ToString(), anterior.ToString()));
            cboAnio.Items.Add(new ListItem(actual.ToString(), actual.ToString()));

        }

        private void CargaComboMeses()
        {
            cboMes.Items.Add(new ListItem("-Seleccionar-", "0"));
            // The values are the month numbers 1 to 12, which Generar parses and passes to the
            // query.
            cboMes.Items.Add(new ListItem("Enero", "1"));
            cboMes.Items.Add(new ListItem("Febrero", "2"));
            cboMes.Items.Add(new ListItem("Marzo", "3"));
            cboMes.Items.Add(new ListItem("Abril", "4"));
            cboMes.Items.Add(new ListItem("Mayo", "5"));
            cboMes.Items.Add(new ListItem("Junio", "6"));
            cboMes.Items.Add(new ListItem("Julio", "7"));
            cboMes.Items.Add(new ListItem("Agosto", "8"));
            cboMes.Items.Add(new ListItem("Septiembre", "9"));
            cboMes.Items.Add(new ListItem("Octubre", "10"));
            cboMes.Items.Add(new ListItem("Noviembre", "11"));
            cboMes.Items.Add(new ListItem("Diciembre", "12"));
        }

        /// <summary>
        /// Only users whose IdCompania is 0 get the company panel and list; for other users Generar
        /// takes the company from the session user instead.
        /// </summary>
        private void CargaComboCompanias()
        {
            LoggedUser Usuario = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion cn = new CALLEMEX.DLL.Configuracion();
            List<spCompanias_Consultar_Result> Companias = new List<spCompanias_Consultar_Result>();
            //Verificamos si la compañía es la principal
            if (Usuario.IdCompania == 0)
            {
                PnlCompania.Visible = true;
                try
                {
                    Companias = cn.Companias_Consultar(Usuario.IdCompania, true);
                    if (Companias.Count > 0)
                    {
                        foreach (var item in Companias)
                        {
                            cboCompania.Items.Add(new ListItem(item.Nombre, item.IdCompania.ToString()));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message comes from the inner exception when there is one, and it is
                    // JavaScript-encoded so quotes in it cannot break the injected script call.
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensaje('Ocurrio un problema cargando compañía. Detalle: " + HttpUtility.JavaScriptStringEncode((ex.InnerException ?? ex).Message) + "','OK');", true);
                }
            }
        }

        protected void BtnFiltrar_Click(object sender, EventArgs e)
        {

            // Index 0 is the placeholder in both combos, so each must be above 0.
            if (cboAnio.SelectedIndex > 0 && cboMes.SelectedIndex > 0)
            {
                string ATSCadena = Generar();
                if ((ATSCadena != null))
                {
                    // An empty string means no record was found, and then nothing is written and
                    // no message is shown.
                    if (ATSCadena != "")
                    {
                        //Descargar el archivo XML                    
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(ATSCadena);

                        // SelectedItem is turned into its display text, so the name is "ATS", then
                        // the year text, then the month name, such as "Marzo", then ".xml".
                        string nombre = "ATS" + cboAnio.SelectedItem + cboMes.SelectedItem + ".xml";

                        //Convertir el XML a un Arreglo de Bits
                        byte[] xmlBits = System.Text.Encoding.UTF8.GetBytes(doc.InnerXml);
                        // Download the XML file to the client computer
                        Response.Clear();
                        Response.AddHeader("content-disposition", string.Format("attachment; filename={0}", nombre));
                        Response.ContentType = "application/octet-stream";
                        Response.BinaryWrite(xmlBits);
                        Response.Flush();
                        // Ending the response stops the page so no page HTML is appended after the
                        // file bytes.
                        Response.End();
                    }

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensajeNS('Ocurrio un problema al generar ATS','');", true);
                    //Se informa de la anomalia
                }
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "ModalMensajeNS('Debe seleccionar los parametros respectivos','');", true);
            }
        }

        /// <summary>
        /// Returns null when the query throws, an empty string when the query returns no row, and
        /// otherwise the ATS text of the result.
        /// </summary>
        private string Generar()
        {
            LoggedUser Usuario = (LoggedUser)Session["LoggedUser"];
            Comprobantes cmp = new Comprobantes();
            spAnexoTransaccionalXML_Consultar_Result ATS;

            string AtsString = "";          
            int IdCompania = 0;

            if (Usuario.IdCompania == 0)
            {
                // Users of company 0 choose the company in the combo, and its value is the
                // IdCompania.
                IdCompania = int.Parse(cboCompania.SelectedValue.ToString());
            }
            else
            {
                IdCompania = Usuario.IdCompania;
            }

            try
            {
                ATS = cmp.AnexoTransaccionalXML_Consultar(IdCompania, int.Parse(cboAnio.SelectedValue), int.Parse(cboMes.SelectedValue));
                if (ATS != null)
                {
                    AtsString = ATS.ATS;
                }
            }
            catch (Exception)
            {
                return null;
            }
            return AtsString;
        }
    }
}
