/*
 * Signs a user in against the database, keeps that user's session details, and wraps the password
 * recovery and password change calls. Login first checks the browser reported by the current
 * request. It then makes a random token and passes user, password, token, client IP and browser
 * text to spLogin. Only a fully active user with an active profile has its row copied into the
 * private fields, which the read-only properties then expose. GetBrowser and GetIPAddress read
 * HttpContext.Current, so Login and the IP-based lookups need a live web request. Each database
 * method creates its own entity context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Net;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net.Sockets;
using System.Net.Mail;
using System.Security.Cryptography;


namespace CALLEMEX.DLL
{
    /// <summary>
    /// Fields keep their defaults (0, null, DateTime.MinValue) until Login reaches its success
    /// path, and a failed Login leaves alone whatever an earlier successful call on the same
    /// instance stored.
    /// </summary>
    public class LoggedUser
    {
        private int _IdUsuario;
        private string _Token;
        private string _Cedula;
        private string _Nombres;
        private string _Apellidos;
        private string _Usuario;
        private int _IdPerfil;
        private string _Perfil;
        private int _IdCompania;
        private int _IdEmpresa;
        private string _Compania;
        private string _GeneratedMenu;
        private string _Email;
        /// <summary>
        /// Server day taken from the login row, or DateTime.MinValue when the row carries no value.
        /// </summary>
        private DateTime _DiaActual;
        /// <summary>
        /// Filled by a second GetIPAddress call on success rather than by reusing the value sent to
        /// spLogin.
        /// </summary>
        private string _IP;
        private string _Navegador;
        private string _Celular;
        private int _ChkCambioPass;
        private string _UrlImagen;


        /// <summary>
        /// Constructor
        /// </summary>
        public LoggedUser()
        {
            // Only _GeneratedMenu gets a starting value; every other field waits for a successful
            // Login.
            _GeneratedMenu = "";
        }

        /// <summary>
        /// Obtiene el IdUsuario conectado a la sesion
        /// </summary>
        public int IdUsuario
        {
            get { return _IdUsuario; }
        }

        /// <summary>
        /// Obtiene el IdEmpresa conectado a la sesion
        /// </summary>
        public int IdEmpresa
        {
            get { return _IdEmpresa; }
        }

        /// <summary>
        /// Obtiene el token de la sesion
        /// </summary>
        public string Token
        {
            get { return _Token; }
        }


        /// <summary>
        /// Obtiene el cedula del usuario conectado a la sesion
        /// </summary>
        public string Cedula
        {
            get { return _Cedula; }
        }

        /// <summary>
        /// Obtiene los nombres del usuario conectado a la sesion
        /// </summary>
        public string Nombres
        {
            get { return _Nombres; }
        }

        /// <summary>
        /// Obtiene el apellidos del usuario conectado a la sesion
        /// </summary>
        public string Apellidos
        {
            get { return _Apellidos; }
        }

        /// <summary>
        /// Obtiene el nombre de usuario conectado a la sesion
        /// </summary>
        public string Usuario
        {
            get { return _Usuario; }
        }

        /// <summary>
        /// Obtiene el identificador del perfil del usuario conectado a la sesion
        /// </summary>
        public int IdPerfil
        {
            get { return _IdPerfil; }
        }

        /// <summary>
        /// Obtiene el nombre del perfil del usuario conectado a la sesion
        /// </summary>
        public string Perfil
        {
            get { return _Perfil; }
        }

        /// <summary>
        /// Obtiene el identificador de la compania del usuario conectado a la sesion
        /// </summary>
        public int IdCompania
        {
            get { return _IdCompania; }
        }

        /// <summary>
        /// Obtiene el nombre de la compania del usuario conectado a la sesion
        /// </summary>
        public string Compania
        {
            get { return _Compania; }
        }

        /// <summary>
        /// Obtiene la direccion IP
        /// </summary>
        public string IP
        {
            get { return _IP; }
        }
        /// <summary>
        /// Obtiene Navegador
        /// </summary>
        public string Navegador
        {
            get { return _Navegador; }
        }

        /// <summary>
        /// Obtiene email
        /// </summary>
        public string Email
        {
            get { return _Email; }
        }

        /// <summary>
        /// Obtiene fecha actual del servidor
        /// </summary>
        public DateTime DiaActual
        {
            get { return _DiaActual; }
        }

        /// <summary>
        /// Obtiene telefono movil 
        /// </summary>
        public string Celular
        {
            get { return _Celular; }
        }

        /// <summary>
        /// Obtiene si ha cambiado el password(0= No;1=Si) 
        /// </summary>
        public int ChkCambioPass
        {
            get { return _ChkCambioPass; }
        }

        /// <summary>
        /// Obtiene si existe un url de una imagen a mostrar 
        /// </summary>
        public string UrlImagen
        {
            get { return _UrlImagen; }
        }


        /// <summary>
        /// Permite conectar a un usuario
        /// </summary>
        /// <param name="Usuario">Nombre del usuario</param>
        /// <param name="Clave">Clave del usuario</param>
        /// <returns>"OK" si la conexion es exitosa; en otro caso el mensaje de error</returns>
        public string Login(string Usuario, string Clave)
        {

            // The context is created outside the try, so a failure while constructing it reaches
            // the caller as an exception instead of the generic error message.
            drabevo_FEEntities dbLogin = new drabevo_FEEntities();
            try
            {
                // Four random bytes become a signed int formatted as lowercase hex with no
                // padding, so the token has one to eight hex digits. For example, bytes 0A 00 00
                // 00 give 10 on a little-endian machine and the token "a", while -1 gives
                // "ffffffff".
                byte[] tokenBytes = new byte[4];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(tokenBytes);
                }
                string Token = BitConverter.ToInt32(tokenBytes, 0).ToString("x");
                string BrowserDetail = "";

                // The browser check runs before the database call, so a non-Chrome client, or a
                // request whose browser data can't be read, is turned away without reaching
                // spLogin. The two messages differ only by the final period.
                try
                {
                    BrowserDetail = GetBrowser();
                    if (BrowserDetail != null)
                    {
                        // GetBrowser puts the bare browser name before the first '|', so only that
                        // part is compared, case-sensitively, with "Chrome".
                        if (BrowserDetail.Split('|')[0].ToString() != "Chrome")
                        {
                            return "El navegador no es el indicado para el sistema (Google Chrome)";
                        }
                    }

                }
                catch (Exception ex)
                {
                    return "El navegador no es el indicado para el sistema (Google Chrome).";
                }
                

                spLogin_Result objResult = new spLogin_Result();
                
                // FirstOrDefault keeps only the first row, and an empty result becomes null, which
                // falls through to the wrong-credentials message below.
                objResult = dbLogin.spLogin(Usuario, Clave, Token, GetIPAddress(), BrowserDetail).FirstOrDefault();
                
                if (objResult != null)
                {
                   
                    // A positive CodigoRespuesta means the call refused the attempt, and its
                    // Respuesta text is returned unchanged before IdUsuario or any state is
                    // examined.
                    if (objResult.CodigoRespuesta > 0)
                    {
                        return objResult.Respuesta;
                    }
                    else
                    if (objResult.IdUsuario > 0)
                    {
                            // Estado and PerfilEstado must both be exactly 1. Any other value
                            // returns a sentence ending in NombreEstado or PerfilNombreEstado, and
                            // no field is set.
                            if (objResult.Estado == 1)
                            {
                                if (objResult.PerfilEstado == 1)
                                {
                                    // This is the only path that assigns fields, so the final "OK"
                                    // is returned only after the whole row has been copied.
                                    _IdUsuario = objResult.IdUsuario;
                                    _Cedula = objResult.Cedula;
                                    _Nombres = objResult.Nombres;
                                    _Apellidos = objResult.Apellidos;

                                    _Usuario = objResult.Usuario;
                                    _Perfil = objResult.PerfilNombre;
                                    _IdPerfil = objResult.idPerfil;
                                    _Compania = objResult.CompaniaNombre;
                                    _IdCompania = objResult.idCompania;
                                    _IdEmpresa = objResult.IdEmpresa;
                                    _Email = objResult.Email;
                                    _IP = GetIPAddress();
                                    // Stores the full GetBrowser text, not just the name that was
                                    // checked above.
                                    _Navegador = GetBrowser();
                                    _DiaActual = objResult.Dia != null ? objResult.Dia.GetValueOrDefault() : DateTime.MinValue;
                                    _Celular = objResult.Celular;
                                    _Token = Token;
                                    _UrlImagen = objResult.UrlImagen;
                                    _ChkCambioPass = objResult.ChkCambioPass;
                                }
                                else
                                {
                                    return "El perfil se encuentra " + objResult.PerfilNombreEstado;
                                }
                            }
                            else
                            {
                                return "El usuario se encuentra " + objResult.NombreEstado;
                            }
                    }
                    else
                    {
                        return "Las credenciales no son correctas";
                    }
                }
                else
                {
                    return "Las credenciales no son correctas";
                }
            }

            catch (Exception ex)
            {
                return "Ha existido un error al realizar la conexión. Por favor vuelva intentar o comuniquese con un Administrador";
            }
            return "OK";
        }

        /// <summary>
        /// Builds "Name|Browser:Name ,Version:… ,Type:… ,MajorVersion:… ,MinorVersion:… ,Platform:…
        /// ,IsMobileDevice:True or False". The part before '|' is what Login compares, and the
        /// whole text is sent to spLogin and kept in _Navegador. It throws when there is no current
        /// HTTP request.
        /// </summary>
        public static string GetBrowser()
        {
            HttpBrowserCapabilities browser = HttpContext.Current.Request.Browser;

            string BrowserDetail = browser.Browser.ToString() + "|";

            BrowserDetail = BrowserDetail + "Browser:" + browser.Browser.ToString() + " ,";
            BrowserDetail = BrowserDetail + "Version:" + browser.Version.ToString() + " ,";
            BrowserDetail = BrowserDetail + "Type:" + browser.Type.ToString() + " ,";

            BrowserDetail = BrowserDetail + "MajorVersion:" + browser.MajorVersion.ToString() + " ,";
            BrowserDetail = BrowserDetail + "MinorVersion:" + browser.MinorVersion.ToString() + " ,";
            BrowserDetail = BrowserDetail + "Platform:" + browser.Platform.ToString() + " ,";
            BrowserDetail = BrowserDetail + "IsMobileDevice:" + browser.IsMobileDevice.ToString();


            return BrowserDetail;
        }

        /// <summary>
        /// Retrieves the current client ip address
        /// </summary>
        /// <returns>Client IP address or empty string if unable to determine</returns>
        public static string GetIPAddress()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // A forwarded-for header takes precedence over REMOTE_ADDR, and only its first
            // comma-separated entry is used, with no trimming.
            string ipAddress = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            string rv = "127.0.0.1";
            if (string.IsNullOrEmpty(ipAddress))
            {
                // If there is no proxy. Get the normal info.
                rv = context.Request.ServerVariables["REMOTE_ADDR"];
            }
            else
            {
                rv = ipAddress.Split(',')[0]; //Proxies :: IP: 8.8.8.8, 127.0.0.1
            }

            // Anything that isn't an IPv4 address is replaced by the first IPv4 address of the
            // server's own host name. This covers an IPv6 value such as "::1", a null REMOTE_ADDR,
            // malformed text, and the IPv4 loopback. If the host has no IPv4 address, rv keeps the
            // rejected value.
            if (!IsIPV4(rv) || rv == "127.0.0.1")
            {
                try
                {
                    foreach (IPAddress _iPAddress in Dns.GetHostAddresses(Dns.GetHostName()))
                    {
                        if (IsIPV4(_iPAddress))
                        {
                            rv = _iPAddress.ToString();
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    return "Ha existido un error. Por favor vuelva intentar o comuniquese con un Administrador";
                }
            }

            return rv;
        }

        /// <summary>
        /// Null or unparsable text gives false, and parsed text is judged by its address family
        /// through the overload below.
        /// </summary>
        private static bool IsIPV4(string input)
        {
            bool isIpv4Address = false;
            IPAddress ip = null;
            if (IPAddress.TryParse(input, out ip))
            {
                isIpv4Address = IsIPV4(ip);
            }
            return isIpv4Address;

        }

        /// <summary>
        /// Only InterNetwork counts as IPv4. InterNetworkV6 and every other family leave the result
        /// false.
        /// </summary>
        private static bool IsIPV4(IPAddress address)
        {
            bool isIpv4 = false;

            switch (address.AddressFamily)
            {
                case AddressFamily.InterNetwork:
                    isIpv4 = true;
                    break;

                case AddressFamily.InterNetworkV6:
                    isIpv4 = false;
                    break;
            }
            return isIpv4;


        }

        /// <summary>
        /// Sends the user id and token value to spLoginActualizarTokenPass and returns the rows as
        /// a new list, which is empty when the call yields no rows.
        /// </summary>
        public List<spLoginActualizarTokenPass_Result> LoginActualizarTokenPass_Consultar(int IdUsuario, string TokenPassword)
        {

            drabevo_FEEntities db = new drabevo_FEEntities();
            List<spLoginActualizarTokenPass_Result> view = db.spLoginActualizarTokenPass(IdUsuario, TokenPassword).ToList();
            if (view != null)
            {
                return view.ToList();
            }
            else
            {
                throw new System.Exception("Ocurrió un error al consultar los datos de la actualizacion del password");
            }

        }

        /// <summary>
        /// Sends the user name together with the client IP from GetIPAddress, so it needs a current
        /// HTTP request, and returns the rows as a list.
        /// </summary>
        public List<spLoginRecuperarPass_Result> LoginRecuperarPass_Consultar(string Usuario)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            List<spLoginRecuperarPass_Result> view = db.spLoginRecuperarPass(Usuario, GetIPAddress()).ToList();
            if (view != null)
            {
                return view.ToList();
            }
            else
            {
                throw new System.Exception("Ocurrió un error al consultar los datos de la recuperacion del password");
            }

        }

        /// <summary>
        /// Looks up the token together with the client IP from GetIPAddress and returns the rows as
        /// a list, empty when the call yields none.
        /// </summary>
        public List<spLoginTokenPassword_Consultar_Result> LoginTokenPassword_Consultar(string Token)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            List<spLoginTokenPassword_Consultar_Result> view = db.spLoginTokenPassword_Consultar(Token, GetIPAddress()).ToList();
            if (view != null)
            {
                return view.ToList();
            }
            else
            {
                throw new System.Exception("Ocurrió un error al consultar los datos del token del password");
            }

        }


        /// <summary>
        /// Passes the user id and Password value to spLoginActualizarPass. Unlike the recovery and
        /// token lookups, it sends no IP.
        /// </summary>
        public List<spLoginActualizarPass_Result> LoginActualizarPass_Consultar(int IdUsuario, string Password)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            List<spLoginActualizarPass_Result> view = db.spLoginActualizarPass(IdUsuario, Password).ToList();
            if (view != null)
            {
                return view.ToList();
            }
            else
            {
                throw new System.Exception("Ocurrió un error al consultar para actualizar el password");
            }

        }
    }
}
