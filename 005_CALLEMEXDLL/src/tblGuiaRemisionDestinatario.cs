/*
 * Holds one recipient row as a serializable record of auto-properties with no logic, and every
 * string field stays null until a caller assigns it.
 */
using System;

namespace CALLEMEX.DLL
{
    [Serializable]
    public class tblGuiaRemisionDestinatario
    {
        public long IdGuiaRemisionDestinatario { get; set; }
        public long IdGuiaRemision { get; set; }
        public string IdentificacionDestinatario { get; set; }
        public string RazonSocialDestinatario { get; set; }
        public string DireccionDestinatario { get; set; }
        public string MotivoTraslado { get; set; }
        public string DocumentoAduaneroUnico { get; set; }
        public string CodigoEstablecimientoDestino { get; set; }
        public string Ruta { get; set; }
        public string CodigoDocumentoSustento { get; set; }
        public string NumeroDocumentoSustento { get; set; }
        public string NumeroAutorizacionDocumentoSustento { get; set; }
        /// <summary>
        /// This DateTime is not nullable, so a date that is never set reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime FechaEmisionDocumentoSustento { get; set; }
        public DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public bool Activo { get; set; }
        /// <summary>
        /// Unlike the long key above, this second identifier is a string, so no numeric format is
        /// enforced on it.
        /// </summary>
        public string IdGuiaRemisionDestinatarioCliente { get; set; }
    }
}
