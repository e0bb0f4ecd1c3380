/*
 * Flattens two levels into one row: a recipient block with its supporting-document fields, then a
 * detail item. The recipient block ends in a required issue date. The item starts at
 * IdGuiaRemisionDetalle and carries codes, a description, a decimal quantity and a nullable
 * product id.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spGuiasRemisionDetalle_Consultar_Result
    {
        public long IdGuiaRemisionDestinatario { get; set; }
        public string IdentificacionDestinatario { get; set; }
        public string RazonSocialDestinatario { get; set; }
        public string DireccionDestinatario { get; set; }
        public string MotivoTraslado { get; set; }
        public string DocumentoAduaneroUnico { get; set; }
        public string CodigoEstablecimientoDestino { get; set; }
        public string Ruta { get; set; }
        public string CodigoDocumentoSustento { get; set; }
        public string TipoDocumentoSustento { get; set; }
        public string NumeroDocumentoSustento { get; set; }
        public string NumeroAutorizacionDocumentoSustento { get; set; }
        /// <summary>
        /// This DateTime is non-nullable, so this row cannot mark an absent date with null.
        /// </summary>
        public System.DateTime FechaEmisionDocumentoSustento { get; set; }
        /// <summary>
        /// A second long id starts the item-level fields, so each row carries both
        /// IdGuiaRemisionDestinatario and IdGuiaRemisionDetalle.
        /// </summary>
        public long IdGuiaRemisionDetalle { get; set; }
        public string CodigoInterno { get; set; }
        public string CodigoAdicional { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Quantity is decimal, so fractional amounts are kept, while IdProducto below may be null.
        /// </summary>
        public decimal Cantidad { get; set; }
        public Nullable<int> IdProducto { get; set; }
    }
}
