/*
 * Session-backed helpers for web pages: the role and login checks read objects stored in the
 * current HttpContext session, so they must run inside a request whose session was filled at
 * login. GeneraPassword builds a password by calling NumeroAleatorio once per character, sharing
 * one cryptographic generator. FnModalMensaje_Textos maps short codes to modal dialog texts and
 * image paths. FnValidaCedula checks an identity number's two-digit prefix and its check digit.
 */
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CALLEMEX.Web.Funciones
{
    public static class Funciones
    {

        public static bool ExisteRol(string ident)
        {

            List<spUsuarios_ConsultarRoles_Result> Rols = new List<spUsuarios_ConsultarRoles_Result>();
            List<spUsuarios_ConsultarRoles_Result> RolA = new List<spUsuarios_ConsultarRoles_Result>();

            // The cast expects the session to hold exactly a List of role results; if the key is
            // missing the value is null and the method returns false.
            Rols = (List<spUsuarios_ConsultarRoles_Result>)HttpContext.Current.Session["Roles"];
            if (Rols != null)
            {
                // Matches by ordinal string equality on Identificador; one or more matches means
                // the role is present.
                RolA = Rols.Where(a => a.Identificador == ident).ToList();
                if (RolA.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public static bool ValidaSesion()
        {
            bool resultado = false;

            // The result depends only on whether a LoggedUser object is present; its contents are
            // not checked beyond the cast.
            if (HttpContext.Current.Session["LoggedUser"] != null)
            {
                LoggedUser UserActive = (LoggedUser)HttpContext.Current.Session["LoggedUser"];
                int IdUsuario = UserActive.IdUsuario;
                resultado = true;
            }

            return resultado;
        }

        public static string GeneraPassword(int longitud)
        {
            string strChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            StringBuilder Password = new StringBuilder();

            // One generator is used for the whole loop and disposed afterwards; a length of zero
            // or less returns an empty string.
            using (RandomNumberGenerator RanNum = new RNGCryptoServiceProvider())
            {
                for (int x = 0; x < longitud; x++)
                {
                    int r = NumeroAleatorio(RanNum, strChars.Length);
                    Password.Append(strChars.Substring(r, 1));
                }
            }
            return Password.ToString();
        }

        internal static int NumeroAleatorio(RandomNumberGenerator generador, int maximo)
        {
            byte[] bytes = new byte[4];
            // limite is the largest multiple of maximo that does not exceed uint.MaxValue;
            // redrawing any value at or above it makes the modulo uniform. For maximo 62,
            // uint.MaxValue % 62 is 3, so limite is 4294967292 and only the four highest values
            // are redrawn.
            uint limite = uint.MaxValue - (uint.MaxValue % (uint)maximo);
            uint valor;
            do
            {
                generador.GetBytes(bytes);
                valor = BitConverter.ToUInt32(bytes, 0);
            } while (valor >= limite);
            return (int)(valor % (uint)maximo);
        }

        public static string FnModalMensaje_Textos(string opcion)
        {
            String sTextoImprimir = "";
            // Codes starting with 2 return image paths and codes starting with 4 return status
            // messages; 1_1 and 3_1 return button and title text, and any other code returns
            // "N/A".
            switch (opcion)
            {
                case "1_1":
                    sTextoImprimir = "Aceptar";
                    break;
                case "2_1":
                    sTextoImprimir = "/Images/ico_delete.png";
                    break;

                case "2_2":
                    sTextoImprimir = "/Images/zonapago-logo.png";
                    break;
                case "2_3":
                    sTextoImprimir = "/Images/money.png";
                    break;
                case "2_4":
                    sTextoImprimir = "/Images/ico_ok.png";
                    break;
                case "2_5":
                    sTextoImprimir = "/Images/ico_alert.png";
                    break;

                case "3_1":
                    sTextoImprimir = "eFES - Notificación";
                    break;
                case "4_1":
                    sTextoImprimir = "Se ha realizado la operación exitosamente.";
                    break;
                case "4_2":
                    sTextoImprimir = "Ha existido un problema al modificar el registro.";
                    break;
                case "4_3":
                    sTextoImprimir = "Ha existido un problema al guardar el registro. Revise los campos nuevamente.";
                    break;
                case "4_4":
                    sTextoImprimir = "No ha cargado ningún archivo, Por favor cargue la imagen";
                    break;
                case "4_5":
                    sTextoImprimir = "Por favor ingrese la clave.";
                    break;
                case "4_6":
                    sTextoImprimir = "Se guardo exitosamente la transacción pero ha existido un problema al enviar correo de notificación.";
                    break;
                case "4_7":
                    sTextoImprimir = "Ha existido un problema al consultar registros.";
                    break;
                default:
                    sTextoImprimir = "N/A";
                    break;

            }
            return sTextoImprimir;
        }

        public static bool FnValidaCedula(String cedula)
        {
            int[] coeficientes;
            int suma = 0;
            int numeroProvincia = 24;
            int lonVal = 10;
            int divVal = 11;

            // The third digit picks the scheme: below 6 uses alternating 2,1 weights, modulo 10,
            // over 10 digits; 6 uses eight weights, modulo 11, over 9 digits; any other digit uses
            // nine weights, modulo 11, over 10 digits.
            if (int.Parse(cedula[2].ToString()) < 6)
            {
                coeficientes = new int[] { 2, 1, 2, 1, 2, 1, 2, 1, 2 };
                (lonVal, divVal) = (10, 10);
            }
            else if (int.Parse(cedula[2].ToString()) == 6)
            {
                coeficientes = new int[] { 3, 2, 7, 6, 5, 4, 3, 2 };
                (lonVal, divVal) = (9, 11);
            }
            else
            {
                coeficientes = new int[] { 4, 3, 2, 7, 6, 5, 4, 3, 2 };
            }

            cedula = cedula.Replace("-", "");
            if (cedula.Length < lonVal)
            {
                return false;
            }
            // Taking 9 characters is always in range, because the length check above requires at
            // least lonVal characters, and lonVal is 9 or 10.
            char[] cedulaChars = cedula.ToCharArray(0, 9);
            // A third digit of 7 or 8, or a prefix above 24, is rejected before any sum is
            // computed.
            if ((Convert.ToInt16(cedulaChars[2].ToString()) <= 6 || Convert.ToInt16(cedulaChars[2].ToString()) == 9) 
              && Convert.ToInt16(cedula.Substring(0, 2)) <= numeroProvincia)
            {
                for (int i = 0; i < lonVal - 1; i++)
                {
                    int valores = (Convert.ToInt16(cedulaChars[i].ToString()) * (int)coeficientes[i]);
                    // In the modulo 10 scheme, 9 is subtracted from a product above 9, which gives
                    // its digit sum; for example 7*2=14 adds 5.
                    suma += ((divVal==10) && valores > 9) ? valores - 9 : valores;
                }
                // For "1700000001", the weights give 1*2 + 7*1 = 9, so ultimoDigit is 10 - 9 = 1
                // and the tenth digit must be 1. When ultimoDigit is 10 or 11, the check digit
                // must be 0.
                int ultimoDigit = divVal - suma % divVal;

                return ultimoDigit < 10 ? ultimoDigit == Convert.ToInt16(cedula[lonVal - 1].ToString()): Convert.ToInt16(cedula[lonVal - 1].ToString()) == 0; 
            }
            return false;
        }

    }
}
