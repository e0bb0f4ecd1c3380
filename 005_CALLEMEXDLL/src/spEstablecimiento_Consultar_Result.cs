/*
 * Holds a record made of two required integer ids, three text fields, an optional IdEstado, an
 * Activo flag, and a creation date and user.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spEstablecimiento_Consultar_Result
    {
        public int IdEstablecimiento { get; set; }
        public int IdCompania { get; set; }
        public string Establecimiento { get; set; }
        public string Descripcion { get; set; }
        public Nullable<int> IdEstado { get; set; }
        public string PuntoEmision { get; set; }
        public bool Activo { get; set; }
        /// <summary>
        /// This DateTime is non-nullable, so an unset instance holds DateTime.MinValue, not null.
        /// </summary>
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
    }
}
