/*
 * Checks sign-in and role lookup against the database: an administrator login fills the user's id,
 * profile, empty image URL and token, a wrong password returns the procedure's message, and
 * Usuarios_ConsultarRoles(1, 0) includes two known role identifiers.
 */
using System.Linq;
using CALLEMEX.DLL;
using Xunit;

namespace CALLEMEX.Tests
{
    public class SeguridadTests
    {
        [Fact]
        public void Login_ConAdministradorLlenaElUsuarioYConClaveErradaDevuelveElMensajeDelProcedimiento()
        {
            Contexto.Crear();
            var usuario = new LoggedUser();
            Assert.Equal("OK", usuario.Login("admin", "admin"));
            Assert.Equal(1, usuario.IdUsuario);
            Assert.Equal("Administrador", usuario.Perfil);
            Assert.Equal("", usuario.UrlImagen);
            Assert.False(string.IsNullOrEmpty(usuario.Token));

            Assert.Equal("Las credenciales no son correctas", new LoggedUser().Login("admin", "otra"));
        }

        [Fact]
        public void Usuarios_ConsultarRoles_DevuelveLosRolesDelPerfilAdministrador()
        {
            var roles = new Seguridad().Usuarios_ConsultarRoles(1, 0);
            Assert.Contains(roles, r => r.Identificador == "USU_CONS");
            Assert.Contains(roles, r => r.Identificador == "CIA_CREA");
            // Each IdRol must appear once, so the returned list may hold no duplicate role rows.
            Assert.Equal(roles.Count, roles.Select(r => r.IdRol).Distinct().Count());
        }
    }
}
