/*
 * Holds one Nombre and Valor text pair under a non-nullable 64-bit long id.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFacturasAdicional_Consultar_Result
    {
        public long IdFacturaAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
