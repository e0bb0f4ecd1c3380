/*
 * A small lookup row: a required integer id, a text Descripcion and a non-nullable Activo flag.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spEstadoComprobante_Consultar_Result
    {
        public int IdEstadoComprobante { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
    }
}
