/*
 * Pairs a nullable IDLIQUIDACIONCOMPRAS with a MENSAJE string; a null id leaves only the message.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLiquidacionCompras_Crear_Result
    {
        public Nullable<int> IDLIQUIDACIONCOMPRAS { get; set; }
        public string MENSAJE { get; set; }
    }
}
