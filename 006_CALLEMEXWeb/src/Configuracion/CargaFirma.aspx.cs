/*
 * Serves a page whose load handler does nothing, so it runs no session or role check.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Configuracion
{
    public partial class CargaFirma : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
