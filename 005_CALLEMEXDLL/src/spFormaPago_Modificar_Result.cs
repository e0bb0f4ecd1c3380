/*
 * Has the same two members as the create counterpart: a nullable id and a MENSAJE string.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFormaPago_Modificar_Result
    {
        public Nullable<int> IDFORMAPAGO { get; set; }
        public string MENSAJE { get; set; }
    }
}
