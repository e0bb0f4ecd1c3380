/*
 * Holds two integer codes and three decimal amounts under a long id. Every member here is
 * non-nullable, so none of them can carry null.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFacturasImpuesto_Consultar_Result
    {
        public long IdFacturaImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal DescuentoAdicional { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }
}
