/*
 * Serializable data for one item line under a remission guide recipient.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [Serializable]
    public partial class tblRecepcionGuiaRemisionDetalle
    {
        public long IdRecepcionGuiaRemisionDetalle { get; set; }
        public long IdRecepcionGuiaRemisionDestinatario { get; set; }
        public string CodigoInterno { get; set; }
        public string CodigoAdicional { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Decimal, so fractional quantities are accepted; no sign check is made.
        /// </summary>
        public decimal Cantidad { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public bool Activo { get; set; }
        /// <summary>
        /// A single free string, not a structured collection.
        /// </summary>
        public string Adicionales { get; set; }
    }
}
