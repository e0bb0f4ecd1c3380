/*
 * A record with an integer id, three text fields, an Activo flag, an optional IdEstado and a
 * required creation date.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFormaPago_Consultar_Result
    {
        public int IdFormaPago { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public string FormaPago { get; set; }
        public bool Activo { get; set; }
        public Nullable<int> IdEstado { get; set; }
        public System.DateTime FechaCreacion { get; set; }
    }
}
