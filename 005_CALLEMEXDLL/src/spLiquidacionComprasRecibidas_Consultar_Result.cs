/*
 * Couples a nullable IdCompania and two long ids with ClaveAcceso and XmlFirmado, both held as
 * plain strings.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLiquidacionComprasRecibidas_Consultar_Result
    {
        public Nullable<int> IdCompania { get; set; }
        public long IdComprobante { get; set; }
        public long IdLiquidacionCompras { get; set; }
        public string ClaveAcceso { get; set; }
        public string XmlFirmado { get; set; }
    }
}
