/*
 * Holds one Nombre and Valor text pair under a non-nullable long id.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLiquidacionComprasAdicional_Consultar_Result
    {
        public long IdLiquidacionComprasAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
