/*
 * Pairs a nullable integer id with a MENSAJE text; when the id is null, only the message is left
 * to read.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spEstablecimiento_Crear_Result
    {
        public Nullable<int> IDESTABLECIMIENTO { get; set; }
        public string MENSAJE { get; set; }
    }
}
