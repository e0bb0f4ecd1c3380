/*
 * Has the same shape as the create counterpart: a nullable integer id plus a MENSAJE string.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spEstablecimiento_Modificar_Result
    {
        public Nullable<int> IDESTABLECIMIENTO { get; set; }
        public string MENSAJE { get; set; }
    }
}
