/*
 * Exercises the web layer as the administrator. Dashboard totals and the page method's invoice
 * count must match direct counts on the database, password recovery by token must change the
 * password and spend the token, and a new sign-in must expire the previous session. Ingresar signs
 * in and checks the answer is OK, and Contar reads a single count. The tests run in a non-parallel
 * collection, and the recovery test puts the original password back in its finally block because
 * the other tests sign in with it.
 */
using System;
using System.Linq;
using CALLEMEX.DLL;
using CALLEMEX.Web;
using CALLEMEX.Web.Funciones;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CALLEMEX.Tests
{
    // These tests change the administrator's password and open new sessions of it, so they run
    // alone, after the tests that sign in in parallel.
    [CollectionDefinition("Sitio", DisableParallelization = true)]
    public class SitioColeccion { }

    [Collection("Sitio")]
    public class SitioTests
    {
        /// <summary>
        /// Signs in as admin with the given password, fails the test unless the answer is OK, and
        /// returns the user with its id and token filled.
        /// </summary>
        private static LoggedUser Ingresar(string clave = "admin")
        {
            Contexto.Crear();
            var usuario = new LoggedUser();
            Assert.Equal("OK", usuario.Login("admin", clave));
            return usuario;
        }

        /// <summary>
        /// Converts the value returned for a COUNT query to int.
        /// </summary>
        private static int Contar(string sql) => Convert.ToInt32(BaseDatos.Ejecutar(sql));

        [Fact]
        public void Main_ConAdministradorDaLosTotalesDelTableroYLosComprobantesDelMetodoDePagina()
        {
            var usuario = Ingresar();
            Contexto.Crear(usuario);
            int facturas = Contar("SELECT COUNT(*) FROM tblComprobante WHERE IdCompania = 1 AND Activo = 1 AND IdTipoComprobante = 1");

            // Comprobantes returns JSON whose values property is itself a JSON string, so it is
            // parsed a second time into an array that must hold exactly one row, with FACTURA as
            // text.
            var fila = (JObject)JArray.Parse((string)JObject.Parse(Main.Comprobantes())["values"]).Single();
            Assert.Equal(facturas.ToString(), (string)fila["FACTURA"]);

            var admin = new Administracion();
            Assert.Equal(facturas, admin.Dashboard_Consultar(1, 1, "").Single().TOTALFACTURA);
            var estado = admin.Dashboard_EstadoComprobantes(1, "").Single(e => e.IdTipoComprobante == 1);
            // The five state columns must add up to the invoice count, so an invoice counted in no
            // state or in two breaks the equality.
            Assert.Equal(facturas, estado.PENDIENTE + estado.DISTRIBUIDOS + estado.RECEPCIONADOS + estado.ERRONEOS + estado.AUTORIZADOS);
            Assert.Equal(Contar("SELECT COUNT(*) FROM tblCliente WHERE IdCompania = 1"), admin.getCliente(1, 1).Count);
        }

        [Fact]
        public void RecuperarClave_ConElTokenCambiaLaClaveYConLaNuevaSeIngresa()
        {
            Contexto.Crear();
            var usuario = new LoggedUser();
            Assert.Equal(1, usuario.LoginRecuperarPass_Consultar("admin")[0].IdUsuario);
            string token = Funciones.GeneraPassword(45);
            Assert.Equal(45, token.Length);
            // Stores the 45-character token for user 1, and the next lookup must resolve it back
            // to the admin user.
            Assert.Equal("1", usuario.LoginActualizarTokenPass_Consultar(1, token)[0].RESPUESTA);
            Assert.Equal("admin", usuario.LoginTokenPassword_Consultar(token).Single().Usuario);
            try
            {
                Assert.Equal("1", usuario.LoginActualizarPass_Consultar(1, "Nueva-2024")[0].RESPUESTA);
                Ingresar("Nueva-2024");
                // Once the password has changed, the same token must no longer resolve to any
                // user.
                Assert.Empty(usuario.LoginTokenPassword_Consultar(token));
            }
            finally
            {
                // Puts the admin password back even when an assertion fails, because Ingresar and
                // the other tests sign in with it.
                usuario.LoginActualizarPass_Consultar(1, "admin");
            }
        }

        [Fact]
        public void VerificaSesion_OtroIngresoDelUsuarioCaducaLaSesionAnterior()
        {
            var anterior = Ingresar();
            var actual = Ingresar();
            var db = new drabevo_FEEntities();
            // resp is 0 for the first token after the second sign-in replaced it, and 1 for the
            // current one.
            Assert.Equal(0, db.spUsuarios_VerificaSesion(anterior.IdUsuario, anterior.Token).Single().resp);
            Assert.Equal(1, db.spUsuarios_VerificaSesion(actual.IdUsuario, actual.Token).Single().resp);
        }
    }
}
