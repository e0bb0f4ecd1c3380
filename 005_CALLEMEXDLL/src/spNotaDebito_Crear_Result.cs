/*
 * Pairs a nullable IDNOTADEBITO with a MENSAJE string; a null id leaves only the message.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spNotaDebito_Crear_Result
    {
        public Nullable<int> IDNOTADEBITO { get; set; }
        public string MENSAJE { get; set; }
    }
}
