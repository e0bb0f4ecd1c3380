/*
 * Checks the configuration operations against the live database the program uses, mostly through
 * the DLL's Configuracion class. Each test first calls Ingresar, which logs in and leaves a
 * session holding the logged user. Rows each test needs are inserted with plain SQL through
 * Insertar. Names get the run-wide Sufijo so one run's rows can be told apart from those left by
 * earlier runs. The notification and banner tests work on drabevo_FEEntities contexts directly,
 * and each context saves and is disposed before the next one reads.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CALLEMEX.DLL;
using Xunit;

namespace CALLEMEX.Tests
{
    /// <summary>
    /// The jobs of the Configuración pages, through the DLL calls (and, for notifications and banners,
    /// the Entity Framework calls) the pages make, on rows and companies of their own.
    /// </summary>
    public class ConfiguracionTests
    {
        /// <summary>
        /// Taken once, when the class is first used, as 15 digits down to the millisecond, so every
        /// test in one run shares it. The user, tax, payment-form, parameter and condition lookups
        /// below match on a name carrying this suffix and rely on it differing from earlier runs.
        /// </summary>
        private static readonly string Sufijo = DateTime.Now.ToString("yyMMddHHmmssfff");

        /// <summary>
        /// Login needs a current HttpContext, so one with an empty session is set first. After
        /// login the context is rebuilt with that LoggedUser stored under "LoggedUser", so code
        /// that reads the session during the test finds the user.
        /// </summary>
        private static Configuracion Ingresar()
        {
            Contexto.Crear();
            var admin = new LoggedUser();
            // If login fails the test stops here instead of running the configuration calls
            // without a user in session.
            Assert.Equal("OK", admin.Login("admin", "admin"));
            Contexto.Crear(admin);
            return new Configuracion();
        }

        /// <summary>
        /// The INSERT and SELECT LAST_INSERT_ID() go as one command on one connection.
        /// LAST_INSERT_ID is per connection, so a separate Ejecutar call would open a new
        /// connection and not see this row's key. Convert.ToInt32 turns whatever numeric type the
        /// driver returns into an int.
        /// </summary>
        private static int Insertar(string insert, params (string, object)[] parametros) =>
            Convert.ToInt32(BaseDatos.Ejecutar(insert + "; SELECT LAST_INSERT_ID()", parametros));

        /// <summary>
        /// Gives each test a fresh company under IdEmpresa 1 with no establishments, points or
        /// credentials. The later Single() calls on the company's lists depend on that.
        /// </summary>
        private static int NuevaCompania(string nombre) =>
            Insertar("INSERT INTO tblCompania (IdEmpresa, Nombre, Ruc, UsuarioCreacion) VALUES (1, @n, '1710034065001', 'pruebas')", ("@n", nombre + " " + Sufijo));

        [Fact]
        public void CambiarPassword_ConLaClaveActualLaCambiaYConOtraDevuelveElMensaje()
        {
            var dll = Ingresar();
            string usr = "pwd" + Sufijo;
            // The password is stored as MySQL's SHA-256 hex digest, so the successful change below
            // only works if the DLL hashes the typed current password the same way.
            int id = Insertar("INSERT INTO tblUsuario (Usuario, Clave, IdPerfil, IdCompania) VALUES (@u, SHA2('Inicial-1', 256), 1, 1)", ("@u", usr));

            // The wrong password is tried first so the row still holds the original value for the
            // real change. Results come as "id|message", with 0 in place of the id when the change
            // is refused.
            Assert.Equal("0|La clave actual no es correcta", dll.Usuario_CambiarPassword(1, id, "otra", "Nueva-1"));
            Assert.Equal(id + "|La clave fue actualizada", dll.Usuario_CambiarPassword(1, id, "Inicial-1", "Nueva-1"));
            // A fresh context with no user, so the login below starts from an empty session.
            // Succeeding with the new password shows the stored hash was replaced.
            Contexto.Crear();
            Assert.Equal("OK", new LoggedUser().Login(usr, "Nueva-1"));
        }

        [Fact]
        public void Establecimiento_CreaSinRepetirElCodigoModificaYCambiaDeEstado()
        {
            var dll = Ingresar();
            int cia = NuevaCompania("Establecimientos");
            // The ampersand in the description checks that the text comes back from Consultar
            // exactly as sent.
            var nuevo = new tblEstablecimiento { IdCompania = cia, Establecimiento = "001", Descripcion = "Matriz & Bodega", Activo = true };

            // Registrar reports the new key in IDESTABLECIMIENTO. The second call, with the same
            // code "001" for the same company, returns 0 instead of a second row, which is how a
            // duplicate code is signalled.
            int id = dll.Establecimiento_Registrar(nuevo, cia, 0, "001", "").Single().IDESTABLECIMIENTO.Value;
            Assert.True(id > 0);
            Assert.Equal(0, dll.Establecimiento_Registrar(nuevo, cia, 0, "001", "").Single().IDESTABLECIMIENTO);
            Assert.Equal("Matriz & Bodega", dll.Establecimiento_Consultar(id, cia).Single().Descripcion);

            // Modificar finds the row by its key, so the same object is reused with the key set;
            // both the code and the description are changed to show both columns are written.
            nuevo.IdEstablecimiento = id;
            nuevo.Establecimiento = "002";
            nuevo.Descripcion = "Sucursal";
            Assert.Equal(id, dll.Establecimiento_Modificar(nuevo).Single().IDESTABLECIMIENTO);
            // ModificarEstado takes only the id. After one call on the active row, the state read
            // back below is 2.
            Assert.True(dll.Establecimiento_ModificarEstado(id));
            // Id 0 lists every establishment of the company; Single holds because the company is
            // new and the duplicate was refused.
            var fila = dll.Establecimiento_Consultar(0, cia).Single();
            Assert.Equal(("002", "Sucursal", 2), (fila.Establecimiento, fila.Descripcion, fila.IdEstado.Value));
        }

        [Fact]
        public void PuntoEmision_VaAlEstablecimientoDeLaCompaniaQueEnviaLaPaginaSeModificaYCambiaDeEstado()
        {
            var dll = Ingresar();
            int cia = NuevaCompania("Puntos");
            // Registering the establishment with a point code also creates that point, which is
            // why the list below starts with "001" before the "002" added next.
            dll.Establecimiento_Registrar(new tblEstablecimiento { Activo = true }, cia, 0, "001", "001");
            // NPuntoEmision sends the company id in IdEstablecimiento.
            var punto = new tblPuntoEmision { IdEstablecimiento = cia, PuntoEmision = "002", Descripcion = "Caja 2", Activo = true };

            // With IdPuntoEmision still 0 this inserts; the same call at a later step, with the
            // key set, updates instead.
            Assert.True(dll.PuntoEmision_Registrar(punto));
            var puntos = dll.PuntoEmision_Consultar(0, cia);
            Assert.Equal(new[] { "001", "002" }, puntos.Select(p => p.PuntoEmision));

            // The second entry is the "002" point just added, matching the order asserted above.
            punto.IdPuntoEmision = puntos[1].IdPuntoEmision;
            punto.Descripcion = "Caja de despacho";
            Assert.True(dll.PuntoEmision_Registrar(punto));
            Assert.True(dll.PuntoEmision_ModificarEstado(punto.IdPuntoEmision));
            var fila = dll.PuntoEmision_Consultar(punto.IdPuntoEmision, cia).Single();
            Assert.Equal(("Caja de despacho", 2), (fila.Descripcion, fila.IdEstado.Value));
        }

        [Fact]
        public void Impuesto_CreaModificaYCambiaDeEstado()
        {
            var dll = Ingresar();
            var impuesto = new tblImpuesto { Impuesto = "ICE " + Sufijo, Descripcion = "Consumos especiales", Activo = true };
            Assert.True(dll.Impuesto_Registrar(impuesto));
            // Registrar returns only a bool, so the new key is found by listing every tax (id 0)
            // and matching the suffixed name.
            impuesto.IdImpuesto = dll.Impuesto_Consultar(0).Single(i => i.Impuesto == impuesto.Impuesto).IdImpuesto;

            impuesto.Descripcion = "Impuesto a los consumos especiales";
            // Same Registrar call, now with IdImpuesto set, so it updates the description rather
            // than inserting.
            Assert.True(dll.Impuesto_Registrar(impuesto));
            Assert.True(dll.Impuesto_ModificarEstado(impuesto.IdImpuesto));
            var fila = dll.Impuesto_Consultar(impuesto.IdImpuesto).Single();
            Assert.Equal(("Impuesto a los consumos especiales", 2), (fila.Descripcion, fila.IdEstado.Value));
        }

        [Fact]
        public void FormaPago_CreaModificaYCambiaDeEstadoPorSuId()
        {
            var dll = Ingresar();
            var forma = new tblFormaPago { Codigo = "19", Descripcion = "Tarjeta " + Sufijo, Activo = true };
            Assert.True(dll.FormaPago_Registrar(forma));
            // The code "19" can repeat across runs, so the new row is found by its suffixed
            // description instead.
            forma.IdFormaPago = dll.FormaPago_Consultar(0).Single(f => f.Descripcion == forma.Descripcion).IdFormaPago;

            forma.Descripcion += " de crédito";
            Assert.True(dll.FormaPago_Registrar(forma));
            Assert.True(dll.FormaPago_ModificarEstado(forma.IdFormaPago));
            var fila = dll.FormaPago_Consultar(forma.IdFormaPago).Single();
            // The FormaPago column joins code and description, e.g. "19 - Tarjeta <suffix> de
            // crédito" after the rename.
            Assert.Equal(("19 - " + forma.Descripcion, 2), (fila.FormaPago, fila.IdEstado.Value));
        }

        [Fact]
        public void Parametros_CreaConElTipoDelComboYModifica()
        {
            var dll = Ingresar();
            // The type is taken from whatever the combo lists first, so the test does not depend
            // on a particular type id.
            int tipo = dll.TipoParametro_Consultar(0).First().IdTipoParametro;
            // Valor1 holds "&" here and later "<valor>", checking that markup characters are
            // stored and read back verbatim.
            var parametro = new tblParametro { Nombre = "Prm" + Sufijo, Descripcion = "Parámetro de prueba", IdTipoParametro = tipo, Valor1 = "a&b", Valor2 = "", Activo = true };
            Assert.True(dll.Parametros_Registrar(parametro));
            // Id 0 with a type lists that type's parameters; the later read passes the id and 0
            // for the type to fetch the one row.
            parametro.IdParametro = dll.Parametros_Consultar(0, tipo).Single(p => p.Nombre == parametro.Nombre).IdParametro;

            parametro.Valor1 = "<valor>";
            Assert.True(dll.Parametros_Registrar(parametro));
            var fila = dll.Parametros_Consultar(parametro.IdParametro, 0).Single();
            // No state change was made, so an update alone leaves IdEstado at 1.
            Assert.Equal(("<valor>", 1), (fila.Valor1, fila.IdEstado));
        }

        [Fact]
        public void CondicionTipoComprobante_CreaModificaYAlBloquearlaSaleDeLasOpcionesDeRecepcion()
        {
            var dll = Ingresar();
            var condicion = new tblCondicionTipoComprobante { CondicionTipoComprobante = "Cond " + Sufijo, Descripcion = "Prueba", Activo = true };
            Assert.True(dll.CondicionTipoComprobante_Registrar(condicion));
            condicion.IdCondicionTipoComprobante = dll.CondicionTipoComprobante_Consultar(0).Single(c => c.CondicionTipoComprobante == condicion.CondicionTipoComprobante).IdCondicionTipoComprobante;
            // Arguments are type 1 and company 1. An active condition is offered among company 1's
            // options for that type.
            Assert.Contains(dll.OpcionesTipoComprobante_Consultar(1, 1), o => o.IdCondicionTipoComprobante == condicion.IdCondicionTipoComprobante);

            condicion.Descripcion = "Prueba modificada";
            Assert.True(dll.CondicionTipoComprobante_Registrar(condicion));
            Assert.True(dll.CondicionTipoComprobante_ModificarEstado(condicion.IdCondicionTipoComprobante));
            var fila = dll.CondicionTipoComprobante_Consultar(condicion.IdCondicionTipoComprobante).Single();
            Assert.Equal(("Prueba modificada", 2), (fila.Descripcion, fila.IdEstado));
            // After the state change the same lookup no longer offers the condition, so blocking
            // one removes it from the reception choices.
            Assert.DoesNotContain(dll.OpcionesTipoComprobante_Consultar(1, 1), o => o.IdCondicionTipoComprobante == condicion.IdCondicionTipoComprobante);
        }

        [Fact]
        public void Notificaciones_SeAgreganModificanYBloqueanConSaveChanges()
        {
            Ingresar();
            // The creation time is UTC shifted back five hours.
            var notificacion = new tblNotificaciones { Titulo = "Aviso " + Sufijo, Mensaje = "Mantenimiento", Activo = true, IdEstado = 1,
                FechaCreacion = DateTime.UtcNow.AddHours(-5.0), UsuarioCreacion = "admin" };
            // Three separate contexts make the update and the final read hit the database rather
            // than an entity the first context still tracks. SaveChanges fills IdNotificacion on
            // the added entity, which the second context uses.
            using (var db = new drabevo_FEEntities())
            {
                db.tblNotificaciones.Add(notificacion);
                db.SaveChanges();
            }
            using (var db = new drabevo_FEEntities())
            {
                var fila = db.tblNotificaciones.Where(n => n.IdNotificacion == notificacion.IdNotificacion).FirstOrDefault();
                // Flips Activo from true to false, together with IdEstado 2.
                fila.Activo = !fila.Activo;
                fila.IdEstado = 2;
                db.SaveChanges();
            }
            using (var db = new drabevo_FEEntities())
            {
                // ToList loads the whole table and filters in memory; the suffixed title makes
                // Single match only this run's row.
                var fila = db.tblNotificaciones.ToList().Single(n => n.Titulo == notificacion.Titulo);
                Assert.Equal((false, 2), (fila.Activo.Value, fila.IdEstado));
            }
        }

        [Fact]
        public void Banners_GuardarUnoActivoApagaLosDemas()
        {
            Ingresar();
            // Banner A goes in active through SQL, so it already exists when the new one is saved.
            int anterior = Insertar("INSERT INTO tblBanners (Descripcion, Html, Retraso, Activo, IdEstado) VALUES (@d, '<b>A</b>', 5, 1, 1)", ("@d", "Banner A " + Sufijo));
            // NTopBanner's save of an active banner.
            using (var db = new drabevo_FEEntities())
            {
                var b = new tblBanners { Descripcion = "Banner B " + Sufijo, Html = "<b>B</b>", Retraso = 3, Activo = true, IdEstado = 1 };
                db.tblBanners.Add(b);
                // Enumerating the set queries the stored rows and switches off every one whose key
                // differs from the new banner's, while the new banner itself is saved active.
                foreach (var banner in db.tblBanners)
                    if (banner.IdBanner != b.IdBanner) banner.Activo = false;
                db.SaveChanges();
            }
            using (var db = new drabevo_FEEntities())
            {
                // Checks the whole table, not only this test's rows: after the save exactly one
                // banner is active, the new one.
                var activos = db.tblBanners.ToList().Where(b => b.Activo == true).Select(b => b.Descripcion);
                Assert.Equal(new[] { "Banner B " + Sufijo }, activos);
                Assert.False(db.tblBanners.Where(b => b.IdBanner == anterior).FirstOrDefault().Activo.Value);
            }
        }

        [Fact]
        public void CompaniaTipoComprobantes_GuardaTiposLogoFirmaYEmisionYLaFirmaQuedaParaElSri()
        {
            var dll = Ingresar();
            int cia = NuevaCompania("Emisión");
            // Builds one row of the tree the page sends: type id, check flag, personalised report
            // path, a default path built from the id, and active. For example, id 1 gives the
            // default "/rdlc/Rpt1SRI.rdlc", asserted below.
            XElement Tipo(int id, bool chk, string ride) => new XElement("R", new XAttribute("IdTpCp", id), new XAttribute("ChkRd", chk),
                new XAttribute("RdP", ride), new XAttribute("RdD", "/rdlc/Rpt" + id + "SRI.rdlc"), new XAttribute("Act", true));

            Assert.True(dll.CompaniaTipoComprobante_Registrar(cia, new XElement("CTCM", Tipo(1, true, "/rdlc/Propia.rdlc"), Tipo(4, false, "/rdlc/Guia.rdlc"), Tipo(6, false, "")).ToString()));
            // A second save with type 1 alone; per the list that follows, type 4 drops out.
            Assert.True(dll.CompaniaTipoComprobante_Registrar(cia, new XElement("CTCM", Tipo(1, true, "/rdlc/Propia.rdlc")).ToString()));
            // The page sends types 1-5 only: the Liquidación de compras (6) row stays active.
            Assert.Equal(new[] { 1, 6 }, dll.CompaniaTipoComprobante_Consultar(0, cia).Select(t => t.IdTipoComprobante));
            // Passing type 1 with the company fetches just that type's row.
            var factura = dll.CompaniaTipoComprobante_Consultar(1, cia).Single();
            Assert.Equal((1, true, "/rdlc/Propia.rdlc", "/rdlc/Rpt1SRI.rdlc"), (factura.IdTipoComprobante, factura.ChkRidePersonalizado, factura.RidePersonalizado, factura.RideDefault));

            Assert.True(dll.LogoCredenciales_Actualizar(cia, "~/Images/Companias/logo.png"));
            Assert.True(dll.FirmaElectronica_Actualizar(cia, "~/Images/ArchivosPDF/ruc.pdf", "~/Images/ArchivosPDF/ced.pdf", "~/Images/FirmaElectronica/f.p12", "Clave&1", new DateTime(2030, 1, 31)));
            var credencial = dll.CompaniasCredenciales_Consultar(0, cia).Single();
            Assert.Equal(("~/Images/Companias/logo.png", "~/Images/ArchivosPDF/ruc.pdf", "Clave&1", new DateTime(2030, 1, 31)),
                (credencial.ImagenLogo, credencial.RucPdf, credencial.ClaveFirmaElectronica, credencial.FechaCaducidadFirma.Value));
            // The signature path and key written through Configuracion are read back through
            // Seguridad.Firmas_Consultar, so both classes see the same stored values.
            var firma = new Seguridad().Firmas_Consultar(0, cia).Single();
            Assert.Equal(("~/Images/FirmaElectronica/f.p12", "Clave&1"), (firma.Ruta, firma.Clave));

            // Now registered with the company's credential id and codes "003" and "004". The point
            // code comes back in the establishment row's PuntoEmision column.
            Assert.True(dll.Establecimiento_Registrar(new tblEstablecimiento { Activo = true }, cia, credencial.IdCompaniaCredencial, "003", "004").Single().IDESTABLECIMIENTO > 0);
            var establecimiento = dll.Establecimiento_Consultar(0, cia).Single();
            Assert.Equal(("003", "004"), (establecimiento.Establecimiento, establecimiento.PuntoEmision));
            // Looked up by the RUC NuevaCompania writes and the establishment code "003".
            Assert.Equal(1, dll.Establecimiento_Correo("1710034065001", "003").Single().MAILRESPUESTA);
        }

        [Fact]
        public void CredencialesYCondiciones_UnaFilaPorCompaniaYLasCondicionesMarcadasConSuFecha()
        {
            var dll = Ingresar();
            int cia = NuevaCompania("Recepción");
            // A company with no credentials still returns one row, with IdCompaniaCredencial 0
            // standing for none.
            Assert.Equal(0, dll.CompaniasCredenciales_Consultar(0, cia).Single().IdCompaniaCredencial);
            var credencial = new tblCompaniaCredenciales { IdCompania = cia, IdUsuario = 1, Ruc = "1710034065001", CedulaAdicional = "1710034065", Contrasena = "Sri&1", Activo = true };
            int id = dll.CompaniasCredenciales_Registrar(credencial).Single().IDCOMPANIACREDENCIAL.Value;
            // Registering again for the same company returns the same id rather than a second row.
            Assert.Equal(id, dll.CompaniasCredenciales_Registrar(credencial).Single().IDCOMPANIACREDENCIAL);
            credencial.IdCompaniaCredencial = id;
            credencial.Contrasena = "Sri-2";
            Assert.Equal(id, dll.CompaniasCredenciales_Modificar(credencial).Single().IDCOMPANIACREDENCIAL);
            Assert.Equal("Sri-2", dll.CompaniasCredenciales_Consultar(0, cia).Single().Contrasena);

            // Registering reception types for the company returns them, with type 1 named
            // "Factura" among them.
            Assert.Contains(dll.RecepcionCompaniaTipoComprobante_Registrar(cia), t => t.IdTipoComprobante == 1 && t.Nombre == "Factura");
            // Builds one row of the condition tree: type, condition, condition state true and
            // active true, plus any extra attributes such as the sync date.
            XElement Condicion(int tipo, int condicion, params XAttribute[] extra) => new XElement("R", new XAttribute("IdTpC", tipo),
                new XAttribute("CndTpCo", condicion), new XAttribute("EstCnd", true), new XAttribute("Act", true), extra);
            Assert.True(dll.RecepcionCompaniaTipoComprobante_Modificar(cia, new XElement("CTCM",
                Condicion(1, 3, new XAttribute("FechaMinSyncERP", new DateTime(2024, 5, 2)))).ToString()));
            // NCompaniaTipoComprobante saves the same tree, without dates, through CompaniaTipoComprobante_Modificar.
            Assert.True(dll.CompaniaTipoComprobante_Modificar(cia, new XElement("CTCM", Condicion(1, 1), Condicion(1, 3)).ToString()));
            var opciones = dll.OpcionesTipoComprobante_Consultar(1, cia).Where(o => o.IdCondicionTipoComprobante <= 3).ToList();
            // Conditions 1, 2 and 3 of type 1 in that order: 1 and 3 were sent marked, 2 was not
            // sent and comes back unmarked.
            Assert.Equal(new[] { true, false, true }, opciones.Select(o => o.EstadoCondicion));
            // The third entry is condition 3. It keeps the date from the reception save even
            // though the later save sent none.
            Assert.Equal(new DateTime(2024, 5, 2), opciones[2].fechaMinSyncERP);
        }
    }
}
