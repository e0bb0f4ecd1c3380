/*
 * Code-behind for the Contact page. Its load handler is empty, so the page shows only what its
 * markup defines.
 */
using CALLEMEX.DLL;
using System;
using System.Web;
using System.Web.Security;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace CALLEMEX.Web
{
    public partial class Contact : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
