/*
 * Runs the Administración jobs against the DLL classes Administracion, Configuracion and
 * Seguridad, signed in as admin through Contexto.Crear and LoggedUser.Login. Each test creates a
 * record with id 0, finds its own row again by a value built from Sufijo, modifies it by id and
 * switches its state, expecting IdEstado 1 before the switch and 2 after. The user and profile
 * tests also sign in as the new user, which calls Contexto.Crear() afresh, so they call
 * Contexto.Crear(admin) again before the next admin call.
 */
using System;
using System.Linq;
using CALLEMEX.DLL;
using CALLEMEX.Web.Funciones;
using Xunit;

namespace CALLEMEX.Tests
{
    /// <summary>
    /// The jobs of the Administración pages, through the DLL calls the pages make: create (id 0),
    /// modify (the record's id) and the state switch of users, profiles, companies, clients and products.
    /// </summary>
    public class AdministracionTests
    {
        /// <summary>
        /// Computed once per run, so every name, login, document and code built from it is new each
        /// time and the tests can pick their own row among rows left by earlier runs; e.g. "usr"
        /// plus the 15 digits of yyMMddHHmmssfff.
        /// </summary>
        private static readonly string Sufijo = DateTime.Now.ToString("yyMMddHHmmssfff");

        /// <summary>
        /// Fails the test at once if admin/admin does not give "OK"; the admin is returned so a
        /// test can restore it after signing in as someone else.
        /// </summary>
        private static LoggedUser Ingresar()
        {
            Contexto.Crear();
            var admin = new LoggedUser();
            Assert.Equal("OK", admin.Login("admin", "admin"));
            Contexto.Crear(admin);
            return admin;
        }

        /// <summary>
        /// Returns Login's message instead of asserting it, so a test can expect either "OK" or a
        /// refusal such as the inactive-user message.
        /// </summary>
        private static string IngresarComo(string usuario, string clave)
        {
            Contexto.Crear();
            return new LoggedUser().Login(usuario, clave);
        }

        [Fact]
        public void Usuarios_CreaConIdCeroModificaPorIdYElEstadoDecideElIngreso()
        {
            var admin = Ingresar();
            var dll = new Administracion();
            string usr = "usr" + Sufijo;
            var nuevo = new tblUsuario { IdUsuario = 0, Cedula = "1710034065", Nombres = "Ana", Apellidos = "Pérez & Mora", Email = usr + "@prueba.example",
                Celular = "0991234567", Usuario = usr, IdPerfil = 1, IdCompania = 1, UrlImagen = "", ChkCambioPass = 0, Activo = true };
            // The answer has the form "id|message"; the part before the first '|' is the new
            // user's id.
            int id = int.Parse(dll.Usuarios_Registrar(nuevo, "Clave-1", 0).Split('|')[0]);
            Assert.True(id > 0);
            // Registering the same user a second time must be refused, which shows as an id of 0.
            Assert.StartsWith("0|", dll.Usuarios_Registrar(nuevo, "Clave-1", 0));
            Assert.Equal("OK", IngresarComo(usr, "Clave-1"));

            Contexto.Crear(admin);
            nuevo.IdUsuario = id;
            nuevo.Nombres = "Ana Lucía";
            // The password is null here, and the sign-in below still works with "Clave-1", so
            // modifying with a null password keeps the stored one.
            Assert.Equal(id + "|Usuario modificado", dll.Usuarios_Registrar(nuevo, null, 0));
            var fila = dll.Usuarios_Consultar(id, 0, 0).Single();
            // The ampersand and the accented letters must come back unchanged, and IdEstado 1
            // marks an active record.
            Assert.Equal(("Ana Lucía", "Pérez & Mora", 1), (fila.Nombres, fila.Apellidos, fila.IdEstado));
            Assert.Equal("OK", IngresarComo(usr, "Clave-1"));

            Contexto.Crear(admin);
            Assert.True(dll.Usuarios_ModificarEstado(id));
            // The user is picked by id from the wider list, since that query returns more than one
            // row.
            Assert.Equal(2, dll.Usuarios_Consultar(0, 0, 1).Single(u => u.IdUsuario == id).IdEstado);
            Assert.Equal("El usuario se encuentra Inactivo", IngresarComo(usr, "Clave-1"));
        }

        [Fact]
        public void Perfiles_GuardaLosRolesMarcadosYElUsuarioSinElRolNoLoTiene()
        {
            var admin = Ingresar();
            var dll = new Administracion();
            var seguridad = new Seguridad();
            var roles = seguridad.Usuarios_ConsultarRoles(0, 0);
            // Role ids are looked up by their Identificador, because the numbers can differ from
            // one database to another.
            int usuCons = roles.Single(r => r.Identificador == "USU_CONS").IdRol, prfCons = roles.Single(r => r.Identificador == "PRF_CONS").IdRol;
            var perfil = new tblPerfil { IdPerfil = 0, Nombre = "Perfil " + Sufijo, Descripcion = "Prueba", Activo = true };
            // The marked roles go as an XML list, e.g. usuCons 7 gives <ROL><R Id="7" /></ROL>;
            // the call answers only true or false, so the new id is found next by the unique name.
            Assert.True(dll.Perfiles_Registrar(perfil, "<ROL><R Id=\"" + usuCons + "\" /></ROL>"));
            perfil.IdPerfil = dll.Perfiles_Consultar(0, true).Single(p => p.Nombre == perfil.Nombre).IdPerfil;
            Assert.Equal(new[] { "USU_CONS" }, seguridad.Usuarios_ConsultarRoles(0, perfil.IdPerfil).Select(r => r.Identificador));

            // A user of the profile signs in with its roles only: the page gate of Perfiles refuses.
            string usr = "prf" + Sufijo;
            dll.Usuarios_Registrar(new tblUsuario { Cedula = "1710034065", Nombres = "Luis", Apellidos = "Mora", Email = usr + "@prueba.example",
                Celular = "0991234567", Usuario = usr, IdPerfil = perfil.IdPerfil, IdCompania = 1, UrlImagen = "", Activo = true }, "Clave-2", 0);
            var contexto = Contexto.Crear();
            var usuario = new LoggedUser();
            Assert.Equal("OK", usuario.Login(usr, "Clave-2"));
            // The test stores the user's roles under Session["Roles"] itself, and ExisteRol
            // answers from them: USU_CONS is granted, PRF_CONS is not.
            contexto.Session["Roles"] = seguridad.Usuarios_ConsultarRoles(usuario.IdUsuario, 0);
            Assert.True(Funciones.ExisteRol("USU_CONS"));
            Assert.False(Funciones.ExisteRol("PRF_CONS"));

            Contexto.Crear(admin);
            perfil.Descripcion = "Modificado";
            // The new list holds only PRF_CONS, and the check below expects exactly that, so
            // modifying a profile replaces its roles rather than adding to them.
            Assert.True(dll.Perfiles_Registrar(perfil, "<ROL><R Id=\"" + prfCons + "\" /></ROL>"));
            var fila = dll.Perfiles_Consultar(perfil.IdPerfil, true).Single();
            Assert.Equal(("Modificado", 1), (fila.Descripcion, fila.IdEstado));
            Assert.Equal(new[] { "PRF_CONS" }, seguridad.Usuarios_ConsultarRoles(0, perfil.IdPerfil).Select(r => r.Identificador));
            Assert.True(dll.Perfiles_ModificarEstado(perfil.IdPerfil));
            Assert.Equal(2, dll.Perfiles_Consultar(perfil.IdPerfil, true).Single().IdEstado);
        }

        [Fact]
        public void Companias_CreaConTokenModificaPorIdYCambiaElEstado()
        {
            Ingresar();
            var config = new Configuracion();
            Assert.Contains(new Administracion().Empresas_Consultar(0, true), e => e.IdEmpresa == 1);
            // Single throws unless the catalog holds exactly one canton for Guayas, and that
            // canton must be Guayaquil.
            Assert.Equal("Guayaquil", config.Cantones_Consultar(0, config.Provincias_Consultar(0).Single(p => p.Nombre == "Guayas").IdProvincia).Single().Nombre);
            var cia = new tblCompania { IdCompania = 0, IdEmpresa = 1, Nombre = "Cía & Prueba " + Sufijo, Descripcion = "Prueba", Direccion = "Quito",
                Responsable = "Ana", Ruc = "1790000000001", Telefono1 = "022000000", Telefono2 = "", Correo = "cia@prueba.example",
                IdProvincia = 9, IdCanton = 901, EsContribuyente = 0, EnviaCorreo = 1, Activo = true };
            Assert.True(config.Companias_Registrar(cia));
            var fila = config.Companias_Consultar(0, true).Single(c => c.Nombre == cia.Nombre);
            // The token is derived from the new id, e.g. id 12 gives "CIA-12".
            Assert.Equal(("CIA-" + fila.IdCompania, 901, (short)1, 1), (fila.Token, fila.IdCanton, fila.EnviaCorreo, fila.IdEstado));

            cia.IdCompania = fila.IdCompania;
            cia.Responsable = "Rosa";
            Assert.True(config.Companias_Registrar(cia));
            Assert.Equal("Rosa", config.Companias_Consultar(0, true).Single(c => c.Nombre == cia.Nombre).Responsable);
            Assert.True(config.Companias_ModificarEstado(cia.IdCompania));
            Assert.Equal(2, config.Companias_Consultar(cia.IdCompania, true).Single().IdEstado);
        }

        [Fact]
        public void Clientes_CreaEnLaCompaniaModificaPorIdYCambiaElEstado()
        {
            Ingresar();
            var dll = new Administracion();
            Assert.Contains(new Configuracion().TipoDocumento_Consultar(0), t => t.Nombre == "Cédula");
            var cliente = new tblCliente { IdCliente = 0, IdCompania = 1, IdTipoDocumento = 2, Documento = "09" + Sufijo, RazonSocial = "Andina & Cía",
                Direccion = "Quito", Email = "cliente@prueba.example", Telefono = "022000000", Activo = true };
            Assert.True(dll.Cliente_Registrar(cliente));
            var fila = dll.Cliente_Consultar(0, 1).Single(c => c.Documento == cliente.Documento);
            // IdTipoDocumento 2 must come back joined to the name "Cédula".
            Assert.Equal(("Andina & Cía", "Cédula", 1), (fila.RazonSocial, fila.TipoDocumento, fila.IdEstado));

            cliente.IdCliente = fila.IdCliente;
            cliente.Direccion = "Cuenca";
            Assert.True(dll.Cliente_Registrar(cliente));
            Assert.Equal("Cuenca", dll.Cliente_Consultar(0, 1).Single(c => c.Documento == cliente.Documento).Direccion);
            Assert.True(dll.Cliente_ModificarEstado(cliente.IdCliente));
            Assert.Equal(2, dll.Cliente_Consultar(cliente.IdCliente, 1).Single().IdEstado);
        }

        [Fact]
        public void Productos_CreaEnLaCompaniaModificaPorIdYCambiaElEstado()
        {
            Ingresar();
            var dll = new Administracion();
            Assert.Contains(dll.TipoProducto_Consultar(0), t => t.TipoProducto == "Servicio");
            Assert.Contains(dll.IVA_Consultar(0), i => i.Iva == "15");
            var producto = new tblProducto { IdProducto = 0, IdCompania = 1, CodigoProducto = "P" + Sufijo, CodigoAuxiliar = "", Descripcion = "Asesoría & soporte",
                Precio = 12.5m, Costo = 8.25m, IdTipoProducto = 2, IdIva = 3, Activo = true };
            Assert.True(dll.Producto_Registrar(producto));
            var fila = dll.Producto_Consultar(0, 1).Single(p => p.CodigoProducto == producto.CodigoProducto);
            // Price and cost must round-trip as exact decimals, 12.5 and 8.25.
            Assert.Equal(("Asesoría & soporte", 12.5m, 8.25m, 1), (fila.Descripcion, fila.Precio, fila.Costo, fila.IdEstado));

            producto.IdProducto = fila.IdProducto;
            producto.Precio = 13m;
            Assert.True(dll.Producto_Registrar(producto));
            // The new price must be read back by id within company 1.
            Assert.Equal(13m, dll.Producto_Consultar(producto.IdProducto, 1).Single().Precio);
            Assert.True(dll.Producto_ModificarEstado(producto.IdProducto));
            Assert.Equal(2, dll.Producto_Consultar(producto.IdProducto, 1).Single().IdEstado);
        }
    }
}
