/*
 * Checks the server-side paging of DTComprobante and DTRecepcionComprobante. The test clears a
 * two-month window and seeds four issued vouchers and one received voucher there. It then logs in
 * and sends requests built by Pedido, reading counts and row dictionaries from each response. One
 * drabevo_FEEntities instance is passed by ref to every handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALLEMEX.DLL;
using CALLEMEX.DLL.Datatable.Core;
using CALLEMEX.Web.Datatable;
using Xunit;

namespace CALLEMEX.Tests
{
    public class DatatableTests
    {
        /// <summary>
        /// Draw 3 is only echoed back, and length 1 returns a single row per page. The custom
        /// entries filter the first month of the window and one voucher type. For type 1 the rows
        /// of days 5 and 20 match, and descending Fecha puts day 20 first.
        /// </summary>
        private static DTRequest Pedido(string busqueda, int tipo)
        {
            return new DTRequest
            {
                draw = 3, start = 0, length = 1,
                search = new DTSearch { value = busqueda },
                columns = new List<DTColumn> { new DTColumn { data = "Fecha" } },
                order = new List<DTOrder> { new DTOrder { column = 0, dir = "desc" } },
                custom = new List<DTCustom> { new DTCustom { key = "FechaDesde", value = "2001-01-01" },
                    new DTCustom { key = "FechaHasta", value = "2001-01-31" }, new DTCustom { key = "IdTipoComprobante", value = tipo.ToString() } }
            };
        }

        [Fact]
        public void GetDTResponse_CuentaFiltraOrdenaYPagina()
        {
            // The delete spans both months so the February row left by an earlier run is removed
            // too, before the seeding below.
            BaseDatos.Ejecutar("DELETE FROM tblComprobante WHERE Fecha BETWEEN '2001-01-01' AND '2001-02-28'");
            // Days 5 and 20 are type 1, day 10 is type 2, and day 15 falls in the second month.
            // The day padded to nine digits is the sequential, e.g. 20 gives "000000020", which
            // the number "001-001-000000020" below relies on.
            foreach (var (dia, tipo, cliente) in new[] { (5, 1, "Cliente Prueba A"), (20, 1, "Cliente Prueba B"), (10, 2, "Cliente Prueba C"), (15, 1, "Fuera de rango") })
                BaseDatos.Ejecutar(@"INSERT INTO tblComprobante (IdTipoComprobante, Fecha, IdCompania, Establecimiento, PuntoEmision, Secuencial,
                    RazonSocialComprador, IdentificacionComprador, CorreoComprador, ValorTotal, TokenComprobante)
                    VALUES (@tipo, @fecha, 1, '001', '001', @secuencial, @cliente, '1710034065', 'cliente@prueba.example', 10.50, @token)",
                    ("@tipo", tipo), ("@fecha", new DateTime(2001, cliente == "Fuera de rango" ? 2 : 1, dia, 10, 0, 0)),
                    ("@secuencial", dia.ToString("D9")), ("@cliente", cliente), ("@token", "T" + dia));
            // One received voucher of type 1 for company 1, dated inside the first month, for the
            // received-count check at the end.
            BaseDatos.Ejecutar(@"DELETE FROM tblRecepcionComprobante WHERE Fecha BETWEEN '2001-01-01' AND '2001-02-28';
                INSERT INTO tblRecepcionComprobante (IdTipoComprobante, Fecha, IdCompania, TokenComprobante) VALUES (1, '2001-01-05', 1, 'TR5')");
            var usuario = new LoggedUser();
            Contexto.Crear();
            Assert.Equal("OK", usuario.Login("admin", "admin"));
            Contexto.Crear(usuario);
            var db = new drabevo_FEEntities();

            var respuesta = new DTComprobante(ref db).GetDTResponse(Pedido("", 1));
            Assert.Equal(3, respuesta.draw);
            // recordsTotal counts what the custom filters leave (two type-1 rows in range);
            // recordsFiltered also applies the search, equal here because the search is empty.
            Assert.Equal(2, respuesta.recordsTotal);
            Assert.Equal(2, respuesta.recordsFiltered);
            var fila = (IDictionary<string, object>)((List<object>)respuesta.data).Single();
            Assert.Equal("001-001-000000020", fila["NumeroComprobante"]);
            Assert.Equal("Factura", fila["TipoComprobante"]);
            Assert.Equal("1790011674001", fila["RucCompania"]);

            respuesta = new DTComprobante(ref db).GetDTResponse(Pedido("Prueba A", 1));
            Assert.Equal(2, respuesta.recordsTotal);
            Assert.Equal(1, respuesta.recordsFiltered);
            Assert.Equal("Cliente Prueba A", ((IDictionary<string, object>)((List<object>)respuesta.data).Single())["RazonSocial"]);

            // Filtering by company 1's RUC keeps the two issued rows and the one received row; an
            // unknown RUC leaves none in either handler.
            foreach (var (ruc, emitidos, recibidos) in new[] { ("1790011674001", 2, 1), ("9999999999001", 0, 0) })
            {
                var pedido = Pedido("", 1);
                pedido.custom.Add(new DTCustom { key = "RucCompania", value = ruc });
                Assert.Equal(emitidos, new DTComprobante(ref db).GetDTResponse(pedido).recordsFiltered);
                Assert.Equal(recibidos, new DTRecepcionComprobante(ref db).GetDTResponse(pedido).recordsFiltered);
            }
        }
    }
}
