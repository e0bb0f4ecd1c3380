namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spGuiasRemisionAdicionalEVVORIO_Consultar_Result
    {
        /// <summary>
        /// The parent IdGuiaRemision comes after the row id here, but after Valor in the non-EVVORIO
        /// shape, so do not read the two by position alike.
        /// </summary>
        public long IdGuiaRemisionAdicional { get; set; }
        public long IdGuiaRemision { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
