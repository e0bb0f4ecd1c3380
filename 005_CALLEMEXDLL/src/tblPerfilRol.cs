/*
 * Holds two int keys, an active flag and audit fields as a serializable record with no logic.
 */
using System;

namespace CALLEMEX.DLL
{
    [Serializable]
    public class tblPerfilRol
    {
        public int IdPerfilRol { get; set; }
        public int IdPerfil { get; set; }
        public int IdRol { get; set; }
        public bool Activo { get; set; }
        /// <summary>
        /// Unlike FechaCreacion in the other records, this date is nullable and may be left null.
        /// </summary>
        public DateTime? FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
    }
}
