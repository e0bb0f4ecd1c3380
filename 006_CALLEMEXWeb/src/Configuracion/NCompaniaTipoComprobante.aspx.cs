/*
 * Shows a company's comprobante types as a tree, with their conditions as checkable child nodes,
 * and saves the checked conditions. The first load needs NCompania_id in Session; it moves the id
 * into ViewState and builds the tree. Without that id the page shows an error and hides the save
 * button. btnGuardar turns the checked nodes into one XML string that the data layer stores for
 * the company, and a confirmed save leads back to the company list through the SaveSubmitOK
 * postback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using CALLEMEX.DLL;

namespace CALLEMEX.Web.Configuracion
{
    public partial class NCompaniaTipoComprobante : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Permisos

            if (!CALLEMEX.Web.Funciones.Funciones.ValidaSesion())
            {
                Response.Redirect("../Login.aspx");
            }
            if (!CALLEMEX.Web.Funciones.Funciones.ExisteRol("CTCM_CREA") && !CALLEMEX.Web.Funciones.Funciones.ExisteRol("CTCM_MODI"))
            {
                Response.Redirect("../ErrorPermisos.aspx");
            }

            #endregion

            if (!Page.IsPostBack)
            {
                if (Session["NCompania_id"] != null)
                {
                    this.ViewState["NCompania_id"] = Session["NCompania_id"];
                    Session.Remove("NCompania_id");

                    CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
                    List<CALLEMEX.DLL.spRecepcionCompaniasTipoComprobante_Crear_Result> ListSource = new List<CALLEMEX.DLL.spRecepcionCompaniasTipoComprobante_Crear_Result>();
                    List<CALLEMEX.DLL.spOpcionesTipoComprobante_Consultar_Result> ListResult = new List<CALLEMEX.DLL.spOpcionesTipoComprobante_Consultar_Result>();

                    // The rows returned are grouped by IdTipoComprobante, and each group becomes
                    // one root node named after its first row. For example, rows with type ids 1,
                    // 1 and 3 give two groups and two root nodes, in the order the types first
                    // appear.
                    ListSource = C.RecepcionCompaniaTipoComprobante_Registrar(Convert.ToInt32(this.ViewState["NCompania_id"]));

                    var query = ListSource.GroupBy(p => p.IdTipoComprobante).Select(g => g.ToList()).ToList();

                    // Root node z is addressed as TreeView1.Nodes[z]. This works because the tree
                    // starts empty on first load and roots are added in the same order as the
                    // groups.
                    for (int z = 0; z <= query.Count() - 1; z++)
                    {
                        this.TreeView1.Nodes.Add(new TreeNode(query[z][0].Nombre, query[z][0].IdTipoComprobante.ToString()));

                        ListResult = C.OpcionesTipoComprobante_Consultar(query[z][0].IdTipoComprobante,Convert.ToInt32(this.ViewState["NCompania_id"]));

                        // Each option becomes a child node whose value is
                        // IdCondicionTipoComprobante and whose checkbox starts from
                        // EstadoCondicion; child i lines up with ListResult[i] for the same
                        // reason.
                        for (int i = 0; i <= ListResult.Count() - 1; i++)
                        {
                            this.TreeView1.Nodes[z].ChildNodes.Add(new TreeNode(ListResult[i].Condicion, ListResult[i].IdCondicionTipoComprobante.ToString()));
                            this.TreeView1.Nodes[z].ChildNodes[i].Checked = ListResult[i].EstadoCondicion;
                        }
                    }
                    TreeView1.ShowLines = true;
                    TreeView1.BorderStyle = BorderStyle.Dotted;
                }
                else
                {
                    lblError.Text = "ERROR 001..La página debe recibir un parámetro.";
                    btnGuardar.Visible = false;
                }
            }
            else 
            {
                string eventSourceId = string.Empty;
                if (Request.Form[postEventSourceID] != null && Request.Form[postEventSourceID] != string.Empty)
                {
                    eventSourceId = Request.Form[postEventSourceID];

                    // The success dialog in btnGuardar_Click passes 'SaveSubmitOK', which is the
                    // value matched here, so a confirmed save returns to the company list.
                    if (eventSourceId == "SaveSubmitOK")
                    {
                        Response.Redirect("/Administracion/Companias.aspx");
                    }
                }
            }
        }

        #region Botones

        /// <summary>
        /// Only checked child nodes are written, so an unchecked condition is simply absent from
        /// the XML and EstCnd is always true. For example, root value "3" with checked child "7"
        /// adds &lt;R IdTpC="3" CndTpCo="7" EstCnd="true" Act="true" /&gt;; with nothing checked
        /// the string is an empty CTCM element. Node values go through Convert.ToInt32, so they
        /// must stay numeric.
        /// </summary>
        public void btnGuardar_Click(object sender, EventArgs e)
        {
            CALLEMEX.DLL.LoggedUser LUser = (CALLEMEX.DLL.LoggedUser)Session["LoggedUser"];
            CALLEMEX.DLL.tblRecepcionCompaniaTipoComprobante CTC = new CALLEMEX.DLL.tblRecepcionCompaniaTipoComprobante();
            CALLEMEX.DLL.Configuracion C = new CALLEMEX.DLL.Configuracion();
            bool MsnError;
            XElement strCondicionTipoComprobante = new XElement("CTCM");
            XElement strParametrosRegistro;

            foreach (TreeNode node in TreeView1.Nodes)
            {
                foreach (TreeNode cn in node.ChildNodes)
                {
                    if (cn.Checked)
                    {
                        strParametrosRegistro = new XElement("R");
                        strParametrosRegistro.Add(new XAttribute("IdTpC", Convert.ToInt32(node.Value)));
                        strParametrosRegistro.Add(new XAttribute("CndTpCo", Convert.ToInt32(cn.Value)));
                        strParametrosRegistro.Add(new XAttribute("EstCnd", cn.Checked));
                        strParametrosRegistro.Add(new XAttribute("Act", true));

                        strCondicionTipoComprobante.Add(strParametrosRegistro);
                    }
                }
            }
            
            // The cast needs the company id set on first load; the save button is hidden whenever
            // that id is missing.
            MsnError = C.CompaniaTipoComprobante_Modificar((int)this.ViewState["NCompania_id"], strCondicionTipoComprobante.ToString());

            // A true result shows the success dialog carrying 'SaveSubmitOK'. A false result shows
            // the error dialog with a fixed message and leaves the tree as the user left it.
            if (MsnError)
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','SaveSubmitOK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_4") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("4_1") + "');", true);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myFunction", "FnModalMensaje('" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("1_1") + "','OK','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("2_1") + "','" + CALLEMEX.Web.Funciones.Funciones.FnModalMensaje_Textos("3_1") + "','Ha existido un problema al guardar el registro.');", true);
            }          
        }
        
        /// <summary>
        /// Leaves for the company list without saving.
        /// </summary>
        public void btnRegresar_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Administracion/Companias.aspx");
        }

        #endregion
    }
}
