/*
 * Carries only a RESPUESTA string, so any outcome must be read from its text.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLoginActualizarTokenPass_Result
    {
        public string RESPUESTA { get; set; }
    }
}
