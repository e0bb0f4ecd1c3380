/*
 * Serves the product create and edit form. Page_Load checks the session and requires either
 * PROD_CREA or PROD_MODI. On the first request it takes the id handed over in
 * Session["NProducto_id"], keeps it in ViewState and fills both combos before loading any existing
 * record. btnGuardar_Click builds a tblProducto from the controls and that id, passes it to
 * Producto_Registrar and registers a client modal. The success modal receives the token
 * SaveSubmitOK, and a postback carrying that token in the field named by postEventSourceID
 * redirects to the product list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Administracion
{
    public class NProducto : System.Web.UI.Page
    {
        protected Label lblError;
        protected TextBox txtCodigo;
        protected RequiredFieldValidator vtxtCodigo;
        protected RegularExpressionValidator etxtCodigo;
        protected TextBox txtCodigoAuxiliar;
        protected RegularExpressionValidator etxtCodigoAuxiliar;
        protected TextBox txtDescripcion;
        protected RequiredFieldValidator vtxtDescripcion;
        protected RegularExpressionValidator etxtDescripcion;
        protected TextBox txtPrecio;
        protected RequiredFieldValidator vtxtPrecio;
        protected RegularExpressionValidator etxtPrecio;
        protected TextBox txtCosto;
        protected RequiredFieldValidator vtxtCosto;
        protected RegularExpressionValidator etxtCosto;
        protected DropDownList cboTipoProducto;
        protected RequiredFieldValidator vcboTipoProducto;
        protected DropDownList cboIva;
        protected RequiredFieldValidator vcboIva;
        protected Button btnGuardar;
        protected Button btnRegresar;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so no code after a failed check runs
            // for that request.
            if (!Funciones.Funciones.ValidaSesion()) { Response.Redirect("../Login.aspx"); }
            // Either right is enough, because this one page handles both a new product (id 0) and
            // an edit (id greater than 0).
            if (!(Funciones.Funciones.ExisteRol("PROD_CREA") || Funciones.Funciones.ExisteRol("PROD_MODI"))) { Response.Redirect("../ErrorPermisos.aspx"); }
            if (!Page.IsPostBack)
            {
                #region Recepcion de Parametros
                // The id arrives only through Session, set by the list page. A direct visit, or a
                // refresh after the id was removed below, finds null and falls into the error
                // branch.
                if (Session["NProducto_id"] != null)
                {
                    // Copying the id into ViewState and then removing it from Session ties it to
                    // this page instance. A later save uses the id the form was opened with, even
                    // if the list page sets Session again in the meantime.
                    ViewState["NProducto_id"] = Session["NProducto_id"];
                    Session.Remove("NProducto_id");
                    LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
                    // The combos are filled before the record is read, because setting
                    // SelectedValue further down needs their items to exist already.
                    CargarComboTipoProducto();
                    CargarComboIva();
                    // Id 0 means a new product. The text boxes stay empty, and each combo shows
                    // its placeholder when it has several options.
                    if ((int)ViewState["NProducto_id"] > 0)
                    {
                        CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
                        spProducto_Consultar_Result obEnt = new spProducto_Consultar_Result();
                        // The lookup is scoped to the session company. The first returned row
                        // fills the fields below.
                        obEnt = admin.Producto_Consultar((int)ViewState["NProducto_id"], SesionApp.IdCompania).FirstOrDefault();

                        txtCodigo.Text = obEnt.CodigoProducto;
                        txtCodigoAuxiliar.Text = obEnt.CodigoAuxiliar;
                        txtCosto.Text = obEnt.Costo.ToString();
                        txtDescripcion.Text = obEnt.Descripcion;
                        txtPrecio.Text = obEnt.Precio.ToString();
                        // SelectedValue must match the value of an item loaded by CargarComboIva
                        // or CargarComboTipoProducto. The ids are turned into strings to compare
                        // with the item values.
                        cboIva.SelectedValue = obEnt.IdIva.ToString();
                        cboTipoProducto.SelectedValue = obEnt.IdTipoProducto.ToString();
                    }
                }
                else
                {
                    //No se recibieron parametros 
                    lblError.Visible = true;
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    // Without an id in ViewState, the cast at the start of btnGuardar_Click has
                    // nothing to read, so the save button is hidden.
                    btnGuardar.Visible = false;
                }
                #endregion
            }
            else
            {
                string eventArgument = String.Empty;
                // SaveSubmitOK is the second argument handed to FnModalMensaje on a successful
                // save. Seeing it here sends the user back to the list.
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != String.Empty)
                {
                    eventArgument = Request.Form[postEventSourceID];
                    if (eventArgument == "SaveSubmitOK")
                    {
                        Response.Redirect("/Administracion/Producto.aspx");
                    }
                }
            }

        }

        #region Botones
        public void btnGuardar_Click(object sender, EventArgs e)
        {
            LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
            tblProducto obEnt = new tblProducto();

            // Carries 0 for a new product, or the edited product's id, into Producto_Registrar.
            obEnt.IdProducto = (int)ViewState["NProducto_id"];
            obEnt.IdCompania = SesionApp.IdCompania;
            obEnt.CodigoAuxiliar = txtCodigoAuxiliar.Text;
            obEnt.CodigoProducto= txtCodigo.Text;
            obEnt.Descripcion = txtDescripcion.Text;
            // decimal.Parse uses the server's current culture and throws FormatException on text
            // it cannot read, such as an empty box.
            obEnt.Costo = decimal.Parse(txtCosto.Text);
            obEnt.Precio = decimal.Parse(txtPrecio.Text);
            // The placeholder item has value "0", so an unchosen type parses to 0 here, and the
            // same holds for cboIva below.
            obEnt.IdTipoProducto = int.Parse(cboTipoProducto.SelectedValue);
            obEnt.IdIva = Convert.ToInt32(cboIva.SelectedValue);
            // Every save marks the product active, edits included.
            obEnt.Activo = true;

            CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
            if (admin.Producto_Registrar(obEnt))
            {
                // Only the success call passes SaveSubmitOK, the token Page_Load acts on. The
                // failure call passes OK and a fixed message. Both calls use the key myFunction.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            else { ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha existido un problema al guardar el registro.');", true); }


        }
        #endregion

        #region Consultas

        /// <summary>
        /// Appends the rows from TipoProducto_Consultar(0) to cboTipoProducto and always returns
        /// true. The placeholder "-Seleccionar-" with value "0" is added when the list has zero or
        /// several rows. For example, 3 types give 4 items with the placeholder first, while
        /// exactly 1 type gives a single item that is selected by default. Items are appended, not
        /// replaced, so a second call would duplicate them; Page_Load calls it only on the first
        /// request.
        /// </summary>
        private bool CargarComboTipoProducto()
        {
            LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
            List<spTipoProducto_Consultar_Result> Lst = new List<spTipoProducto_Consultar_Result>();
            Lst = admin.TipoProducto_Consultar(0);
            if (Lst.Count == 0 || Lst.Count > 1)
            {
                cboTipoProducto.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < Lst.Count; i++)
            {
                cboTipoProducto.Items.Add(new ListItem(Lst[i].TipoProducto, Lst[i].IdTipoProducto.ToString()));
            }
            return true;
        }

        /// <summary>
        /// Same pattern for cboIva, using IVA_Consultar(0). The placeholder is added unless exactly
        /// one rate is returned, and the method always returns true.
        /// </summary>
        private bool CargarComboIva()
        {
            LoggedUser SesionApp = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Administracion admin = new CALLEMEX.DLL.Administracion();
            List<spIVA_Consultar_Result> Lst = new List<spIVA_Consultar_Result>();
            Lst = admin.IVA_Consultar(0);
            if (Lst.Count == 0 || Lst.Count > 1)
            {
                cboIva.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < Lst.Count; i++)
            {
                cboIva.Items.Add(new ListItem(Lst[i].Iva, Lst[i].IdIva.ToString()));
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Leaves without saving. The id was already taken out of Session on the first load, so
        /// nothing is left there for this page.
        /// </summary>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Administracion/Producto.aspx");
        }

        
    }
}
