/*
 * Returns a nullable IdUsuario and CodigoRespuesta alongside four strings: Respuesta, Email,
 * NombreEstado and Perfil.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLoginRecuperarPass_Result
    {
        public Nullable<int> IdUsuario { get; set; }
        public Nullable<int> CodigoRespuesta { get; set; }
        public string Respuesta { get; set; }
        public string Email { get; set; }
        public string NombreEstado { get; set; }
        public string Perfil { get; set; }
    }
}
