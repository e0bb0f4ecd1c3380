/*
 * Lists every banner and lets the user edit, activate or lock one from its row. Page_Load checks
 * the session and the BAN_CONS role, binds the grid on first load and shows buttons by role.
 * gvBanner_RowCommand opens one context per command. Editar hands the id to NTopBanner.aspx
 * through Session["NBanner_id"]. Activar and ModificarEstado change tblBanners rows, save, and
 * rebind. gvBanner_RowDataBound turns Activo and IdEstado into switch and padlock images and
 * disables the switch on locked rows.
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
    public partial class TopBanner : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CALLEMEX.Web.Funciones.Funciones.ValidaSesion() == false) Response.Redirect("../Login.aspx");
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("BAN_CONS")) Response.Redirect("../ErrorPermisos.aspx");

            if (!Page.IsPostBack)
            {
                CargaGridBanner();

                lkNuevo.Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("BAN_CREA");

                // Columns 2 and 4 follow BAN_MODI and BAN_BLOQ. Column 3, the activation switch,
                // is always shown and is disabled per row by gvBanner_RowDataBound.
                gvBanner.Columns[2].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("BAN_MODI");
                gvBanner.Columns[4].Visible = CALLEMEX.Web.Funciones.Funciones.ExisteRol("BAN_BLOQ");
            }
            else
            {
                string eventArgument = string.Empty;
                // Only a postback whose __EVENTARGUMENT is SaveSubmitOK rebinds the grid.
                if (Request.Form["__EVENTTARGET"] != null && Request.Form["__EVENTTARGET"] != string.Empty)
                {
                    eventArgument = Request.Form["__EVENTARGUMENT"];

                    if (eventArgument == "SaveSubmitOK")
                    {
                        CargaGridBanner();
                    }
                }
            }
        }

        private bool CargaGridBanner()
        {
            LoggedUser login = (LoggedUser)Session["LoggedUser"];
            drabevo_FEEntities _db = new drabevo_FEEntities();

            // All banners are read straight from tblBanners with no filter, so locked ones are
            // listed too.
            List<tblBanners> Datos = _db.tblBanners.ToList();

            if (Datos != null)
            {
                gvBanner.DataSource = Datos;
                gvBanner.DataBind();

                // HeaderRow exists only when rows were bound, hence the guard before moving it
                // into <thead>.
                if (gvBanner.Rows.Count > 0)
                {
                    gvBanner.HeaderRow.TableSection = TableRowSection.TableHeader;
                }
                else
                {
                    PnlNoData.Visible = true;
                }
            }
            return false;
        }

        public void lkNuevo_Click(object sender, EventArgs e)
        {
            // Id 0 makes NTopBanner open an empty form and insert on save.
            Session["NBanner_id"] = 0;
            Response.Redirect("/Configuracion/NTopBanner.aspx");
        }

        protected void gvBanner_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // One context serves the whole command, so the lookup, the edits and SaveChanges share
            // tracked entities. The finally block disposes it.
            drabevo_FEEntities _db = new drabevo_FEEntities();
            var banners = _db.tblBanners;
            tblBanners banner;
            int commandArgs = int.Parse(e.CommandArgument.ToString());
            LoggedUser login = (LoggedUser)Session["LoggedUser"];
            int IdBanner = 0;
            try
            {
                switch (e.CommandName)
                {
                    case "Editar":
                        IdBanner = (int)gvBanner.DataKeys[commandArgs]["IdBanner"];
                        Session["NBanner_id"] = IdBanner;
                        Response.Redirect("/Configuracion/NTopBanner.aspx");
                        break;
                    case "Activar":
                        IdBanner = (int)gvBanner.DataKeys[(commandArgs - 1)]["IdBanner"];

                        banner = banners.Where(b => b.IdBanner == IdBanner).FirstOrDefault();
                        // The chosen banner flips its Activo and gets the modifier stamps, and
                        // every other banner gets Activo false. With A active and B inactive,
                        // activating B leaves only B active; activating A while it is active
                        // leaves none active. A null Activo stays null under !.
                        foreach (var b in banners)
                        {
                            if (b.IdBanner == banner.IdBanner)
                            {
                                banner.UsuarioModificacion = login.Usuario;
                                banner.FechaModificacion = DateTime.UtcNow.AddHours(-5);                                
                                banner.Activo = !banner.Activo;
                            }
                            else
                            {
                                b.Activo = false;
                            }
                        }
                        _db.SaveChanges();
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                        CargaGridBanner();
                        break;
                    case "ModificarEstado":
                        IdBanner = (int)gvBanner.DataKeys[(commandArgs - 1)]["IdBanner"];
                        banner = banners.Where(b => b.IdBanner == IdBanner).FirstOrDefault();
                        // 1 becomes 2 and any other value becomes 1. Locking also clears Activo,
                        // so a locked banner is never the active one; unlocking leaves it
                        // inactive.
                        banner.IdEstado = (banner.IdEstado == 1) ? 2 : 1;
                        if (banner.IdEstado == 2)
                        {
                            banner.Activo = false;
                        }
                        _db.SaveChanges();
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
                        // Rebinding after the save makes the switch and padlock images show the
                        // new values.
                        CargaGridBanner();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the command shows the 2_1 message. Nothing is written unless
                // SaveChanges was reached.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_2") + "');", true);
            }
            finally
            {
                _db.Dispose();
            }
            
        }

        protected void gvBanner_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            tblBanners Dato = (tblBanners)e.Row.DataItem;
            if (Dato != null)
            {
                // A null Activo keeps the markup's default image; only false switches it to the
                // off image.
                if (Dato.Activo != null)
                {
                    if (!(bool)Dato.Activo)
                    {
                        ((ImageButton)e.Row.Cells[3].Controls[1]).ImageUrl = "~/images/switch_off.png";
                    }
                }
                // A locked banner cannot be toggled from cell 3 until ModificarEstado sets its
                // IdEstado back to 1.
                if (Dato.IdEstado == 2)
                {                    
                    ((ImageButton)e.Row.Cells[3].Controls[1]).Enabled = false;
                    ((ImageButton)e.Row.Cells[3].Controls[1]).ToolTip = "Desbloquee este banner primero";
                    ((ImageButton)e.Row.Cells[4].Controls[1]).ImageUrl = "~/images/candado_cerrado.png";
                }
            }
        }
    }
}
