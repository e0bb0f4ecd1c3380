namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spGuiaRemision_Crear_Result
    {
    }
}
