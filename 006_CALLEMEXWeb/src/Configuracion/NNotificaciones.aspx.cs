/*
 * Edits or creates a notification with a title, a message and an active flag, working directly on
 * the entity context instead of a stored procedure. The list page stores the id in
 * Session["NNotificacion_id"], and the first GET copies it into ViewState before clearing it. For
 * ids above zero, the GET loads the matching tblNotificaciones row into the controls.
 * btnGuardar_Click reads the same ViewState id: zero inserts a new row, and any other value
 * updates the row found by that id. A postback targeted at SaveSubmitOK returns the user to the
 * notification list.
 */
namespace CALLEMEX.Web.Configuracion
{
    using System;
    using System.Linq;
    using System.Web.UI;

    public partial class NNotificaciones : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // Only the modify role is checked here, even when the page is opened for a new
                // notification.
                if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("NOT_MODI"))
                {
                    Response.Redirect("../ErrorPermisos.aspx");
                }
            }

            if (!Page.IsPostBack)
            {
                if (Session["NNotificacion_id"] != null)
                {
                    // Clearing the Session entry after copying it means a plain reload of the page
                    // shows the error branch; ViewState carries the id through postbacks.
                    ViewState["NNotificacion_id"] = Session["NNotificacion_id"];
                    Session.Remove("NNotificacion_id");

                    // Cargamos los datos del registro elegido
                    CALLEMEX.DLL.LoggedUser _logeadoUsuario = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];

                    if ((int)ViewState["NNotificacion_id"] > 0)
                    {
                        // The id is copied into a local variable so that the LINQ predicate
                        // compares against a plain int value.
                        int idNotificacion = (int) ViewState["NNotificacion_id"];
                        CALLEMEX.DLL.drabevo_FEEntities db = new CALLEMEX.DLL.drabevo_FEEntities();
                        var notificacion = db.tblNotificaciones
                            .Where(item => item.IdNotificacion == idNotificacion)
                            .FirstOrDefault();
                        txtTitulo.Text = notificacion.Titulo;
                        txtMensaje.Text = notificacion.Mensaje;
                        // Activo is a nullable bool on the entity, so it is cast before being
                        // assigned to the checkbox.
                        chkActivo.Checked = (bool) notificacion.Activo;
                    }
                }
                else
                {
                    lblError.Text = "ERROR 001..La página debe recibir un impuesto.";
                    btnGuardar.Visible = false;
                }
            }
            else
            {
                String postEventSourceID = String.Empty;
                if (Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"] != String.Empty)
                {
                    postEventSourceID = Request.Form["__EVENTTARGET"];
                    if (postEventSourceID == "SaveSubmitOK")
                    {
                        Response.Redirect("/Configuracion/Notificaciones.aspx");
                    }
                }
            }
        }

        public void btnGuardar_Click(Object sender, EventArgs e)
        {
            var db = new CALLEMEX.DLL.drabevo_FEEntities();

            try
            {
                var notificaciones = db.tblNotificaciones;
                // This is the same id copied from Session on the first GET: 0 when the list's
                // new-item link opened the page.
                var idNotificaciones = (int)ViewState["NNotificacion_id"];
                CALLEMEX.DLL.tblNotificaciones notificacion;
                if (idNotificaciones != 0)
                {
                    notificacion = notificaciones
                        .Where(item => item.IdNotificacion == idNotificaciones)
                        .FirstOrDefault();

                    notificacion.Titulo = txtTitulo.Text;
                    notificacion.Mensaje = txtMensaje.Text;
                    notificacion.Activo = chkActivo.Checked;
                    // Times are stored as UTC shifted back five hours, with no daylight
                    // adjustment; 15:00 UTC is saved as 10:00.
                    notificacion.FechaModificacion = DateTime.UtcNow.AddHours(-5.0);
                    notificacion.UsuarioModificacion = ((CALLEMEX.DLL.LoggedUser)Session["LoggedUser"]).Usuario;
                }
                else
                {
                    // New notifications start with IdEstado 1, the unlocked state that the list
                    // page toggles with 2.
                    notificacion = new CALLEMEX.DLL.tblNotificaciones()
                    {
                        Titulo = txtTitulo.Text,
                        Mensaje = txtMensaje.Text,
                        Activo = chkActivo.Checked,
                        FechaCreacion = DateTime.UtcNow.AddHours(-5.0),
                        UsuarioCreacion = ((CALLEMEX.DLL.LoggedUser)Session["LoggedUser"]).Usuario,
                        IdEstado = 1
                    };
                    // Adding the new entity to the set only tracks it; the row is written by
                    // SaveChanges below, together with any update made in the other branch.
                    notificaciones.Add(notificacion);

                }

                db.SaveChanges();

                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            catch (Exception)
            {
                // Any exception, including a row not found, ends up here; the user stays on the
                // page with what was typed.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_5") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true);
            }
            finally
            {
                // The context is disposed in finally, so it is released whether the save succeeded
                // or threw.
                db.Dispose();
            }
        }

        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Configuracion/Notificaciones.aspx");
        }
    }
}
