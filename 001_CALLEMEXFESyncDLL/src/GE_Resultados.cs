/*
 * Holds an operation's outcome as a three-level status plus a message text, which callers fill
 * through either constructor.
 */
using System.Data.SqlClient;



namespace CALLEMEX.FESyncDLL
{
    #region Enumerados

    public enum EEstado { Satisfactorio, Advertencia, Error };

    #endregion
    public class Resultados
    {
        #region Campos, Definiciones
        public EEstado Estado;
        public string Mensaje;
 
        #endregion
        #region Funciones Públicas
        /// <summary>
        /// Leaves Estado at Satisfactorio, the enum's zero value, and Mensaje null.
        /// </summary>
        public Resultados() { }
        public Resultados(EEstado _Estado, string _Mensaje)
        {
            Estado = _Estado;
            Mensaje = _Mensaje;
                      
        }
        #endregion
    }
}
