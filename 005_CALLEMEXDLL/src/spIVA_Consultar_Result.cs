/*
 * An integer id with two text fields; Iva is a string, not a number, so it must be parsed before
 * any arithmetic.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spIVA_Consultar_Result
    {
        public int IdIva { get; set; }
        public string Iva { get; set; }
        public string Descripcion { get; set; }
    }
}
