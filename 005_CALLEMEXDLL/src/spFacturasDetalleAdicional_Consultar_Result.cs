/*
 * Holds a Nombre and Valor text pair with its own long id. A second long id, IdFacturaDetalle,
 * links it to another row.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spFacturasDetalleAdicional_Consultar_Result
    {
        public long IdFacturaDetalleAdicional { get; set; }
        public long IdFacturaDetalle { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }
}
