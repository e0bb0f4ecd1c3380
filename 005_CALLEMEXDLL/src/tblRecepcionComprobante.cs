/*
 * Holds one received voucher as a flat set of auto-properties with no logic of its own. It is
 * marked [Serializable] so the runtime can serialize instances, and it is partial so other
 * declarations may add members. Properties typed Nullable<T> can hold null, while plain value-type
 * properties always carry a value.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [Serializable]
    public partial class tblRecepcionComprobante
    {
        public long IdRecepcionComprobante { get; set; }
        public int IdTipoComprobante { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// Fecha may be null, unlike FechaEnviado and FechaCreacion, which read DateTime.MinValue
        /// if never assigned.
        /// </summary>
        public Nullable<System.DateTime> Fecha { get; set; }
        public System.DateTime FechaEnviado { get; set; }
        public string RucCompania { get; set; }
        public Nullable<int> Formato { get; set; }
        public string XmlAutorizado { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Plain int with no range check here; an unset instance reads 0.
        /// </summary>
        public int EstadoComprobante { get; set; }
        /// <summary>
        /// Defaults to false on a new instance until set.
        /// </summary>
        public bool Activo { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public Nullable<decimal> ValorTotal { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public Nullable<int> IdCompania { get; set; }
        public string Correo { get; set; }
        public Nullable<System.DateTime> FechaRecepcion { get; set; }
        public Nullable<System.DateTime> FechaAutorizacion { get; set; }
        public string NumeroAutorizacion { get; set; }
        public string Observacion { get; set; }
        
        /// <summary>
        /// Kept apart from Token; nothing in this class copies or compares the two.
        /// </summary>
        public string TokenComprobante {get; set; }

        public string ClaveAcceso { get; set; }

        public Nullable<int> IdAprobacion { get; set; }
    }
}
