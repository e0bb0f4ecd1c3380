/*
 * A Nombre and Valor text pair keyed by its own long id, with no second id carried alongside.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spGuiasRemisionDetalleAdicional_Consultar_Result
    {
        public long IdGuiaRemisionDetalleAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
