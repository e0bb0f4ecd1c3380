/*
 * Holds one detail line as a serializable record of auto-properties with no logic.
 */
using System;

namespace CALLEMEX.DLL
{
    [Serializable]
    public class tblGuiaRemisionDetalle
    {
        public long IdGuiaRemisionDetalle { get; set; }
        /// <summary>
        /// This is nullable, while tblGuiaRemisionDestinatario declares its own
        /// IdGuiaRemisionDestinatario as a plain long, so a detail can carry no value here.
        /// </summary>
        public long? IdGuiaRemisionDestinatario { get; set; }
        public string IdGuiaRemisionDetalleCliente { get; set; }
        public string CodigoInterno { get; set; }
        public string CodigoAdicional { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public int? IdProducto { get; set; }
        public string IdProductoCliente { get; set; }
        public DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public bool Activo { get; set; }
    }
}
