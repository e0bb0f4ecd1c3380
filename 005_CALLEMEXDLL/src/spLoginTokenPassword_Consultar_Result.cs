/*
 * Maps a required integer IdUsuario to two strings, Usuario and Email.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable]
    public partial class spLoginTokenPassword_Consultar_Result
    {
        public int IdUsuario { get; set; }
        public string Usuario { get; set; }
        public string Email { get; set; }
    }
}
