/*
 * Couples a nullable IdCompania and two long ids with ClaveAcceso and the LiquidacionComprasXML
 * text, kept as a string.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLiquidacionComprasXML_Consultar_Result
    {
        public Nullable<int> IdCompania { get; set; }
        public long IdComprobante { get; set; }
        public long IdLiquidacionCompras { get; set; }
        public string ClaveAcceso { get; set; }
        public string LiquidacionComprasXML { get; set; }
    }
}
