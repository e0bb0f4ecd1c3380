/*
 * Exposes password generation as a page web method that client script can call. It builds a string
 * of the requested length from 62 letters and digits.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Funciones
{
    public class FuncionesWM : System.Web.UI.Page
    {
        [System.Web.Services.WebMethod]
        public static string GeneraPassword(int Longitud)
        {
            string strChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            StringBuilder Password = new StringBuilder();
            using (RandomNumberGenerator RanNum = new RNGCryptoServiceProvider())
            {
                for (int x = 0; x < Longitud; x++)
                {
                    // Reuses the shared rejection-sampling helper, so each character is drawn
                    // uniformly from the 62.
                    int r = Funciones.NumeroAleatorio(RanNum, strChars.Length);
                    Password.Append(strChars.Substring(r, 1));
                }
            }
            return Password.ToString();
        }
    }
}
