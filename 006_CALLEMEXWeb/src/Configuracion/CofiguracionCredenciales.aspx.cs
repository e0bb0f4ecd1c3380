/*
 * Edits one company's stored credentials (RUC, additional cedula, password) and the receipt-type
 * conditions that company accepts. On first load, Page_Load takes the company id from a one-shot
 * Session hand-off, or else from the logged user's company, and keeps it in ViewState. It then
 * fills the text boxes from the first stored credential record and builds TreeView1 through
 * GenerarArbol. btnGuardarCredenciales_Click creates the credential record when ViewState holds no
 * credential id and updates it otherwise, storing the returned id so later saves become updates.
 * btnGuardarTipoComprobante_Click turns the checked tree nodes into one XML string for the
 * business layer and rebuilds the tree after a successful save.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Globalization;


namespace CALLEMEX.Web.Configuracion
{
    public partial class CofiguracionCredenciales: System.Web.UI.Page
    {
        #region Variables
     
        protected HtmlGenericControl tabCredenciales;
        protected System.Web.UI.UpdatePanel Tabs1;
        protected TextBox txtRuc;
        protected RequiredFieldValidator vtxtRuc;
        protected TextBox txtCedula;
        protected TextBox txtContrasena;
        protected RequiredFieldValidator vtxtContrasena;
        protected Button btnGuardarCredenciales;
        protected System.Web.UI.UpdatePanel Tabs2;
        /// <summary>
        /// Holds one parent node per receipt type (value = type id) and one child per condition
        /// (value = condition id). The save handler reads both values back from the nodes.
        /// </summary>
        protected TreeView TreeView1;
        protected Button btnGuardarTipoComprobante;
        protected Button btnRegresar;
                      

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
            if (!Funciones.Funciones.ExisteRol("CONF_CONS") && !Funciones.Funciones.ExisteRol("CONFC_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            if (!this.Page.IsPostBack)
            {
                CALLEMEX.DLL.LoggedUser Userdata = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
                // The company id arrives through Session and is removed at once, so refreshes and
                // postbacks rely on the ViewState copy. Without a hand-off, the logged user's own
                // company is used.
                this.ViewState["NCompania_id"] = Session["NCompania_id"] == null ? Userdata.IdCompania : Session["NCompania_id"];
                Session.Remove("NCompania_id");

                if (this.ViewState["NCompania_id"] != null)
                {
                    CALLEMEX.DLL.Configuracion NegocioConf = new CALLEMEX.DLL.Configuracion();
                    List<CALLEMEX.DLL.spCompaniasCredenciales_Consultar_Result> datos = new List<CALLEMEX.DLL.spCompaniasCredenciales_Consultar_Result>();
                    // The first argument is passed as 0 and the second is the company id; only the
                    // first returned row fills the form.
                    datos = NegocioConf.CompaniasCredenciales_Consultar(0, Convert.ToInt32(this.ViewState["NCompania_id"]));
                    GenerarArbol(Convert.ToInt32(this.ViewState["NCompania_id"]));
                    // With no stored record the boxes stay empty and no credential id is kept in
                    // ViewState, which later selects the create path.
                    if (datos != null && datos.Count > 0){
                        txtCedula.Text = datos.FirstOrDefault().CedulaAdicional;
                        txtContrasena.Text = datos.FirstOrDefault().Contrasena;
                        txtRuc.Text = datos.FirstOrDefault().Ruc;

                        // The credential id passes through Session only briefly. The ViewState
                        // copy is what btnGuardarCredenciales_Click reads to choose between create
                        // and update.
                        Session["NConfiguracionCredenciales_id"] =  datos.FirstOrDefault().IdCompaniaCredencial;
                        this.ViewState["NConfiguracionCredenciales_id"] = Session["NConfiguracionCredenciales_id"];
                        Session.Remove("NConfiguracionCredenciales_id");
                    }
                }
                else
                {
                    // Same loading as the branch above, keyed on the logged user's company instead
                    // of the ViewState value.
                    CALLEMEX.DLL.Configuracion NegocioConf = new CALLEMEX.DLL.Configuracion();
                    List<CALLEMEX.DLL.spCompaniasCredenciales_Consultar_Result> datos = new List<CALLEMEX.DLL.spCompaniasCredenciales_Consultar_Result>();
                    datos = NegocioConf.CompaniasCredenciales_Consultar(0, Userdata.IdCompania);
                    GenerarArbol(Userdata.IdCompania);
                    if (datos != null && datos.Count > 0)
                    {
                        txtCedula.Text = datos.FirstOrDefault().CedulaAdicional;
                        txtContrasena.Text = datos.FirstOrDefault().Contrasena;
                        txtRuc.Text = datos.FirstOrDefault().Ruc;

                        Session["NConfiguracionCredenciales_id"] = datos.FirstOrDefault().IdCompaniaCredencial;
                        this.ViewState["NConfiguracionCredenciales_id"] = Session["NConfiguracionCredenciales_id"];
                        Session.Remove("NConfiguracionCredenciales_id");
                    }
                }
            }
            else
            {
                string eventArg = string.Empty;
                if ((this.Request.Form[postEventSourceID] != null) && (this.Request.Form[postEventSourceID] != string.Empty))
                {
                    eventArg = this.Request.Form[postEventSourceID];
                    if (eventArg == "SaveSubmitOK")
                    {
                    }
                }
            }


        }

        /// <summary>
        /// Validates the RUC, then creates or updates the company's credential record using the ids
        /// Page_Load placed in ViewState.
        /// </summary>
        protected void btnGuardarCredenciales_Click(object sender, EventArgs e)
        {
            string ruc;
            CALLEMEX.DLL.tblCompaniaCredenciales cc_adicional = new CALLEMEX.DLL.tblCompaniaCredenciales();
            CALLEMEX.DLL.Configuracion NegocioConf = new CALLEMEX.DLL.Configuracion();
            List<CALLEMEX.DLL.spCompaniasCredenciales_Crear_Result> Resultado = new List<CALLEMEX.DLL.spCompaniasCredenciales_Crear_Result>();
            List<CALLEMEX.DLL.spCompaniasCredenciales_Modificar_Result> Resultado2 = new List<CALLEMEX.DLL.spCompaniasCredenciales_Modificar_Result>();
            
            CALLEMEX.DLL.LoggedUser Usuario     = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            
            try
            {
                // Convert.ToInt32 turns a missing ViewState entry (null) into 0, and 0 later
                // selects the create path.
                cc_adicional.IdCompaniaCredencial = Convert.ToInt32(this.ViewState["NConfiguracionCredenciales_id"]);
                // A company id of 0 falls back to the logged user's company.
                if(Convert.ToInt32(this.ViewState["NCompania_id"]) != 0)
                { 
                    cc_adicional.IdCompania = Convert.ToInt32(this.ViewState["NCompania_id"]);
                }
                else
                {
                    cc_adicional.IdCompania = Usuario.IdCompania;
                }
                // The record is tied to the user making the change and is always saved as active.
                cc_adicional.IdUsuario          = Usuario.IdUsuario;
                cc_adicional.CedulaAdicional    = txtCedula.Text;
                cc_adicional.Contrasena         = txtContrasena.Text;
                cc_adicional.Activo             = true;

                ruc = txtRuc.Text;
                // Only the first ten characters are checked as a cedula; for a 13-character RUC
                // the check sees its first ten characters, while the full text is what gets
                // stored. A RUC shorter than ten characters makes Substring throw, and the catch
                // below reports it.
                ruc = ruc.Substring(0, 10);

                if (Funciones.Funciones.FnValidaCedula(ruc))
                {
                    cc_adicional.Ruc = txtRuc.Text;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "ModalMensajeNS('La cedula ingresada no es valida');", true);
                    // Returning here leaves the stored record untouched.
                    return;
                }

                // A credential id of 0 means no record exists yet, so a new one is registered; any
                // other id is modified in place.
                if (Convert.ToInt32(this.ViewState["NConfiguracionCredenciales_id"]) == 0)
                {
                    Resultado = NegocioConf.CompaniasCredenciales_Registrar(cc_adicional);

                    if (Resultado != null)
                    {
                        // The returned id reaches ViewState only when it is positive, so a failed
                        // insert keeps the page on the create path for the next attempt.
                        Session["NConfiguracionCredenciales_id"] = Resultado.FirstOrDefault().IDCOMPANIACREDENCIAL;
                        if (Resultado.FirstOrDefault().IDCOMPANIACREDENCIAL > 0)
                        {
                            this.ViewState["NConfiguracionCredenciales_id"] = Resultado.FirstOrDefault().IDCOMPANIACREDENCIAL;
                            ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "ModalMensajeNS('Datos guardados Exitosamente','');", true);
                        }
                        else
                        { 
                            ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "ModalMensajeNS('Datos no guardados Exitosamente');", true);
                            return;
                        }
                    }
                }
                else
                {
                    Resultado2 = NegocioConf.CompaniasCredenciales_Modificar(cc_adicional);
                    // The update is judged by the id in its first result row: a positive id means
                    // the data was saved.
                    if (Resultado2.FirstOrDefault().IDCOMPANIACREDENCIAL > 0)
                    {
                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "ModalMensajeNS('Datos guardados Exitosamente','');", true);
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "ModalMensajeNS('Datos no guardados Exitosamente');", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the handler ends here, and the modal shows the inner
                // exception's text, which is empty when there is none.
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al Guardar la Configuracion..." + ex.InnerException + "');", true);
            }
        }

        /// <summary>
        /// Builds one R element per checked condition node under a CTCM root and sends the whole
        /// set in one call, so unchecked conditions are simply absent from the XML.
        /// </summary>
        public void btnGuardarTipoComprobante_Click(object sender, EventArgs e)
        {
            CALLEMEX.DLL.LoggedUser Usuario                  = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.tblRecepcionCompaniaTipoComprobante datosTipoComprobante = new CALLEMEX.DLL.tblRecepcionCompaniaTipoComprobante();
            CALLEMEX.DLL.Configuracion NegocioConf           = new CALLEMEX.DLL.Configuracion();
            bool resultado;
            XElement xmlComprobante                     = new XElement("CTCM"); 
            try
            {
                foreach (TreeNode nodoPadre in TreeView1.Nodes)
                {
                    foreach (TreeNode nodoHijo in nodoPadre.ChildNodes)
                    {
                        if (nodoHijo.Checked == true)
                        {
                            XElement tiposComprobantes = new XElement("R");
                            // IdTpC is the parent receipt-type id and CndTpCo is the condition id.
                            // EstCnd is always true here because only checked nodes reach this
                            // point.
                            tiposComprobantes.Add(new XAttribute("IdTpC", Convert.ToInt32(nodoPadre.Value)));
                            tiposComprobantes.Add(new XAttribute("CndTpCo", Convert.ToInt32(nodoHijo.Value)));
                            tiposComprobantes.Add(new XAttribute("EstCnd", nodoHijo.Checked));
                            tiposComprobantes.Add(new XAttribute("Act", true));

                            // Condition 3 carries a date. GenerarArbol renders a date input named
                            // FechaSync plus the type id inside the node text, so its value is
                            // read straight from the posted form.
                            if (nodoHijo.Value == "3")
                            {
                                string fechaInput = Request.Form["FechaSync" + nodoPadre.Value];

                                // Only an exact yyyy-MM-dd value is kept; an empty or differently
                                // formatted date leaves FechaMinSyncERP off the element.
                                if (DateTime.TryParseExact(fechaInput, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
                                {
                                    tiposComprobantes.Add(new XAttribute("FechaMinSyncERP", result));
                                }
                            }

                            xmlComprobante.Add(tiposComprobantes);
                        }
                    }

                }

                // The unboxing cast needs ViewState to hold an int; a missing entry throws and is
                // reported by the catch.
                int IdCompaniaActual            = (int)this.ViewState["NCompania_id"];
                // For one checked condition the string looks like <CTCM><R IdTpC="1" CndTpCo="3"
                // EstCnd="true" Act="true" /></CTCM>.
                resultado                       = NegocioConf.RecepcionCompaniaTipoComprobante_Modificar(IdCompaniaActual, xmlComprobante.ToString());

                if (resultado)
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "ModalMensajeNS('Datos guardados Exitosamente','');", true);
                    // Rebuilding reloads the tree from the business layer so the nodes show what
                    // was saved.
                    GenerarArbol(Convert.ToInt32(this.ViewState["NCompania_id"]));
                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "ModalMensajeNS('Datos no guardados Exitosamente');", true);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al guardar la configuracion de la recepcion de tipos de comprobantes..." + ex.InnerException + "');", true);
            }
        }
        /// <summary>
        /// Rebuilds TreeView1 for a company. It adds one parent node per receipt type returned by
        /// RecepcionCompaniaTipoComprobante_Registrar and fills each with that type's condition
        /// options for the company. Clearing the nodes first keeps repeated calls from stacking
        /// duplicate types.
        /// </summary>
        public void GenerarArbol(int IdCompania)
        {
            CALLEMEX.DLL.Configuracion NegocioTipoComprobante    = new CALLEMEX.DLL.Configuracion();
            List<CALLEMEX.DLL.spRecepcionCompaniasTipoComprobante_Crear_Result> Resultado = new List<CALLEMEX.DLL.spRecepcionCompaniasTipoComprobante_Crear_Result>();
            List<CALLEMEX.DLL.spOpcionesTipoComprobante_Consultar_Result> Resultado2 = new List<CALLEMEX.DLL.spOpcionesTipoComprobante_Consultar_Result>();
           
            try
            {
                TreeNode nuevoNodoPadre;
                TreeNode nuevoNodoCondicion;

                Resultado = NegocioTipoComprobante.RecepcionCompaniaTipoComprobante_Registrar(IdCompania);
                TreeView1.Nodes.Clear();
                for (int i = 0; i <= Resultado.Count - 1; i++)
                {
                    // Nodes[i] below relies on parents being added in the same order as this loop.
                    nuevoNodoPadre = new TreeNode(Resultado[i].Nombre, Resultado[i].IdTipoComprobante.ToString());
                    TreeView1.Nodes.Add(nuevoNodoPadre);

                    Resultado2 = NegocioTipoComprobante.OpcionesTipoComprobante_Consultar(Resultado[i].IdTipoComprobante, IdCompania);
                    for (int j = 0; j <= Resultado2.Count() - 1; j++)
                    {
                        // Condition 3 gets raw HTML as its node text so a date input shows inside
                        // the tree. Its name, FechaSync plus the type id, is what
                        // btnGuardarTipoComprobante_Click reads from the form.
                        if (Resultado2[j].IdCondicionTipoComprobante == 3)
                        {
                            DateTime? fechaMinERP = Resultado2[j].fechaMinSyncERP;
                            string fecha = "";
                            // With no stored date the input shows today's date, but the node is
                            // left unchecked.
                            if (!fechaMinERP.HasValue)
                                fecha = DateTime.Now.ToString("yyyy-MM-dd");
                            else
                                fecha = fechaMinERP.Value.ToString("yyyy-MM-dd");

                            string nombre = "Sincronizar ERP | Fecha Minima: <input id=\"txtFecha" + Resultado[i].IdTipoComprobante.ToString()
                                            +"\" name=\"FechaSync" + Resultado[i].IdTipoComprobante.ToString()
                                            + "\" style='-webkit-inner-spin-button,-webkit-calendar-picker-indicator {display: none;-webkit-appearance: none;}'" 
                                            +"  type=\"date\" value=\"" + fecha + "\" />";

                            nuevoNodoCondicion          = new TreeNode(nombre, Resultado2[j].IdCondicionTipoComprobante.ToString());
                            // For condition 3 the check state comes from whether a date is stored,
                            // not from the condition's state flag.
                            nuevoNodoCondicion.Checked  = fechaMinERP.HasValue;
                            TreeView1.Nodes[i].ChildNodes.Add(nuevoNodoCondicion);
                            
                        }
                        else
                        {
                            TreeView1.Nodes[i].ChildNodes.Add(new TreeNode(Resultado2[j].Condicion, Resultado2[j].IdCondicionTipoComprobante.ToString()));
                        
                            // ChildNodes[j] is the node just added, since each pass of this loop
                            // adds exactly one child.
                            TreeView1.Nodes[i].ChildNodes[j].Checked = Resultado2[j].EstadoCondicion;
                        }
                    }


                }

                TreeView1.ShowLines = true;
                TreeView1.ExpandAll();

            }
            catch (Exception ex)
            {
                // An exception keeps whatever nodes were already added and reports the inner
                // exception text in a modal.
                ScriptManager.RegisterStartupScript(Page, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al generar el arbol de los tipos de comprobantes..." + ex.InnerException + "');", true);
            }
        }

        /// <summary>
        /// Page method reachable from client script; its body does nothing.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static void GetDate(string fecha)
        {

        }
        #endregion

        protected void Submit_Click(object sender, EventArgs e)
        {

        }

        public void btnRegresar_Click(object sender, EventArgs e)
        {
            // Absolute path, unlike the relative redirects in Page_Load.
            Response.Redirect("/Administracion/Companias.aspx");
        }
    }
}
