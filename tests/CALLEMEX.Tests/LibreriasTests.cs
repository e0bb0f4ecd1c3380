/*
 * Covers two CALLEMEX libraries. TipoComprobante maps voucher numbers to its enum.
 * ClsRecepcion.RecepcionComprobante stores a voucher given as XML fragments, and the test reads
 * the stored row back with SQL through BaseDatos.
 */
using System;
using CALLEMEX.Core;
using CALLEMEX.DocPlus.Documentos;
using Xunit;

namespace CALLEMEX.Tests
{
    public class LibreriasTests
    {
        [Fact]
        public void GetTipoComprobante_MapeaDelUnoAlSeisYDevuelveCeroParaOtroNumero()
        {
            var tipos = new TipoComprobante();
            Assert.Equal(TipoComprobante.ETipoComprobante.FACTURA, tipos.GetTipoComprobante(1));
            Assert.Equal(TipoComprobante.ETipoComprobante.RETENCION, tipos.GetTipoComprobante(2));
            Assert.Equal(TipoComprobante.ETipoComprobante.NOTACREDITO, tipos.GetTipoComprobante(3));
            Assert.Equal(TipoComprobante.ETipoComprobante.NOTADEBITO, tipos.GetTipoComprobante(4));
            Assert.Equal(TipoComprobante.ETipoComprobante.GUIAREMISION, tipos.GetTipoComprobante(5));
            Assert.Equal(TipoComprobante.ETipoComprobante.LOTE, tipos.GetTipoComprobante(6));
            // A number outside 1–6 yields the enum's zero value rather than an exception.
            Assert.Equal((TipoComprobante.ETipoComprobante)0, tipos.GetTipoComprobante(7));
        }

        /// <summary>
        /// Sends a type-1 voucher for the given RUC with fixed token, date and client mail. The two
        /// fragments carry the tax header (establishment, point, sequential) and the invoice's
        /// buyer and total; the remaining fragments are empty.
        /// </summary>
        private static ClsObjetoRecepcion Recibir(string ruc, string secuencial)
        {
            return new ClsRecepcion().RecepcionComprobante("TOKEN-ERP", "2024-05-02", ruc, 1, 1, 1, "cliente@prueba.example",
                "<infoTributaria><ruc>1790011674001</ruc><estab>009</estab><ptoEmi>001</ptoEmi><secuencial>" + secuencial + "</secuencial></infoTributaria>",
                "<infoFactura><razonSocialComprador>Juan Pérez</razonSocialComprador><identificacionComprador>1710034065</identificacionComprador><importeTotal>11.20</importeTotal></infoFactura>",
                "", "", "", "", "", "");
        }

        [Fact]
        public void RecepcionComprobante_RegistraElComprobanteYSinRucDevuelveElErrorDelProcedimiento()
        {
            // The clock's ticks modulo 10^9, padded to nine digits, so each run sends a sequential
            // unlikely to repeat an earlier one.
            string secuencial = (DateTime.Now.Ticks % 1000000000).ToString("D9");
            var respuesta = Recibir("1790011674001", secuencial);
            // Code 0 means stored. Identificador is the new IdComprobante as text, parsed to long
            // to find the row.
            Assert.Equal(0, respuesta.CodigoRespuesta);
            Assert.Equal("cliente@prueba.example", respuesta.CorreoCliente);
            Assert.Equal(secuencial, BaseDatos.Ejecutar("SELECT Secuencial FROM tblComprobante WHERE IdComprobante = @id AND RazonSocialComprador = 'Juan Pérez'",
                ("@id", long.Parse(respuesta.Identificador))));

            // SRI's dd/mm/yyyy and a credit note's total; an empty date takes <fechaEmision>, with a debit note's total.
            string Nota(int tipo, string fecha, string cabecera) => (string)BaseDatos.Ejecutar("SELECT CONCAT(DATE(Fecha), '|', ValorTotal) FROM tblComprobante WHERE IdComprobante = @id", ("@id", long.Parse(new ClsRecepcion().RecepcionComprobante("TOKEN-ERP", fecha, "1790011674001", 1, 1, tipo, "",
                "<infoTributaria><estab>009</estab><ptoEmi>001</ptoEmi><secuencial>" + secuencial + "</secuencial></infoTributaria>", cabecera, "", "", "", "", "", "").Identificador)));
            // A day-first date is stored year-first, and the credit note's total is read from
            // valorModificacion.
            Assert.Equal("2026-11-15|11.50", Nota(2, "15/11/2026", "<infoNotaCredito><valorModificacion>11.50</valorModificacion></infoNotaCredito>"));
            Assert.Equal("2025-04-03|5.75", Nota(3, "", "<infoNotaDebito><fechaEmision>03/04/2025</fechaEmision><valorTotal>5.75</valorTotal></infoNotaDebito>"));

            // An empty RUC gives code 1, a message and no identifier, so nothing is stored for
            // this call.
            respuesta = new ClsRecepcion().RecepcionComprobante("TOKEN-ERP", "2024-05-02", "", 1, 1, 1, "", "<infoTributaria/>", "", "", "", "", "", "", "");
            Assert.Equal(1, respuesta.CodigoRespuesta);
            Assert.StartsWith("No existe una compañía activa con el RUC", respuesta.Mensaje);
            Assert.Null(respuesta.Identificador);
        }
    }
}
