namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spNotaCreditoXML_Consultar_Result
    {
    }
}
