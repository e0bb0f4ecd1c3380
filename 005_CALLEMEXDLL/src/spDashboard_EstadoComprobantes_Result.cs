/*
 * Pairs a non-nullable integer id and a text label with five nullable integer counts, in a
 * serializable partial class.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spDashboard_EstadoComprobantes_Result
    {
        /// <summary>
        /// This is a plain int, so it can never be null, unlike the counts below.
        /// </summary>
        public int IdTipoComprobante { get; set; }
        public string COMPROBANTE { get; set; }
        public Nullable<int> PENDIENTE { get; set; }
        public Nullable<int> DISTRIBUIDOS { get; set; }
        public Nullable<int> RECEPCIONADOS { get; set; }
        public Nullable<int> ERRONEOS { get; set; }
        public Nullable<int> AUTORIZADOS { get; set; }
    }
}
