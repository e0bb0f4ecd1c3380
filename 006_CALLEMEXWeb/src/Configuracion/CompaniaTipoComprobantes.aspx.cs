using CALLEMEX.DLL;
using CALLEMEX.Web.Funciones;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Web;
using System.IO;
using System.Drawing;

namespace CALLEMEX.Web.Configuracion
{
    /// <summary>
    /// Clase para la configuración de los tipos de comprobantes de la compañía
    /// </summary>
    public partial class CompaniaTipoComprobantes : System.Web.UI.Page
    {
        /// <summary>
        /// Carga inicial de la página
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so nothing below runs for a user
            // without a session.
            if (!Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }

            // The role check comes after the session check because it needs an authenticated user.
            if (!Funciones.Funciones.ExisteRol("CTCM_CONS"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            if (!(this.Page.IsPostBack))
            {
                LoggedUser usuario = (LoggedUser)Session["LoggedUser"];
                //inicializar controles
                Tab1.CssClass = "Clicked";
                MainView.ActiveViewIndex = 0;
                // The default date uses yyyy-MM-dd, which btnGuardarFirma_Click parses back with
                // DateTime.Parse.
                txtFechaHasta.Text = DateTime.Today.ToString("yyyy-MM-dd");

                // The company comes from Session when a caller set one and otherwise from the
                // logged-in user. Once stored in ViewState, every postback handler reads it from
                // there.
                this.ViewState["NCompania_id"] = Session["NCompania_id"] ?? usuario.IdCompania;
                // Removing the Session entry makes the handoff one-shot. Reopening the page
                // without a new value falls back to the user's own company.
                Session.Remove("NCompania_id");

                // This is null only when neither Session nor the user supplies a company, and the
                // page then loads no configuration.
                if (this.ViewState["NCompania_id"] != null)
                {
                    //llenar datos de seleccion del establecimiento
                    ConfigurarTipoComprobante();
                }
                else
                {
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                }
            }
            else
            {
                string postBackCaption = String.Empty;

                // A postback whose event source value is "SaveSubmitOK" leaves the page for the
                // company list instead of processing further.
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != String.Empty)
                {
                    postBackCaption = Request.Form[postEventSourceID];

                    if (postBackCaption == "SaveSubmitOK")
                    {
                        Response.Redirect("/Administracion/Companias.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Redirecciona al evento Click del Tab1
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void Tab1_Click(object sender, EventArgs e)
        {
            //Seteamos los estilos de los Tabs cuando se de click en el Tab1
            Tab1.CssClass = "Clicked";
            // The other tabs are reset so that exactly one shows the "Clicked" style.
            Tab2.CssClass = "Initial";
            Tab3.CssClass = "Initial";
            Tab4.CssClass = "Initial";

            //Seteamos el view correspondiente al Tab (Consulta) que se clickeó,
            //de esta manera el MultiView mostrará el Tab correcto
            MainView.ActiveViewIndex = 0;
            // Only this tab reloads from the database, so returning to it discards unsaved
            // checkbox and text changes.
            ConfigurarTipoComprobante();

        }

        /// <summary>
        /// Redirecciona al evento Click del Tab2
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void Tab2_Click(object sender, EventArgs e)
        {
            //Seteamos los estilos de los Tabs cuando se de click en el Tab2
            Tab1.CssClass = "Initial";
            Tab2.CssClass = "Clicked";
            Tab3.CssClass = "Initial";
            Tab4.CssClass = "Initial";

            //Seteamos el view correspondiente al Tab que se clickeó,
            //de esta manera el MultiView mostrará el Tab correcto
            MainView.ActiveViewIndex = 1;

        }

        /// <summary>
        /// Redirecciona al evento Click del Tab3
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void Tab3_Click(object sender, EventArgs e)
        {
            //Seteamos los estilos de los Tabs cuando se de click en el Tab3
            Tab1.CssClass = "Initial";
            Tab2.CssClass = "Initial";
            Tab3.CssClass = "Clicked";
            Tab4.CssClass = "Initial";

            //Seteamos el view correspondiente al Tab que se clickeó,
            //de esta manera el MultiView mostrará el Tab correcto
            MainView.ActiveViewIndex = 2;

        }

        /// <summary>
        /// Redirecciona al evento Click del Tab4
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void Tab4_Click(object sender, EventArgs e)
        {
            //Seteamos los estilos de los Tabs cuando se de click en el Tab4
            Tab1.CssClass = "Initial";
            Tab2.CssClass = "Initial";
            Tab3.CssClass = "Initial";
            Tab4.CssClass = "Clicked";

            //Seteamos el view correspondiente al Tab que se clickeó,
            //de esta manera el MultiView mostrará el Tab correcto
            MainView.ActiveViewIndex = 3;
        }


        /// <summary>
        /// Evento para guardar los tipos de comprobantes de la empresa, carga el
        /// nuevo tab para cargar los archivos
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnGuardarTipoComprobante_Click(object sender, EventArgs e)
        {
            //Instanciamos las clases
            tblCompaniaTipoComprobante objTipoComprobante = new tblCompaniaTipoComprobante();
            CALLEMEX.DLL.Configuracion objConfiguracion = new CALLEMEX.DLL.Configuracion();
            List<spTipoComprobante_Consultar_Result> lstTipoComprobante = new List<spTipoComprobante_Consultar_Result>();
            bool bandera = false;
            // Only catalog ids 1 to 5 map to a checkbox group. Any other id never sets the flag
            // and produces no element.
            lstTipoComprobante = objConfiguracion.TipoComprobante_Consultar(0);

            //Instanciamos la variable que vamos a crear
            XElement root = new XElement("CTCM");

            try
            {
                //Recorremos la lista de los tipos comprobantes
                for (int i = 0; i <= lstTipoComprobante.Count() - 1; i++)
                {
                    // The flag is reset on every pass. Otherwise a catalog row whose type is
                    // unchecked would re-add the previous type's element to the XML.
                    bandera = false;
                    if (lstTipoComprobante[i].IdTipoComprobante == 1 && ChkFactura.Checked == true)
                    {
                        //Guarda la Factura
                        objTipoComprobante.IdTipoComprobante = lstTipoComprobante[i].IdTipoComprobante;
                        objTipoComprobante.ChkRidePersonalizado = ChkRideFactura.Checked;
                        // The custom RIDE path is required whenever the type is checked, even if
                        // its custom checkbox is off. An empty box aborts the whole save before
                        // anything is registered.
                        if (txtRideFactura.Text != "")
                        {
                            objTipoComprobante.RidePersonalizado = txtRideFactura.Text;
                        }
                        else
                        {
                            //Sino ingresa mensajes al usuario 
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Por favor ingrese la ruta del Ride personalizado de la factura ya que el campo no debe estar vacío');", true);
                            return;
                        }
                        
                        // The app setting is concatenated directly with the file name, so it must
                        // end with a path separator. For example, "~/R/" gives
                        // "~/R/RptFacturaSRI.rdlc", which MapPath turns into a physical path.
                        objTipoComprobante.RideDefault = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptFacturaSRI.rdlc");
                        bandera = true;
                    }
                    else if (lstTipoComprobante[i].IdTipoComprobante == 2 && ChkNotaCredito.Checked == true)
                    {
                        //Guarda la nota de credito
                        objTipoComprobante.IdTipoComprobante = lstTipoComprobante[i].IdTipoComprobante;
                        objTipoComprobante.ChkRidePersonalizado = ChkRideNotaCredito.Checked;
                        if (txtRideNotaCredito.Text != "")
                        {
                            objTipoComprobante.RidePersonalizado = txtRideNotaCredito.Text;
                        }
                        else
                        {
                            //Sino ingresa mensajes al usuario 
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Por favor ingrese la ruta del Ride personalizado de la nota de credito ya que el campo no debe estar vacío');", true);
                            return;
                        }
                        objTipoComprobante.RideDefault = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptNotaCreditoSRI.rdlc");
                        bandera = true;
                    }
                    else if (lstTipoComprobante[i].IdTipoComprobante == 3 && ChkNotaDebito.Checked == true)
                    {
                        //Guarda la nota de debito
                        objTipoComprobante.IdTipoComprobante = lstTipoComprobante[i].IdTipoComprobante;
                        objTipoComprobante.ChkRidePersonalizado = ChkRideNotaDebito.Checked;
                        if (txtRideNotaDebito.Text != "")
                        {
                            objTipoComprobante.RidePersonalizado = txtRideNotaDebito.Text;
                        }
                        else
                        {
                            //Sino ingresa mensajes al usuario 
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Por favor ingrese la ruta del Ride personalizado de la nota de debito ya que el campo no debe estar vacío');", true);
                            return;
                        }
                        objTipoComprobante.RideDefault = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptNotaDebitoSRI.rdlc");
                        bandera = true;
                    }
                    else if (lstTipoComprobante[i].IdTipoComprobante == 4 && ChkGuiaRemision.Checked == true)
                    {
                        //Guarda la nota de la guia de remision
                        objTipoComprobante.IdTipoComprobante = lstTipoComprobante[i].IdTipoComprobante;
                        objTipoComprobante.ChkRidePersonalizado = ChkRideGuiaRemision.Checked;
                        if (txtGuiaRemision.Text != "")
                        {
                            objTipoComprobante.RidePersonalizado = txtGuiaRemision.Text;
                        }
                        else
                        {
                            //Sino ingresa mensajes al usuario 
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Por favor ingrese la ruta del Ride personalizado de la guía de remisión ya que el campo no debe estar vacío');", true);
                            return;
                        }
                        objTipoComprobante.RideDefault = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptGuiaRemisionSRI.rdlc");
                        bandera = true;
                    }
                    else if (lstTipoComprobante[i].IdTipoComprobante == 5 && ChkRetencion.Checked == true)
                    {
                        //Guarda la retención
                        objTipoComprobante.IdTipoComprobante = lstTipoComprobante[i].IdTipoComprobante;
                        objTipoComprobante.ChkRidePersonalizado = ChkRideRetencion.Checked;
                        if (txtRetencion.Text != "")
                        {
                            objTipoComprobante.RidePersonalizado = txtRetencion.Text;
                        }
                        else
                        {
                            //Sino ingresa mensajes al usuario 
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Por favor ingrese la ruta del Ride personalizado de la retención ya que el campo no debe estar vacío');", true);
                            return;
                        }
                        objTipoComprobante.RideDefault = Server.MapPath(System.Configuration.ConfigurationManager.AppSettings["RutaRDLC"] + "RptRetencionSRI.rdlc");
                        bandera = true;
                    }

                    if (bandera)
                    {
                        // Each checked type becomes one element, for example <R IdTpCp="1"
                        // ChkRd="true" RdP="..." RdD="..." Act="true" /> under <CTCM>. Bool values
                        // serialize as lowercase "true"/"false".
                        XElement element = new XElement("R");
                        element.Add(new XAttribute("IdTpCp", objTipoComprobante.IdTipoComprobante));
                        element.Add(new XAttribute("ChkRd", objTipoComprobante.ChkRidePersonalizado));
                        element.Add(new XAttribute("RdP", objTipoComprobante.RidePersonalizado));
                        element.Add(new XAttribute("RdD", objTipoComprobante.RideDefault));
                        element.Add(new XAttribute("Act", true));

                        root.Add(element);
                    }
                }
                // When no type is checked, the root is sent empty as "<CTCM />". The direct cast
                // requires the ViewState value to be a boxed int.
                if (objConfiguracion.CompaniaTipoComprobante_Registrar((int)this.ViewState["NCompania_id"], root.ToString()) != false)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Datos guardados Exitosamente');", true);
                    // Saving types is what unlocks Tab2 in the wizard sequence.
                    Tab2.Enabled = true;
                    Tab2.CssClass = "Clicked";
                    MainView.ActiveViewIndex = 1;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Datos no guardados Exitosamente');", true);
                }
            }
            catch (Exception ex)
            {
                // A null InnerException concatenates as an empty string, so the message still
                // renders.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al guardar los tipos de comprobantes..." + ex.InnerException + "');", true);
            }
            
        }

        /// <summary>
        /// Evento para cargar el logo de la empresa
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        protected void btnGuardarLogo_Click(object sender, EventArgs e)
        {
            CALLEMEX.DLL.Configuracion objTipoComprobante = new CALLEMEX.DLL.Configuracion();
            LoggedUser usuario = (LoggedUser)Session["LoggedUser"];
            spCompaniasCredenciales_Consultar_Result drDatos = new spCompaniasCredenciales_Consultar_Result();
            // This lookup runs before the try, so a failure here is not reported through the
            // modal.
            drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, Convert.ToInt32(this.ViewState["NCompania_id"])).FirstOrDefault();
            try
            {
                //Carga los archivos del logo
                if (flSubirArchivo.HasFile == true)
                {
                    string direccionArchivo, extensionImagen;
                    // The Bitmap is built before the extension check, so any non-image stream
                    // throws here and ends in the catch.
                    System.Drawing.Bitmap trueImage = new System.Drawing.Bitmap(flSubirArchivo.PostedFile.InputStream);
                    extensionImagen = System.IO.Path.GetExtension(flSubirArchivo.FileName);
                    if (extensionImagen.ToLower() == ".png" || extensionImagen.ToLower() == ".jpg" || extensionImagen.ToLower() == ".jpeg")
                    {
                        // The limit is 300 px wide by 100 px high, and it is checked before the
                        // byte size.
                        if(trueImage.Width>300 || trueImage.Height > 100)
                        {
                            Label1.Text = "La Imagen no tiene las dimensiones correctas";
                            Label1.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                        else if (flSubirArchivo.PostedFile.ContentLength > 5242880)
                        {
                            //Sino ingresa mensajes al usuario 
                            ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El tamaño de la imagen es mayor a lo permitido (5MB)');", true);
                            return;
                        }
                        else
                        {
                            // DateTime.Now.ToString() follows the server culture. With a pattern
                            // like d/M/yyyy H:mm:ss, the replacements below turn "logo.png" into
                            // "logo_d_M_yyyy_Hmmss.png". Separators other than space, ":" and "/"
                            // stay in the name.
                            string imagenTitulo = System.IO.Path.GetFileNameWithoutExtension(flSubirArchivo.FileName) + "_" + System.DateTime.Now.ToString() + System.IO.Path.GetExtension(flSubirArchivo.FileName);
                            imagenTitulo = imagenTitulo.Replace(" ", "_");
                            imagenTitulo = imagenTitulo.Replace(":", "");
                            imagenTitulo = imagenTitulo.Replace("/", "_");
                            //Enviar la ruta para guardar el archivo
                            direccionArchivo = Server.MapPath("/Images/Companias/" + imagenTitulo);
                            string ruta = "~/Images/Companias/" + imagenTitulo;
                            // Guardar el archivo en la ruta
                            flSubirArchivo.SaveAs(direccionArchivo);
                            //Si se guarda la imagen se habilita el siguiente panel para mostrar la imagen
                            if (objTipoComprobante.LogoCredenciales_Actualizar(Convert.ToInt32(this.ViewState["NCompania_id"]), ruta) != false)
                            {
                                if (this.ViewState["NCompania_id"] != null)
                                {
                                    // Navegar para mostrar los valores para mostrar la imagen
                                    drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, Convert.ToInt32(this.ViewState["NCompania_id"])).FirstOrDefault();
                                    Image1.Visible = true;
                                    // The logo is shown from the stored "~" path, which ImageUrl
                                    // resolves against the application root.
                                    string localpath = drDatos.ImagenLogo;
                                    Image1.ImageUrl = localpath;
                                    // Storing a logo unlocks Tab3, the same as skipping the logo.
                                    Tab3.Enabled = true;
                                    Tab3.CssClass = "Clicked";
                                    MainView.ActiveViewIndex = 2;
                                }
                                else
                                {
                                    // Navegar para mostrar los valores para mostrar la imagen
                                    drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, (int)usuario.IdCompania).FirstOrDefault();
                                    Image1.Visible = true;
                                    string localpath = drDatos.ImagenLogo;
                                    Image1.ImageUrl = localpath;
                                    Tab3.Enabled = true;
                                    Tab3.CssClass = "Clicked";
                                    MainView.ActiveViewIndex = 2;
                                }
                            }
                            else
                            {
                                //Sino ingresa mensajes al usuario 
                                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('No se pudo ingresar el logo de la Empresa');", true);
                                return;
                            }
                        }
                    }
                    else
                    {
                        //Sino ingresa mensajes al usuario 
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El formato de la imagen no es el correcto');", true);
                        return;
                    }
                }
                else
                {
                    // Without a file this behaves like btnOmitirLogo_Click and just moves on to
                    // the signature tab.
                    Tab3.Enabled = true;
                    Tab3.CssClass = "Clicked";
                    MainView.ActiveViewIndex = 2;
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al subir la imagen..." + ex.InnerException + "');", true);
            }
        }

        /// <summary>
        /// Evento para omitir la subida del archivo de logo
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnOmitirLogo_Click(object sender, EventArgs e)
        {
            Tab3.Enabled = true;
            Tab3.CssClass = "Clicked";
            MainView.ActiveViewIndex = 2;
        }

        /// <summary>
        /// Evento para guardar los archivos correspondientes a la firma de la empresa
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnGuardarFirma_Click(object sender, EventArgs e)
        {
            //Declaración de variables
            string Ruta, RutaCedula, RutaFirma;
            string RutaRucUpdate = "";
            string RutaCedulaUpdate = "";
            string RutaFirmaUpdate = "";
            CALLEMEX.DLL.Configuracion objTipoComprobante = new CALLEMEX.DLL.Configuracion();
            LoggedUser usuario = (LoggedUser)Session["LoggedUser"];
            spCompaniasCredenciales_Consultar_Result drDatos = new spCompaniasCredenciales_Consultar_Result();

            // Both lookups run before the try. The cast on the next line requires a boxed int in
            // ViewState, while Convert.ToInt32 accepts other numeric types.
            drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, Convert.ToInt32(this.ViewState["NCompania_id"])).FirstOrDefault();
            spEstablecimiento_Consultar_Result drDatosEstablecimiento= new spEstablecimiento_Consultar_Result();
            // FirstOrDefault returns null when no establishment exists. The success branch handles
            // that case with "001".
            drDatosEstablecimiento = objTipoComprobante.Establecimiento_Consultar(0, (int)this.ViewState["NCompania_id"]).FirstOrDefault();
            try
            {
                //Carga los archivos del RUC
                if (RucPdf.HasFile == true)
                {
                    //Obtenemos extensión del archivo que se va a subir
                    string extensionPdf = System.IO.Path.GetExtension(RucPdf.FileName);

                    //Validación para que solo se suba archivos pdf y se muestre un mensaje de alerta al formato ingresado no ser el pdf
                    if (extensionPdf.ToLower() != ".pdf")
                    {
                        //Sino ingresa mensajes al usuario 
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El formato del archivo RUC no es el correcto');", true);
                        return;
                    }
                    if (RucPdf.PostedFile.ContentLength > 2097152)//2.097.152 bytes = 2 MB   
                    {
                        //Sino ingresa mensajes al usuario 
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El tamaño del archivo RUC debe ser mayor a 2MB, Por favor seleccione otro que sea menor o igual a 2MB');", true);
                        return;
                    }

                    //Renombramos el archivo que se va a guardar y obtenemos la información del archivo seleccionado
                    string nombreArchivo = System.IO.Path.GetFileNameWithoutExtension(RucPdf.FileName) + "_" + System.DateTime.Now.ToString() + System.IO.Path.GetExtension(RucPdf.FileName);
                    nombreArchivo = nombreArchivo.Replace(" ", "_");
                    nombreArchivo = nombreArchivo.Replace(":", "");
                    nombreArchivo = nombreArchivo.Replace("/", "_");

                    //Enviar la ruta para guardar el archivo
                    Ruta = Server.MapPath("/Images/ArchivosPDF/" + nombreArchivo);
                    RutaRucUpdate = "~/Images/ArchivosPDF/" + nombreArchivo;

                    // Guardar el archivo en la ruta
                    RucPdf.SaveAs(Ruta);       

                }
                else
                {
                    // With no new upload, the stored path is kept. Each of the three documents
                    // must be either uploaded now or already stored, and only a null stored value
                    // blocks the save, so an empty string passes.
                    if (drDatos.RucPdf == null)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Debe seleccionar una archivo, el campo RUC no debe estar vacio.','');", true);
                        return;
                    }
                    else
                    {
                        RutaRucUpdate = drDatos.RucPdf;
                    }
                }

                //Carga el archivo de la cedula
                if (CedulaPdf.HasFile == true)
                {
                    //Obtenemos extensión del archivo que se va a subir
                    string extensionPdf = System.IO.Path.GetExtension(CedulaPdf.FileName);

                    //Validación para que solo se suba archivos pdf y se muestre un mensaje de alerta al formato ingresado no ser el pdf
                    if (extensionPdf.ToLower() != ".pdf")
                    {
                        //Sino ingresa mensajes al usuario 
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El formato de archivo de la cedula no es el correcto');", true);
                        return;
                    }
                    if (CedulaPdf.PostedFile.ContentLength > 2097152)//2.097.152 bytes = 2 MB   
                    {
                        //Sino ingresa mensajes al usuario 
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El tamaño del archivo de la cedula debe ser mayor a 2MB, Por favor seleccione otro que sea menor o igual a 2MB');", true);
                        return;
                    }

                    //Renombramos el archivo que se va a guardar y obtenemos la información del archivo seleccionado
                    string nombreArchivo = System.IO.Path.GetFileNameWithoutExtension(CedulaPdf.FileName) + "_" + System.DateTime.Now.ToString() + System.IO.Path.GetExtension(CedulaPdf.FileName);
                    nombreArchivo = nombreArchivo.Replace(" ", "_");
                    nombreArchivo = nombreArchivo.Replace(":", "");
                    nombreArchivo = nombreArchivo.Replace("/", "_");

                    //Enviar la ruta para guardar el archivo
                    RutaCedula = Server.MapPath("/Images/ArchivosPDF/" + nombreArchivo);
                    RutaCedulaUpdate = "~/Images/ArchivosPDF/" + nombreArchivo;

                    // Guardar el archivo en la ruta
                    CedulaPdf.SaveAs(RutaCedula);

                }
                else
                {
                    if (drDatos.CedulaPdf == null)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Debe seleccionar una archivo, el campo cedula no debe estar vacio.','');", true);
                        return;
                    }
                    else
                    {
                        RutaCedulaUpdate = drDatos.CedulaPdf;
                    }
                }

                //Carga el archivo de la firma
                if (FirmaElectronica.HasFile == true)
                {
                    //Obtenemos extensión del archivo que se va a subir
                    string extensionPdf = System.IO.Path.GetExtension(FirmaElectronica.FileName);

                    //Validación para que solo se suba archivos p12 y se muestre un mensaje de alerta al formato ingresado no ser el p12
                    if (extensionPdf.ToLower() != ".p12")
                    {
                        //Sino ingresa mensajes al usuario 
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El formato de la firma electrónica no es el correcto');", true);
                        return;
                    }
                    if (FirmaElectronica.PostedFile.ContentLength > 2097152)//2.097.152 bytes = 2 MB   
                    {
                        //Sino ingresa mensajes al usuario 
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El tamaño del archivo de la firma electrónica debe ser mayor a 2MB, Por favor seleccione otro que sea menor o igual a 2MB');", true);
                        return;
                    }

                    //Renombramos el archivo que se va a guardar y obtenemos la información del archivo seleccionado
                    string nombreArchivo = System.IO.Path.GetFileNameWithoutExtension(FirmaElectronica.FileName) + "_" + System.DateTime.Now.ToString() + "_" + Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(FirmaElectronica.FileName);
                    nombreArchivo = nombreArchivo.Replace(" ", "_");
                    nombreArchivo = nombreArchivo.Replace(":", "");
                    nombreArchivo = nombreArchivo.Replace("/", "_");

                    //Enviar la ruta para guardar el archivo
                    RutaFirma = Server.MapPath("/Images/FirmaElectronica/" + nombreArchivo);
                    RutaFirmaUpdate = "~/Images/FirmaElectronica/" + nombreArchivo;

                    // Guardar el archivo en la ruta
                    FirmaElectronica.SaveAs(RutaFirma);

                }
                else
                {
                    if (drDatos.FirmaElectronica == null)
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Debe seleccionar una archivo, el campo de firma electronica no debe estar vacio.','');", true);
                        return;
                    }
                    else
                    {
                        RutaFirmaUpdate = drDatos.FirmaElectronica;
                    }
                }

                // DateTime.Parse uses the current culture, but the yyyy-MM-dd default written in
                // Page_Load is read the same way in any culture. Unparseable text throws into the
                // catch below.
                if (objTipoComprobante.FirmaElectronica_Actualizar(Convert.ToInt32(this.ViewState["NCompania_id"]), RutaRucUpdate, RutaCedulaUpdate, RutaFirmaUpdate, txtFirmaElectronica.Text, DateTime.Parse(txtFechaHasta.Text)) != true)
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Error al actualizar las Credenciales');", true);
                    return;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Archivos guardados exitosamente.','');", true);
                    btnVisualizarRuc.Visible = true;
                    btnVisualizarCedula.Visible = true;
                    // A successful signature save is what unlocks Tab4, the establishment step.
                    Tab4.Enabled = true;
                    Tab4.CssClass = "Clicked";
                    MainView.ActiveViewIndex = 3;

                    //Mostramos el establecimiento registrado o el valor por defecto y lo dejamos de solo lectura
                    if (drDatosEstablecimiento != null)
                    {
                        txtEstablecimiento.Text = drDatosEstablecimiento.Establecimiento;
                    }
                    else
                    {
                        // "001" is the value shown when the company has no establishment yet.
                        txtEstablecimiento.Text = "001";
                    }
                    // The readonly attribute locks the box in the browser. Changes go through
                    // btnCambiarEstablecimiento_Click instead.
                    txtEstablecimiento.Attributes.Add("readonly", "readonly");
                }
            }
            catch(Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al subir los archivos ..." + ex.InnerException + "');", true);
            }

        }

        /// <summary>
        /// Evento para abrir el archivo de RUC en un pestaña, cuando se de click en el botón visualizar
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnVisualizarRuc_Click(object sender, EventArgs e)
        {
            string archivoPdf, ruta;
            LoggedUser usuario = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion objTipoComprobante = new CALLEMEX.DLL.Configuracion();
            spCompaniasCredenciales_Consultar_Result drDatos = new spCompaniasCredenciales_Consultar_Result();
            try
            {
                if (this.ViewState["NCompania_id"] != null)
                {
                    // FirstOrDefault yields null when the company has no credentials row. The
                    // dereference then throws into the catch below.
                    drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0,Convert.ToInt32(this.ViewState["NCompania_id"])).FirstOrDefault();
                    if (drDatos.RucPdf != null)
                    {
                        ruta = drDatos.RucPdf;
                        // Every "~" is removed, turning the stored app-relative path into a
                        // root-relative URL. For example, "~/Images/ArchivosPDF/a.pdf" becomes
                        // "/Images/ArchivosPDF/a.pdf".
                        ruta = ruta.Replace("~", "");
                        //Especificar la ruta en el que se va a mostrar el archivo
                        archivoPdf = "window.open('" + ruta + "', 'popup_window', 'width=700,height=550,left=300,top=150,resizable=yes')";
                        //Ejecutar el scrip para mostrar el archivo en otra pestaña
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "script", archivoPdf, true);
                    }
                }
                else
                {
                    drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, usuario.IdCompania).FirstOrDefault();
                    if (drDatos.RucPdf != null)
                    {
                        ruta = drDatos.RucPdf;
                        ruta = ruta.Replace("~", "");
                        //Especificar la ruta en el que se va a mostrar el archivo
                        archivoPdf = "window.open('" + ruta + "', 'popup_window', 'width=700,height=550,left=300,top=150,resizable=yes')";
                        //Ejecutar el scrip para mostrar el archivo en otra pestaña
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "script", archivoPdf, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al visualizar el archivo RUC en formato PDF ..."+ ex.InnerException + "');", true);
            }
        }

        /// <summary>
        /// Evento para abrir el archivo de cedula en un pestaña, cuando se de click en el botón visualizar
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnVisualizarCedula_Click(object sender, EventArgs e)
        {
            string archivoPdf, ruta;
            LoggedUser usuario = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion objTipoComprobante = new CALLEMEX.DLL.Configuracion();
            spCompaniasCredenciales_Consultar_Result drDatos = new spCompaniasCredenciales_Consultar_Result();
            try
            {
                if (this.ViewState["NCompania_id"] != null)
                {
                    // FirstOrDefault yields null when the company has no credentials row. The
                    // dereference then throws into the catch below.
                    drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, Convert.ToInt32(this.ViewState["NCompania_id"])).FirstOrDefault();
                    if (drDatos.CedulaPdf != null)
                    {
                        ruta = drDatos.CedulaPdf;
                        ruta = ruta.Replace("~", "");
                        //Especificar la ruta en el que se va a mostrar el archivo
                        archivoPdf = "window.open('" + ruta + "', 'popup_window', 'width=700,height=550,left=300,top=150,resizable=yes')";
                        //Ejecutar el scrip para mostrar el archivo en otra pestaña
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "script", archivoPdf, true);
                    }
                }
                else
                {
                    drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, usuario.IdCompania).FirstOrDefault();
                    if (drDatos.CedulaPdf != null)
                    {
                        ruta = drDatos.CedulaPdf;
                        ruta = ruta.Replace("~", "");
                        //Especificar la ruta en el que se va a mostrar el archivo
                        archivoPdf = "window.open('" + ruta + "', 'popup_window', 'width=700,height=550,left=300,top=150,resizable=yes')";
                        //Ejecutar el scrip para mostrar el archivo en otra pestaña
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "script", archivoPdf, true);
                    }
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al visualizar el archivo cedula en formato PDF ..."+ ex.InnerException + "');", true);
            }

        }

        /// <summary>
        /// Evento para guardar el establecimiento y el punto de emisión de la empresa
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnGuardarEmsion_Click(object sender, EventArgs e)
        {
            tblEstablecimiento objTipoComprobante = new tblEstablecimiento();
            CALLEMEX.DLL.Configuracion objConsulta = new CALLEMEX.DLL.Configuracion();
            List<spEstablecimiento_Crear_Result> lstEstablecimiento = new List<spEstablecimiento_Crear_Result>();
            LoggedUser usuario = (LoggedUser)Session["LoggedUser"];
            spCompaniasCredenciales_Consultar_Result drDatos = new spCompaniasCredenciales_Consultar_Result();
            // The credentials lookup runs before the try and uses the ViewState id even when the
            // branch below falls back to the user's company.
            drDatos = objConsulta.CompaniasCredenciales_Consultar(0, Convert.ToInt32(this.ViewState["NCompania_id"])).FirstOrDefault();
            try
            {
                if (this.ViewState["NCompania_id"] != null)
                {
                    objTipoComprobante.IdCompania = Convert.ToInt32(this.ViewState["NCompania_id"]);
                }
                else
                {
                    objTipoComprobante.IdCompania = (int)usuario.IdCompania;
                }
                
                objTipoComprobante.Activo = true;
                // Only the exact text "000" is rejected. Values such as "0" or "00" pass this
                // check.
                if (txtEstablecimiento.Text == "000" || txtPuntoEmision.Text == "000")
                {
                    //Sino ingresa mensajes al usuario 
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El establecimiento o el punto de emisión no debe ser igual 000');", true);
                    return;
                }
                // Both the entity's IdCompania and the same id as a separate argument are passed
                // to the registrar.
                lstEstablecimiento = objConsulta.Establecimiento_Registrar(objTipoComprobante, objTipoComprobante.IdCompania, drDatos.IdCompaniaCredencial, txtEstablecimiento.Text, txtPuntoEmision.Text);
                if (lstEstablecimiento != null)
                {
                    // An empty result makes FirstOrDefault return null, and the dereference throws
                    // into the catch. A positive id means the establishment was created.
                    if (lstEstablecimiento.FirstOrDefault().IDESTABLECIMIENTO > 0)
                    {
                        // The mail call runs only after a positive establishment id.
                        objConsulta.Establecimiento_Correo(drDatos.Ruc, txtEstablecimiento.Text);
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('Datos guardados Exitosamente');", true);
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("4_3") + "');", true);
                    }
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al guardar el establecimiento y el punto de emisión ..."+ ex.InnerException + "');", true);
            }

        }

        /// <summary>
        /// Evento para cambiar el establecimiento
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnCambiarEstablecimiento_Click(object sender, EventArgs e)
        {
            // Only identical text counts as a duplicate. Whitespace or leading-zero differences
            // pass.
            if (txtEstablecimiento.Text == txtCambiar.Text)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeNS('El establecimiento se encuentra duplicado. Por favor ingrese uno nuevo','');", true);
                return;
            }
            // This changes only the text box. The value is persisted when btnGuardarEmsion_Click
            // runs.
            txtEstablecimiento.Text = txtCambiar.Text;
        }

        /// <summary>
        /// Función de CargaInicial
        /// </summary>
        public void ConfigurarTipoComprobante()
        {
            //Configurar los establecimientos
            CALLEMEX.DLL.Configuracion objTipoComprobante = new CALLEMEX.DLL.Configuracion();
            spCompaniasCredenciales_Consultar_Result drDatos = new spCompaniasCredenciales_Consultar_Result();
            drDatos = objTipoComprobante.CompaniasCredenciales_Consultar(0, Convert.ToInt32(this.ViewState["NCompania_id"])).FirstOrDefault();
            List<spCompaniasTipoComprobante_Consultar_Result> lstTipoComprobante = new List<spCompaniasTipoComprobante_Consultar_Result>();
            // This list decides whether any saved configuration is loaded. An empty list leaves
            // the page in its first-time state.
            lstTipoComprobante = objTipoComprobante.CompaniaTipoComprobante_Consultar(0, (int)this.ViewState["NCompania_id"]);
            bool lFactura = false, lNotaCredito = false, lNotaDebito = false, lGuiaRemision = false, lRetecion = false;
            try
            {
                // With no saved types, nothing from credentials or establishment is loaded, and
                // the tabs keep their initial enabled state. Only the disabling below runs.
                if (lstTipoComprobante.Count() > 0)
                {
                    //Hay que mostrar los registros que estan en la base de datos
                    for (int i = 0; i <= lstTipoComprobante.Count() - 1; i++)
                    {
                        if (lstTipoComprobante[i].IdTipoComprobante == 1)
                        {
                            lFactura = true;
                            ChkFactura.Checked = true;
                            ChkRideFactura.Checked = lstTipoComprobante[i].ChkRidePersonalizado;
                            txtRideFactura.Text = lstTipoComprobante[i].RidePersonalizado;
                            if (ChkRideFactura.Checked == true)
                            {
                                // The custom RIDE text box is editable only while its checkbox is
                                // on. The attribute is rendered to the browser.
                                txtRideFactura.Attributes.Remove("disabled");
                            }
                            else
                            {
                                txtRideFactura.Attributes.Add("disabled", "true");
                            }
                        }
                        if (lstTipoComprobante[i].IdTipoComprobante == 2)
                        {
                            lNotaCredito = true;
                            ChkNotaCredito.Checked = true;
                            ChkRideNotaCredito.Checked = lstTipoComprobante[i].ChkRidePersonalizado;
                            txtRideNotaCredito.Text = lstTipoComprobante[i].RidePersonalizado;
                            if (ChkRideNotaCredito.Checked == true)
                            {
                                txtRideNotaCredito.Attributes.Remove("disabled");
                            }
                            else
                            {
                                txtRideNotaCredito.Attributes.Add("disabled", "true");
                            }
                        }
                        if (lstTipoComprobante[i].IdTipoComprobante == 3)
                        {
                            lNotaDebito = true;
                            ChkNotaDebito.Checked = true;
                            ChkRideNotaDebito.Checked = lstTipoComprobante[i].ChkRidePersonalizado;
                            txtRideNotaDebito.Text = lstTipoComprobante[i].RidePersonalizado;
                            if (ChkRideNotaDebito.Checked == true)
                            {
                                txtRideNotaDebito.Attributes.Remove("disabled");
                            }
                            else
                            {
                                txtRideNotaDebito.Attributes.Add("disabled", "true");
                            }
                        }
                        if (lstTipoComprobante[i].IdTipoComprobante == 4)
                        {
                            lGuiaRemision = true;
                            ChkGuiaRemision.Checked = true;
                            ChkRideGuiaRemision.Checked = lstTipoComprobante[i].ChkRidePersonalizado;
                            txtGuiaRemision.Text = lstTipoComprobante[i].RidePersonalizado;
                            ChkRideGuiaRemision.Enabled = true;
                            if (ChkRideGuiaRemision.Checked == true)
                            {
                                txtGuiaRemision.Attributes.Remove("disabled");
                            }
                            else
                            {
                                txtGuiaRemision.Attributes.Add("disabled", "true");
                            }
                        }
                        if (lstTipoComprobante[i].IdTipoComprobante == 5)
                        {
                            lRetecion = true;
                            ChkRetencion.Checked = true;
                            ChkRideRetencion.Checked = lstTipoComprobante[i].ChkRidePersonalizado;
                            txtRetencion.Text = lstTipoComprobante[i].RidePersonalizado;
                            ChkRideRetencion.Enabled = true;
                            if (ChkRideRetencion.Checked == true)
                            {
                                txtRetencion.Attributes.Remove("disabled");
                            }
                            else
                            {
                                txtRetencion.Attributes.Add("disabled", "true");
                            }
                        }
                    }
                    spEstablecimiento_Consultar_Result drEstablecimiento = new spEstablecimiento_Consultar_Result();
                    drEstablecimiento = objTipoComprobante.Establecimiento_Consultar(0, (int)this.ViewState["NCompania_id"]).FirstOrDefault();
                    if (drEstablecimiento != null)
                    {
                        txtEstablecimiento.Text = drEstablecimiento.Establecimiento;
                        txtPuntoEmision.Text = drEstablecimiento.PuntoEmision;
                    }
                    else
                    {
                        txtEstablecimiento.Text = "001";
                        txtPuntoEmision.Text = "";
                    }
                    // Credentials are read only when at least one type is saved. A null row throws
                    // into the catch.
                    txtFirmaElectronica.Text = drDatos.ClaveFirmaElectronica;

                    Image1.Visible = true;
                    Image1.ImageUrl = drDatos.ImagenLogo;

                    // Only an empty string hides the button. A null path shows it.
                    if (drDatos.CedulaPdf == "")
                    {
                        btnVisualizarCedula.Visible = false;
                    }
                    else
                    {
                        btnVisualizarCedula.Visible = true;
                    }

                    if (drDatos.RucPdf == "")
                    {
                        btnVisualizarRuc.Visible = false;
                    }
                    else
                    {
                        btnVisualizarRuc.Visible = true;
                    }

                    // A company with saved types may jump to any tab. A new one unlocks them in
                    // order: save types, then logo, then signature.
                    Tab1.Enabled = true;
                    Tab2.Enabled = true;
                    Tab3.Enabled = true;
                    Tab4.Enabled = true;
                    txtEstablecimiento.Attributes.Add("readonly", "readonly");
                
                }
                // Types with no saved row get their RIDE controls disabled. This also runs when
                // the list is empty, so a new company starts with all of them disabled.
                if (lFactura != true)
                {
                    ChkRideFactura.Enabled = false;
                    txtRideFactura.Attributes.Add("disabled", "true");
                }
                if (lNotaCredito != true)
                {
                    ChkRideNotaCredito.Enabled = false;
                    txtRideNotaCredito.Attributes.Add("disabled", "true");
                }
                if (lNotaDebito != true)
                {
                    ChkRideNotaDebito.Enabled = false;
                    txtRideNotaDebito.Attributes.Add("disabled", "true");
                }
                if (lGuiaRemision != true)
                {
                    ChkRideGuiaRemision.Enabled = false;
                    txtGuiaRemision.Attributes.Add("disabled", "true");
                }
                if (lRetecion != true)
                {
                    ChkRideRetencion.Enabled = false;
                    txtRetencion.Attributes.Add("disabled", "true");
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha ocurrido un error al configurar los tipos de comprobantes ..." + ex.InnerException + "');", true);
            }
        }

        /// <summary>
        /// Evento para regresar a la página anterior
        /// </summary>
        /// <param name="sender">
        /// Origen del llamado a la función
        /// </param>
        /// <param name="e">
        /// Argumentos adjuntos al llamado de la función
        /// </param>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            // The absolute path goes to the company list regardless of where the page was opened
            // from.
            Response.Redirect("/Administracion/Companias.aspx");
        }
    }
}
