/*
 * Edits or creates one banner record through the Entity Framework context directly. The list page
 * puts the banner id in Session["NBanner_id"]. Page_Load moves it into ViewState, removes it from
 * session, and fills the form when the id is above zero. If no id arrived, it shows an error and
 * hides the save button. btnGuardar_Click updates or inserts the banner, clears Activo on the
 * other banners when this one is active, and saves. The success modal carries SaveSubmitOK, which
 * the postback branch turns into a return to TopBanner.aspx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Configuracion
{
    public partial class NTopBanner : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CALLEMEX.Web.Funciones.Funciones.ValidaSesion() == false) Response.Redirect("../Login.aspx");
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("BAN_MODI")) Response.Redirect("../ErrorPermisos.aspx");
            if (!Page.IsPostBack)
            {
                if (Session["NBanner_id"] != null)
                {
                    // ViewState keeps the id across this page's own postbacks. Removing it from
                    // session means reopening the page without going through the list ends in the
                    // error branch.
                    ViewState["NBanner_id"] = Session["NBanner_id"];
                    Session.Remove("NBanner_id");

                    LoggedUser login = (LoggedUser)Session["LoggedUser"];

                    // Id 0 is the create mode set by TopBanner's lkNuevo_Click, so the form stays
                    // empty.
                    if ((int)ViewState["NBanner_id"] > 0)
                    {
                        int IdBanner = (int)ViewState["NBanner_id"];
                        drabevo_FEEntities _db = new drabevo_FEEntities();
                        var Datos = _db.tblBanners.Where(banner => banner.IdBanner == IdBanner).FirstOrDefault();

                        txtDescripcion.Text = Datos.Descripcion;
                        txtHtml.Text = Datos.Html;
                        txtRetraso.Text = Datos.Retraso.ToString();
                        chkActivo.Checked = (bool)Datos.Activo;
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.Text = "ERROR 001..La página debe recibir un impuesto.";
                    btnGuardar.Visible = false;
                }
            }
            else
            {
                string eventArgument = string.Empty;
                if (Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"] != string.Empty)
                {
                    eventArgument = Request.Form["__EVENTARGUMENT"];

                    // SaveSubmitOK is the token btnGuardar_Click passes to FnModalMensaje after a
                    // save, so only that postback returns to the list.
                    if (eventArgument == "SaveSubmitOK")
                    {
                        Response.Redirect("/Configuracion/TopBanner.aspx");
                    }
                }
            }
        }

        public void btnGuardar_Click(object sender, EventArgs e)
        {
            drabevo_FEEntities _db = new drabevo_FEEntities();
            try
            {
                var banners = _db.tblBanners;
                int IdBanner = (int)ViewState["NBanner_id"];
                tblBanners b;
                // A nonzero id updates the stored row and stamps the modifier. Id 0 builds a new
                // row with IdEstado 1 and creation stamps.
                if (IdBanner != 0)
                {
                    b = banners.Where(banner => banner.IdBanner == IdBanner).FirstOrDefault();
                    b.Descripcion = txtDescripcion.Text;
                    b.Retraso = Int32.Parse(txtRetraso.Text);
                    b.Html = txtHtml.Text;
                    b.Activo = chkActivo.Checked;
                    // Times are stored as UTC minus five hours: 17:00 UTC is stored as 12:00.
                    b.FechaModificacion = DateTime.UtcNow.AddHours(-5);
                    b.UsuarioModificacion = ((LoggedUser)Session["LoggedUser"]).Usuario;
                }
                else
                {
                    b = new tblBanners()
                    {
                        Descripcion = txtDescripcion.Text,
                        Retraso = Int32.Parse(txtRetraso.Text),
                        Html = txtHtml.Text,
                        Activo = chkActivo.Checked,
                        FechaCreacion = DateTime.UtcNow.AddHours(-5),
                        UsuarioCreacion = ((LoggedUser)Session["LoggedUser"]).Usuario,
                        IdEstado = 1
                    };
                    banners.Add(b);
                }
                // Keeps at most one banner active: saving an active banner sets Activo false on
                // every other stored row. A new banner still has IdBanner 0 here, so each stored
                // banner is compared against 0.
                if (b.Activo == true)
                {
                    foreach (var banner in banners)
                    {
                        if (banner.IdBanner != b.IdBanner)
                        {
                            banner.Activo = false;
                        }
                    }
                }
                // A single SaveChanges writes the banner and the deactivations together.
                _db.SaveChanges();
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            catch (Exception ex)
            {
                // Any exception ends here with the 2_5 message, including a FormatException from
                // Int32.Parse on a non-numeric delay. The finally block disposes the context
                // whether or not the save succeeded.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_5") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true);
            }
            finally
            {
                _db.Dispose();
            }
        }

        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Configuracion/TopBanner.aspx");
        }
    }
}
