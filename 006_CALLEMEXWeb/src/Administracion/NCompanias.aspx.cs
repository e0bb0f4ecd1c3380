using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Administracion
{
    public partial class NCompanias : System.Web.UI.Page
    {
        protected Label lblError;
        protected TextBox txtNombre;
        protected RequiredFieldValidator vtxtNombre;
        protected RegularExpressionValidator etxtNombre;
        protected TextBox txtDescripcion;
        protected RequiredFieldValidator vtxtDescripcion;
        protected RegularExpressionValidator etxtDescripcion;
        protected TextBox txtDireccion;
        protected RequiredFieldValidator vtxtDireccion;
        protected RegularExpressionValidator etxtDireccion;
        protected TextBox txtResponsable;
        protected RequiredFieldValidator vtxtResponsable;
        protected RegularExpressionValidator etxtResponsable;
        protected DropDownList cboProvincia;
        protected RequiredFieldValidator vcboProvincia;
        protected DropDownList cboCanton;
        protected RequiredFieldValidator vcboCanton;
        protected TextBox txtTelefono1;
        protected RegularExpressionValidator etxtTelefono1;
        protected RequiredFieldValidator vtxtTelefono1;
        protected TextBox txtTelefono2;
        protected RegularExpressionValidator etxtTelefono2;
        protected TextBox txtCorreo;
        protected RequiredFieldValidator vtxtCorreo;
        protected RegularExpressionValidator etxtCorreo;
        protected TextBox txtRuc;
        protected RequiredFieldValidator vtxtRuc;
        protected DropDownList cboEmpresa;
        protected RequiredFieldValidator vcboEmpresa;
        protected CheckBox chkEsContribuyente;
        protected CheckBox chkEnviaCorreo;
        protected TextBox txtToken;
        protected Button btnGuardar;
        protected Button btnRegresar;

        /// <summary>
        /// Same flow as the customer page: session and role checks, a one-time id hand-off from
        /// session to ViewState, and a redirect after the save dialog is confirmed.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        { 
            //Valido si existe la sesión del usuario
            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }

            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("CIA_CREA") &&
                !CALLEMEX.Web.Funciones.Funciones.ExisteRol("CIA_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            // The token is shown read-only in the browser; this attribute runs on every request,
            // so it holds after postbacks too.
            txtToken.Attributes.Add("readonly", "readonly");

            if (!Page.IsPostBack)
            {
                //Valido que la página reciba el parámetro, sino lo recibe muestro un error
                if (Session["NCompania_id"] != null)
                {
                    // The session value is removed right after it is copied, so the id is only
                    // valid for the first load that reads it.
                    ViewState["NCompania_id"] = Session["NCompania_id"];
                    //Bajo a null la variable de sesión para que se limpie
                    Session.Remove("NCompania_id");

                    LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];

                    CargarComboProvincia();
                    CargarComboEmpresa();
                    // The canton list starts with only the placeholder; it gets real items once a
                    // province is chosen or loaded.
                    cboCanton.Items.Add(new ListItem("-Seleccionar-", "0"));

                    // A positive id loads an existing company; zero leaves a blank form for a new
                    // one.
                    if ((int)ViewState["NCompania_id"] > 0)
                    {
                        //Selecciona los datos a modificar
                        CALLEMEX.DLL.Configuracion admin = new CALLEMEX.DLL.Configuracion();
                        spCompanias_Consultar_Result item = new spCompanias_Consultar_Result();
                        // FirstOrDefault gives null when no company matches, and item is then used
                        // without a check.
                        item = admin.Companias_Consultar((int)ViewState["NCompania_id"],true).FirstOrDefault();

                        //Asigno los datos a los TextBox y/o demás campos
                        txtNombre.Text = item.Nombre;
                        txtDescripcion.Text = item.Descripcion;
                        txtDireccion.Text = item.Direccion;
                        // The company selection is set here and again below with the same value;
                        // both run against the list filled by CargarComboEmpresa.
                        cboEmpresa.SelectedValue=item.IdEmpresa.ToString();
                        txtResponsable.Text = item.Responsable;
                        txtRuc.Text = item.Ruc;
                        txtTelefono1.Text = item.Telefono1;
                        txtTelefono2.Text = item.Telefono2;
                        txtCorreo.Text = item.Correo;
                        txtToken.Text = item.Token;
                        // The province list is filled by CargarComboProvincia before this, so the
                        // stored id has an item to select.
                        cboProvincia.SelectedValue = item.IdProvincia.ToString();
                        if (item.IdProvincia > 0)//Si el registro contiene un cantón, cargo el combo cboCanton y selecciono el cantón
                        {
                            // Cantons depend on the province, so they are loaded for the stored
                            // province before the stored canton is selected; otherwise the canton
                            // keeps only the placeholder, value 0.
                            CargarComboCanton(0, Convert.ToInt16(item.IdProvincia));
                            cboCanton.SelectedValue = item.IdCanton.ToString();
                        }
                        cboEmpresa.SelectedValue=item.IdEmpresa.ToString();
                        // The flags are stored as numbers; Convert.ToBoolean turns any nonzero
                        // value into checked.
                        chkEsContribuyente.Checked=Convert.ToBoolean(item.EsContribuyente);
                        chkEnviaCorreo.Checked= Convert.ToBoolean(item.EnviaCorreo);
                    }
                }
                else
                {
                    //Muestro un error ya que no se recibe el parámetro
                    lblError.Visible = true;
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    btnGuardar.Visible = false;
                }
            }
            else //Validaciones al postback (es regresado de una ventana modal)
            {
                string EventSourceID = string.Empty;

                //Obtengo el ID del control padre que disparó el evento htmlFormPage.Submit()
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != string.Empty)
                {
                    EventSourceID = Request.Form[postEventSourceID];

                    //Valido en que item hizo clic en la ventana modal y redirecciono a la página que corresponde
                    if (EventSourceID == "SaveSubmitOK")
                    {
                        Response.Redirect("/Administracion/Companias.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Builds the company from the form; the ViewState id picks insert (zero) or update
        /// (positive).
        /// </summary>
        public void btnGuardar_Click(object sender, EventArgs e)
        {
            tblCompania item = new tblCompania();
            item.IdCompania = (int)ViewState["NCompania_id"];
            item.IdEmpresa = int.Parse(cboEmpresa.SelectedValue);
            item.Nombre=txtNombre.Text;
            item.Descripcion=txtDescripcion.Text;
            item.Direccion=txtDireccion.Text;
            item.Responsable=txtResponsable.Text;
            item.Ruc=txtRuc.Text;
            item.Telefono1=txtTelefono1.Text;
            item.Telefono2=txtTelefono2.Text;
            item.Correo=txtCorreo.Text;
            // An unselected province or canton saves as 0 from the placeholder item, which is how
            // "no province/canton" is stored.
            item.IdProvincia= int.Parse(cboProvincia.SelectedValue);
            item.IdCanton= int.Parse(cboCanton.SelectedValue);
            // The checkboxes are saved as 1 or 0, the same form Page_Load reads back with
            // Convert.ToBoolean.
            item.EsContribuyente=Convert.ToInt16(chkEsContribuyente.Checked);
            item.EnviaCorreo = Convert.ToInt16(chkEnviaCorreo.Checked);
            item.Activo = true;

            CALLEMEX.DLL.Configuracion config = new CALLEMEX.DLL.Configuracion();

            if(config.Companias_Registrar(item))
            { 
                // "SaveSubmitOK" is the source id that Page_Load's postback branch matches to go
                // back to the company list.
                ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','" +
                    "SaveSubmitOK" + "','" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            else
            {
                    ScriptManager.RegisterStartupScript(this, GetType(), "myFunction", "FnModalMensaje('" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','" +
                    "OK" + "','" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" +
                    CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_3") + "');", true);
            }
        }

        /// <summary>
        /// Fills provinces with a leading placeholder of value 0 unless exactly one exists; value 0
        /// also means "no province" to CargarComboCanton.
        /// </summary>
        private bool CargarComboProvincia()
        {
            //Obtengo el objeto que almacena los datos del usuario logueado
            LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion config = new CALLEMEX.DLL.Configuracion();
            List<DLL.spProvincias_Consultar_Result> Lst_Provincias = new List<DLL.spProvincias_Consultar_Result>();

            //El IdProvincia es opcional, el método Linq que lo consulta, el parámetro al momento de la llamada no debe enviarse.
            Lst_Provincias = config.Provincias_Consultar(0);

            //Agrego el valor por defecto -Seleccionar- cuando la consulta no retorne ningún registro o retorne más de uno
            if (Lst_Provincias.Count == 0 || Lst_Provincias.Count > 1)
            {
                cboProvincia.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < Lst_Provincias.Count; i++)
            {
                //Asigno los elementos de la consulta a la ComboBox cboProvincia
                cboProvincia.Items.Add(new ListItem(Lst_Provincias[i].Nombre, Lst_Provincias[i].IdProvincia.ToString()));
            }
            return true;
        }

        /// <summary>
        /// Same placeholder rule as the province list: with exactly one business, that business is
        /// selected by default.
        /// </summary>
        private bool CargarComboEmpresa()
        {
            //Obtengo el objeto que almacena los datos del usuario logueado
            LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];
            DLL.Administracion config = new DLL.Administracion();
            List<DLL.spEmpresas_Consultar_Result> Lst_Empresas = new List<DLL.spEmpresas_Consultar_Result>();

            Lst_Empresas = config.Empresas_Consultar(0, true);

            //Agrego el valor por defecto -Seleccionar- cuando la consulta no retorne ningún registro o retorne más de uno
            if (Lst_Empresas.Count == 0 || Lst_Empresas.Count > 1)
            {
                cboEmpresa.Items.Add(new ListItem("-Seleccionar-", "0"));
            }
            for (int i = 0; i < Lst_Empresas.Count; i++)
            {
                //Asigno los elementos de la consulta a la ComboBox cboEmpresa
                cboEmpresa.Items.Add(new ListItem(Lst_Empresas[i].Nombre, Lst_Empresas[i].IdEmpresa.ToString()));
            }
            return true;
        }

        /// <summary>
        /// This is the only place that refreshes the cantons when the province changes; choosing
        /// the placeholder (0) leaves just "-Seleccionar-".
        /// </summary>
        protected void cboProvincia_SelectedIndexChanged(object sender, EventArgs e)
        {
            CargarComboCanton(0,Convert.ToInt16(cboProvincia.SelectedValue));
        }

        private bool CargarComboCanton(int IdCanton, int IdProvincia)
        {
            // Clearing first keeps cantons from an earlier province from piling up in the list.
            cboCanton.Items.Clear();
            //Obtengo el objeto que almacena los datos del usuario logueado
            LoggedUser ObjetoUsuario = (LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.Configuracion config = new CALLEMEX.DLL.Configuracion();
            List<DLL.spCantones_Consultar_Result> Lst_Cantones = new List<DLL.spCantones_Consultar_Result>();

            Lst_Cantones = config.Cantones_Consultar(IdCanton, IdProvincia);

            // With no province, the query result is ignored and only the placeholder is shown, so
            // a canton is never saved without a province.
            if (IdProvincia > 0)
            {
                //Agrego el valor por defecto -Seleccionar- cuando la consulta no retorne ningún registro o retorne más de uno
                if (Lst_Cantones.Count == 0 || Lst_Cantones.Count > 1)
                {
                    cboCanton.Items.Add(new ListItem("-Seleccionar-", "0"));
                }
                for (int i = 0; i < Lst_Cantones.Count; i++)
                {
                    //Asigno los elementos de la consulta a la ComboBox cboCanton
                    cboCanton.Items.Add(new ListItem(Lst_Cantones[i].Nombre, Lst_Cantones[i].IdCanton.ToString()));
                }
            }
            else
            {
                //Por ser opcional el cantón, si no selecciona la provincia, cargo el valor por defecto en el combo -Seleccionar- porque no aplica
                cboCanton.Items.Add(new ListItem("-Seleccionar-", "0"));
            }

            return true;
        }


        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Administracion/Companias.aspx");
        }
    }
}
