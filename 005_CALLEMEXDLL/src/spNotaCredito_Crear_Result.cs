/*
 * Pairs a nullable IDNOTACREDITO with a MENSAJE string; a null id leaves only the message.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spNotaCredito_Crear_Result
    {
        public Nullable<int> IDNOTACREDITO { get; set; }
        public string MENSAJE { get; set; }
    }
}
