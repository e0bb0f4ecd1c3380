/*
 * Couples a nullable IdCompania and two long ids with ClaveAcceso and the GuiaRemisionXML text,
 * kept as a string.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spGuiasRemisionXML_Consultar_Result
    {
        public Nullable<int> IdCompania { get; set; }
        public long IdComprobante { get; set; }
        public long IdGuiaRemision { get; set; }
        public string ClaveAcceso { get; set; }
        public string GuiaRemisionXML { get; set; }
    }
}
