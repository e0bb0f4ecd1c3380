/*
 * Handles page load for the annulment page with an empty handler, so the page renders only its
 * markup.
 */
using LinqKit;
using CALLEMEX.DLL;
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using Zen.Barcode;

namespace CALLEMEX.Web.Operacion
{
    public partial class Anulacion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
