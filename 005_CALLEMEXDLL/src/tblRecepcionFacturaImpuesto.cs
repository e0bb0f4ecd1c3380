/*
 * Serializable data for one tax line of a received invoice, with no behaviour of its own.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [Serializable]
    public partial class tblRecepcionFacturaImpuesto
    {
        public long IdRecepcionFacturaImpuesto { get; set; }
        /// <summary>
        /// Plain long; nothing here checks that it matches an existing record.
        /// </summary>
        public long IdRecepcionFactura { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal DescuentoAdicional { get; set; }
        public decimal BaseImponible { get; set; }
        /// <summary>
        /// Stored as given, never computed here from BaseImponible or CodigoPorcentaje.
        /// </summary>
        public decimal Valor { get; set; }
        public bool Activo { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
    }
}
