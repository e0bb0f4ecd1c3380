/*
 * Holds an integer id, two text fields, a nullable IdEstado and a non-nullable Activo flag, so
 * only IdEstado can be null.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spImpuesto_Consultar_Result
    {
        public int IdImpuesto { get; set; }
        public string Descripcion { get; set; }
        public string Impuesto { get; set; }
        public Nullable<int> IdEstado { get; set; }
        public bool Activo { get; set; }
    }
}
