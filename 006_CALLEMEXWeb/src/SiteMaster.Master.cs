/*
 * Master page code that, on each request, highlights the navigation entries for the current URL,
 * checks that a user is logged in and that the database still accepts their session token, and
 * fills the header with the user's image, name and profile. Page_Load first clears the menu
 * highlights, then picks a group and item by matching the raw URL, then runs the session checks. A
 * failed session check clears the session, asks the browser to show an expiry modal and returns
 * early. The session keys LoggedUser, Roles and Parametros are shared with the rest of the site.
 */
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CALLEMEX.Web
{
    public partial class SiteMaster : MasterPage
    {
        /// <summary>
        /// Order matters: highlights are cleared before the URL chain sets them, and the session
        /// checks must pass before the header code casts and reads the session user.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Marks the response as not cacheable and already expired, a day in the past, so the
            // browser asks for the page again instead of showing a stored copy.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.CacheControl = "private";
            Response.ExpiresAbsolute = DateTime.Now.AddDays(-1d);


            // The footer year comes from the server clock.
            this.lblAnioActual.Text = System.DateTime.Now.Year.ToString();            
            //Borrar todos los seleccionados
            this.BorrarSeleccionado();

            // These group and item classes are set to empty again here, so the chain below leaves
            // only the current page's entries marked active.
            GAdministracion.Attributes["class"] = "";
            GConfiguracion.Attributes["class"] = "";
            GOperacion.Attributes["class"] = "";
            GComprobantes.Attributes["class"] = "";
            GRecepcion.Attributes["class"] = "";

            MUsuarios.Attributes["class"] = "";
            MPerfiles.Attributes["class"] = "";
            MCompania.Attributes["class"] = "";
            MParametros.Attributes["class"] = "";
            MCargaFirma.Attributes["class"] = "";
            MFacturacionManual.Attributes["class"] = "";
            MNotaCreditoManual.Attributes["class"] = "";
            MNotaDebitoManual.Attributes["class"] = "";
            MRetencionManual.Attributes["class"] = "";
            MGuiaRemisionGeneral.Attributes["class"] = "";
            MLiquidacionComprasManual.Attributes["class"] = "";
            MAnulacionComprobante.Attributes["class"] = "";
            MCompaniaTipoComprobantes.Attributes["class"] = "";
            MComprobanteEmitido.Attributes["class"] = "";
            MComprobanteRecepcion.Attributes["class"] = "";
            MImpuesto.Attributes["class"] = "";

            // RawUrl holds the path plus any query string, and each test below is a substring
            // match, so a query string or a virtual directory before the path does not stop a
            // match. Only the first matching branch of the else-if chain applies.
            string currentUrl = this.Request.RawUrl;

            // This test stands apart from the chain that follows, so Main.aspx sets GHome and the
            // chain is still checked.
            if (currentUrl.Contains("/Main.aspx"))
            {
                GHome.Attributes["class"] = "active";
            }
            if (currentUrl.Contains("/About.aspx"))
            {
                GAbout.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Administracion/Usuarios.aspx") || currentUrl.Contains("/Administracion/NUsuarios.aspx"))
            {
                // The list page and its N-prefixed companion page both highlight the same Usuarios
                // item; Perfiles and Companias follow the same pattern.
                GAdministracion.Attributes["class"] = "active";
                MUsuarios.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Administracion/Perfiles.aspx") || currentUrl.Contains("/Administracion/NPerfiles.aspx"))
            {
                GAdministracion.Attributes["class"] = "active";
                MPerfiles.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Administracion/Companias.aspx") || currentUrl.Contains("/Administracion/NCompanias.aspx"))
            {
                GAdministracion.Attributes["class"] = "active";
                MCompania.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/Parametros.aspx") || currentUrl.Contains("/Configuracion/NParametros.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MParametros.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/CargaFirma.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MCargaFirma.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/Impuesto.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MImpuesto.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/TopBanner.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MBanner.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/Notificaciones.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MNotificaciones.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/FacturacionManual.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MFacturacionManual.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/GuiaRemisionManual.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MGuiaRemisionManual.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/GuiaRemisionGeneral.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MGuiaRemisionGeneral.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/NotaCreditoManual.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MNotaCreditoManual.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/LiquidacionComprasManual.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MLiquidacionComprasManual.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/NotaDebitoManual.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MNotaDebitoManual.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/RetencionManual.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MRetencionManual.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Operacion/Anulacion.aspx"))
            {
                GOperacion.Attributes["class"] = "active";
                MAnulacionComprobante.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Reportes/RptComprobantes.aspx"))
            {
                // RptComprobantes is the only page that marks the Comprobantes group.
                GComprobantes.Attributes["class"] = "active";
                MComprobanteEmitido.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Reportes/RptRecepcion.aspx"))
            {
                GRecepcion.Attributes["class"] = "active";
                MComprobanteRecepcion.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/PuntoEmision.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MPuntoEmision.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Administracion/Producto.aspx"))
            {
                GAdministracion.Attributes["class"] = "active";
                MProducto.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Administracion/Cliente.aspx"))
            {
                GAdministracion.Attributes["class"] = "active";
                MCliente.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/CondicionTipoComprobante.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MCondicionTipoComprobante.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/CompaniaTipoComprobantes.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MCompaniaTipoComprobantes.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Reportes/ComprobantesAprobar.aspx"))
            {
                // ComprobantesAprobar and ComprobantesRechazados are under Reportes but mark the
                // Recepcion group, as RptRecepcion does.
                GRecepcion.Attributes["class"] = "active";
                MComprobantesAprobar.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Reportes/ComprobantesRechazados.aspx"))
            {
                GRecepcion.Attributes["class"] = "active";
                MComprobantesRechazar.Attributes["class"] = "active";
            }
            else if (currentUrl.Contains("/Configuracion/CambiarPassword.aspx"))
            {
                GConfiguracion.Attributes["class"] = "active";
                MCambioPassword.Attributes["class"] = "active";
            }

            //evento de session variable.
            if (IsPostBack)
            {
                string postedArg = string.Empty;

                // A client script can post back with __EVENTTARGET set to Sesion, and that value
                // sends the user straight to the login page. Response.Redirect with one argument
                // ends the response, so nothing below runs.
                if (Request.Form["__EVENTTARGET"] != null &&  Request.Form["__EVENTTARGET"] != string.Empty)
                {
                    postedArg = Request.Form["__EVENTTARGET"];
                    if (postedArg == "Sesion")
                    {
                        Response.Redirect("~/Login.aspx");
                    }
                }
            }
            //evento de session variable.

            if (Session["LoggedUser"] == null)
            {
                // With no user in session, all three session keys are cleared and a startup script
                // calls the page's ModalMensajeExpired function with the message. Returning here
                // skips the header code, whose casts need a user.
                this.Session["LoggedUser"] = null;
                this.Session["Roles"] = null;
                this.Session["Parametros"] = null;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeExpired('Tiempo de espera excedido o sesión finalizada. Por favor vuelva a ingresar al sistema');", true);
                return;
            } else
            {
                
                // The user's id and token go to the spUsuarios_VerificaSesion stored procedure
                // through the entity context. A resp of 0 in the first row means the database no
                // longer accepts this session.
                LoggedUser user = (LoggedUser)this.Session["LoggedUser"];

                drabevo_FEEntities entidad = null;
                List<spUsuarios_VerificaSesion_Result> result = null;

                entidad = new drabevo_FEEntities();
                // ToList runs the procedure at once, so the check reflects the database state for
                // this request.
                result = entidad.spUsuarios_VerificaSesion(user.IdUsuario, user.Token).ToList();

                if (result != null)
                {
                    if (result[0].resp == 0)
                    {
                        // Same clearing and modal as for a missing user, with a message that the
                        // session has expired.
                        this.Session["LoggedUser"] = null;
                        this.Session["Roles"] = null;
                        this.Session["Parametros"] = null;
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "ModalMensajeExpired('Su sesion ha caducado. Por favor vuelva a ingresar al sistema');", true);
                        return;
                    }
                } else
                {
                    // A null result is raised to the page as a general error.
                    throw new Exception("Ha ocurrido un error.");
                }                
            }



           
            string imageUrl = string.Empty;
            // When the user record's image URL is an empty string, both header images get the
            // default company icon; otherwise both show the stored URL.
            if (((LoggedUser)this.Session["LoggedUser"]).UrlImagen=="")
            {
                Image2.ImageUrl  = "/Images/Companias/ico_drabevo.png";
                Image1.ImageUrl = "/Images/Companias/ico_drabevo.png";
            }
            else
            {
                imageUrl= ((LoggedUser)this.Session["LoggedUser"]).UrlImagen;
                Image2.ImageUrl=imageUrl;
                Image1.ImageUrl = imageUrl;
            }

            // The user is read from session again; by this point the checks above have already
            // returned for a missing or rejected session.
            LoggedUser myUser = (LoggedUser)this.Session["LoggedUser"];
            string _NombreUsuario = "";
            string _NombrePerfil = "";

            if (myUser != null)
            {
                // Header text is built only when Nombres is non-empty; otherwise both labels keep
                // the text from the markup.
                if (myUser.Nombres.Length > 0)
                {
                    if (myUser.Nombres.Length > 30)
                    {
                        // The name starts with a space because each part is appended after one.
                        // First names longer than 30 characters are cut to 30 with no ellipsis,
                        // e.g. a 34-character name shows only its first 30.
                        _NombreUsuario = _NombreUsuario + " " + (myUser.Nombres.Substring(0, 30));
                    }
                    else
                    {
                        _NombreUsuario = _NombreUsuario + " " + myUser.Nombres;
                    }
                    // Surnames longer than 30 characters are cut to 30 and end in "...", e.g.
                    // "Ana" with a 35-character surname gives " Ana " plus 30 characters plus
                    // "...".
                    if (myUser.Apellidos.Length > 30)
                    {
                        _NombreUsuario = _NombreUsuario + " " + (myUser.Apellidos.Substring(0, 30)) + "...";
                    }
                    else
                    {
                        _NombreUsuario = _NombreUsuario + " " + myUser.Apellidos;
                    }

                    // Profile names longer than 40 characters are cut to 40 plus "...", so this
                    // label shows at most 43 characters.
                    if (myUser.Perfil.Length > 40)
                    {
                        _NombrePerfil = (myUser.Perfil.Substring(0, 40)) + "...";
                    }
                    else
                    {
                        _NombrePerfil = myUser.Perfil;
                    }

                    this.lblNombreUsuario.Text = _NombreUsuario;
                    this.lblNombrePerfil.Text = _NombrePerfil;
                }

            }
        }

        /// <summary>
        /// Sets an empty class on every group and menu item listed, removing the active highlight;
        /// GHome, GAbout and MNotificaciones are not among them. It always returns true, and
        /// Page_Load does not use the result.
        /// </summary>
        public bool BorrarSeleccionado()
        {
           

            GAdministracion.Attributes["class"] = "";
            GConfiguracion.Attributes["class"] = "";
            GOperacion.Attributes["class"] = "";
            GComprobantes.Attributes["class"] = "";
            GRecepcion.Attributes["class"] = "";

            MUsuarios.Attributes["class"] = "";
            MPerfiles.Attributes["class"] = "";
            MCompania.Attributes["class"] = "";
            MParametros.Attributes["class"] = "";
            MCargaFirma.Attributes["class"] = "";
            MFacturacionManual.Attributes["class"] = "";
            MGuiaRemisionManual.Attributes["class"] = "";
            MNotaCreditoManual.Attributes["class"] = "";
            MNotaDebitoManual.Attributes["class"] = "";
            MRetencionManual.Attributes["class"] = "";
            MGuiaRemisionGeneral.Attributes["class"] = "";
            MLiquidacionComprasManual.Attributes["class"] = "";
            MAnulacionComprobante.Attributes["class"] = "";
            MComprobanteEmitido.Attributes["class"] = "";
            MComprobanteRecepcion.Attributes["class"] = "";
            MPuntoEmision.Attributes["class"] = "";
            MProducto.Attributes["class"] = "";
            MCliente.Attributes["class"] = "";
            MCondicionTipoComprobante.Attributes["class"] = "";
            MComprobantesAprobar.Attributes["class"] = "";
            MComprobantesRechazar.Attributes["class"] = "";
            MCambioPassword.Attributes["class"] = "";
            MImpuesto.Attributes["class"] = "";
            MCompaniaTipoComprobantes.Attributes["class"] = "";
            MBanner.Attributes["class"] = "";
            
            return (true);
        }

        /// <summary>
        /// Logout clears only LoggedUser, leaving Roles and Parametros in session, then redirects
        /// to the login page at the site root.
        /// </summary>
        protected void btnSalir_Click(object sender, EventArgs e)
        {
            this.Session["LoggedUser"] = null;

            this.Response.Redirect("/Login.aspx");
        }
       
    }
}
