/*
 * Lists every notification in a grid and handles its row commands. Opening the edit page for a
 * record, toggling a record's active flag and toggling its locked state are the three commands.
 * Page_Load binds the grid on the first GET and hides the create link and the edit and lock
 * columns according to roles. The edit command passes the id to the edit page through
 * Session["NNotificacion_id"]. The activate and lock commands load the row from a new entity
 * context, change it, save it and rebind the grid. RowDataBound marks each row's active switch and
 * lock icons from Activo and IdEstado.
 */
namespace CALLEMEX.Web.Configuracion
{
    using CALLEMEX.DLL;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class Notificaciones : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            else
            {
                // Viewing is gated by the NOT_CONS role, and the actions below use the other NOT_
                // roles.
                if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("NOT_CONS"))
                {
                    Response.Redirect("../ErrorPermisos.aspx");
                }
            }

            if (!Page.IsPostBack)
            {
                // The grid is bound only on the first GET; later postbacks rely on ViewState
                // unless a command or SaveSubmitOK rebinds it.
                CargaGrIdNotificacion();

                // Opciones
                lkNuevo.Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("NOT_CREA");
                // Column 2 holds the edit action and column 4 the lock, so hiding them removes
                // those actions for users without the role.
                gvNotificaciones.Columns[2].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("NOT_MODI");
                // Column 3 holds the active switch and stays visible for every role.
                gvNotificaciones.Columns[4].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("NOT_BLOQ");
            }
            else
            {
                String postEventSourceID = String.Empty;
                if (Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"] != String.Empty)
                {
                    postEventSourceID = Request.Form["__EVENTTARGET"];
                    if (postEventSourceID == "SaveSubmitOK")
                    {
                        // A postback targeted at SaveSubmitOK rebinds the grid so that it shows
                        // the saved data.
                        CargaGrIdNotificacion();
                    }
                }
            }
        }

        private bool CargaGrIdNotificacion()
        {
            LoggedUser _logeadoUsuario = (LoggedUser)Session["LoggedUser"];
            drabevo_FEEntities dbContext = new drabevo_FEEntities();
            // ToList loads the whole table without any filter, so inactive and locked
            // notifications are listed too.
            List<tblNotificaciones> notificaciones = dbContext.tblNotificaciones.ToList();

            if (notificaciones != null)
            {
                gvNotificaciones.DataSource = notificaciones;
                gvNotificaciones.DataBind();
                // Marking the header row as a table header makes it render inside a thead element;
                // the row count guards the case where nothing was bound.
                if (gvNotificaciones.Rows.Count > 0)
                {
                    gvNotificaciones.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                //Si no hay registros mostramos mensajes al usuario
                else
                {
                    PnlNoData.Visible = true;
                }
            }

            return false;
        }

        public void lkNuevo_Click(Object sender, EventArgs e)
        {
            // An id of 0 makes the edit page skip loading and insert a new row on save.
            Session["NNotificacion_id"] = 0;
            Response.Redirect("/Configuracion/NNotificacion.aspx");
        }

        protected void gvNotificaciones_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            drabevo_FEEntities dbContext = new drabevo_FEEntities();
            var notificaciones = dbContext.tblNotificaciones;
            tblNotificaciones notificacion;
            // CommandArgument is parsed as an integer before the switch, so every command expects
            // a numeric argument.
            int rowIndex = int.Parse(e.CommandArgument.ToString());
            LoggedUser _logeadoUsuario = (LoggedUser)Session["LoggedUser"];
            int idNotificacion = 0;

            try
            {
                switch (e.CommandName)
                {
                    case "Editar":
                        // Here the command argument is used directly as the index into DataKeys.
                        idNotificacion = (int)gvNotificaciones.DataKeys[rowIndex]["IdNotificacion"];
                        Session["NNotificacion_id"] = idNotificacion;
                        Response.Redirect("/Configuracion/NNotificacion.aspx");
                        break;

                    case "Activar":
                        // The key is read at the command argument minus one; an argument of 3 uses
                        // the key at index 2.
                        idNotificacion = (int)gvNotificaciones.DataKeys[rowIndex - 1]["IdNotificacion"];
                        notificacion = notificaciones
                            .Where(item => item.IdNotificacion == idNotificacion)
                            .FirstOrDefault();

                        notificacion.UsuarioModificacion = _logeadoUsuario.Usuario;
                        notificacion.FechaModificacion = DateTime.UtcNow.AddHours(-5.0);
                        // The lifted negation flips true and false, and a null Activo stays null.
                        notificacion.Activo = !notificacion.Activo ?? null;

                        dbContext.SaveChanges();

                        // The empty second argument gives the modal no SaveSubmitOK target; the
                        // grid is rebound directly on the next line instead.
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                        CargaGrIdNotificacion();

                        break;

                    case "ModificarEstado":
                        idNotificacion = (int)gvNotificaciones.DataKeys[rowIndex - 1]["IdNotificacion"];
                        notificacion = notificaciones
                            .Where(item => item.IdNotificacion == idNotificacion)
                            .FirstOrDefault();

                        // IdEstado toggles between 1 and 2, and locking also forces Activo to
                        // false. Starting from IdEstado 1 with Activo true, one call gives 2 and
                        // false; a second call gives 1 but leaves Activo false.
                        notificacion.IdEstado = notificacion.IdEstado == 1 ? 2 : 1;
                        if (notificacion.IdEstado == 2)
                        {
                            notificacion.Activo = false;
                        }

                        dbContext.SaveChanges();

                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                        CargaGrIdNotificacion();

                        break;
                }
            }
            catch (Exception)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true);
            }
            finally
            {
                // The context created at the top of the handler is disposed here, whichever branch
                // ran or threw.
                dbContext.Dispose();
            }
        }

        protected void gvNotificaciones_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have no data item, so the cast yields null and those rows are
            // skipped.
            tblNotificaciones notificacion = (tblNotificaciones)e.Row.DataItem;
            if (notificacion != null)
            {
                // Controls[1] is taken as the image button inside the template cell; a null Activo
                // keeps the default image.
                if (notificacion.Activo != null && notificacion.Activo == false)
                    ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/switch_off.png";

                // A locked row disables its active switch and shows the closed padlock in the lock
                // column, so it must be unlocked before it can be toggled.
                if (notificacion.IdEstado == 2)
                { 
                    ((ImageButton)e.Row.Cells[3].Controls[1]).Enabled = false;
                    ((ImageButton)e.Row.Cells[3].Controls[1]).ToolTip = "Desbloquee este notificacion primero";
                    ((ImageButton)e.Row.Cells[4].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
                }
            }
        }
    }
}
