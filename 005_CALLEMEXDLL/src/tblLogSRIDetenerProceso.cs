/*
 * Holds one log entry as a serializable record whose fields match tblLog's, minus Tabla, Evento
 * and Navegador.
 */
using System;

namespace CALLEMEX.DLL
{
    [Serializable]
    public class tblLogSRIDetenerProceso
    {
        public int IdLogSRIDetener { get; set; }
        public int IdTipoLog { get; set; }
        public string Mensaje1 { get; set; }
        public string Mensaje2 { get; set; }
        public string IP { get; set; }
        public string Usuario { get; set; }
        public DateTime FechaCreacion { get; set; }
        public int? Activo { get; set; }
    }
}
