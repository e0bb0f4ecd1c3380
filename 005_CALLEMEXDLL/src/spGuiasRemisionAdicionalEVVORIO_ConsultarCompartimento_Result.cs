/*
 * Holds a long IdGuiaRemision and a text CodigoControl with six nullable integer slots,
 * Compartimento1 through Compartimento6, in a serializable partial class.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result
    {
        public long IdGuiaRemision { get; set; }
        public string CodigoControl { get; set; }
        /// <summary>
        /// Each slot is nullable on its own, so an empty slot reads as null rather than zero.
        /// </summary>
        public Nullable<int> Compartimento1 { get; set; }
        public Nullable<int> Compartimento2 { get; set; }
        public Nullable<int> Compartimento3 { get; set; }
        public Nullable<int> Compartimento4 { get; set; }
        public Nullable<int> Compartimento5 { get; set; }
        public Nullable<int> Compartimento6 { get; set; }
    }
}
