/*
 * Holds one log entry as a serializable record of auto-properties with no logic.
 */
using System;

namespace CALLEMEX.DLL
{
    [Serializable]
    public class tblLog
    {
        public int IdLog { get; set; }
        public int IdTipoLog { get; set; }
        public string Tabla { get; set; }
        public string Evento { get; set; }
        public string Mensaje1 { get; set; }
        public string Mensaje2 { get; set; }
        public string IP { get; set; }
        public string Usuario { get; set; }
        public DateTime FechaCreacion { get; set; }
        /// <summary>
        /// Activo is a nullable int here rather than a bool, so it can be null or any integer.
        /// </summary>
        public int? Activo { get; set; }
        public string Navegador { get; set; }
    }
}
