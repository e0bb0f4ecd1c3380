/*
 * Holds one tax row as a serializable record of auto-properties with no validation or logic, so
 * any value a caller assigns, including zero or negative amounts, is kept as is.
 */
using System;

namespace CALLEMEX.DLL
{
    [Serializable]
    public class tblFacturaImpuesto
    {
        public long IdFacturaImpuesto { get; set; }
        public long IdFactura { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal DescuentoAdicional { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
        public bool Activo { get; set; }
        public DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
    }
}
