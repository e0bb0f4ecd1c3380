/*
 * Serializable data for one recipient of a received remission guide, holding addresses, transfer
 * reason and supporting-document fields as plain properties.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [Serializable]
    public partial class tblRecepcionGuiaRemisionDestinatario
    {
        public long IdRecepcionGuiaRemisionDestinatario { get; set; }
        /// <summary>
        /// Plain long key value with no navigation property or check behind it.
        /// </summary>
        public long IdRecepcionGuiaRemision { get; set; }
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
        /// Non-nullable, so it reads DateTime.MinValue when no supporting document date is set.
        /// </summary>
        public System.DateTime FechaEmisionDocumentoSustento { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public bool Activo { get; set; }
        /// <summary>
        /// A single string rather than a collection; tblRecepcionGuiaRemisionDetalle rows point
        /// back here through their own IdRecepcionGuiaRemisionDestinatario value instead.
        /// </summary>
        public string Detalles { get; set; }
    }
}
