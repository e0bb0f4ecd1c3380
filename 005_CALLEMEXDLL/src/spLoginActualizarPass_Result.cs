/*
 * Carries a single RESPUESTA string and nothing else, so any status must be read from its text.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLoginActualizarPass_Result
    {
        public string RESPUESTA { get; set; }
    }
}
