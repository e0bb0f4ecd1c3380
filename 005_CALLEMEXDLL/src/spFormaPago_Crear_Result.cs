/*
 * Pairs a nullable IDFORMAPAGO with a MENSAJE string; a null id leaves only the message.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFormaPago_Crear_Result
    {
        public Nullable<int> IDFORMAPAGO { get; set; }
        public string MENSAJE { get; set; }
    }
}
