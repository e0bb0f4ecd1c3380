/*
 * A wide row that mixes a nullable response code and text with user, profile, company and state
 * fields. Every id and state member is a non-nullable int. Only CodigoRespuesta, Dia and the
 * strings can be null.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLogin_Result
    {
        public Nullable<int> CodigoRespuesta { get; set; }
        public string Respuesta { get; set; }
        public int IdUsuario { get; set; }
        public string Cedula { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// The lower-case i in idPerfil and idCompania differs from IdUsuario and IdEmpresa, and
        /// member names are case-sensitive.
        /// </summary>
        public int idPerfil { get; set; }
        public string PerfilNombre { get; set; }
        public int idCompania { get; set; }
        public string CompaniaNombre { get; set; }
        public string Email { get; set; }
        public Nullable<System.DateTime> Dia { get; set; }
        public int Estado { get; set; }
        public string NombreEstado { get; set; }
        public int PerfilEstado { get; set; }
        public string PerfilNombreEstado { get; set; }
        public string Celular { get; set; }
        /// <summary>
        /// This flag is an int, not a bool, so callers test it against a number.
        /// </summary>
        public int ChkCambioPass { get; set; }
        public string UrlImagen { get; set; }
        public int IdEmpresa { get; set; }
    }
}
