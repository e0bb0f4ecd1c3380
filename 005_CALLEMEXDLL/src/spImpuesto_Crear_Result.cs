/*
 * Pairs a nullable IDIMPUESTO with a MENSAJE string; a null id leaves only the message.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spImpuesto_Crear_Result
    {
        public Nullable<int> IDIMPUESTO { get; set; }
        public string MENSAJE { get; set; }
    }
}
