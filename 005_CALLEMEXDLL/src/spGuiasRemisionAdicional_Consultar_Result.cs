namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spGuiasRemisionAdicional_Consultar_Result
    {
        /// <summary>
        /// Same fields as the EVVORIO variant, but in a different column order.
        /// </summary>
        public long IdGuiaRemisionAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public long IdGuiaRemision { get; set; }
    }
}
