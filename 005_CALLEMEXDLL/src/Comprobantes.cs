/*
 * Wraps stored procedures of the drabevo_FEEntities model, one public method per procedure,
 * passing the caller's arguments through unchanged and returning the result rows as a list or, for
 * two lookups, as a single row. Comprobantes keeps no fields, so its methods share no state and
 * can be called in any order on any instance. Reads for each document kind follow a
 * header-then-children shape: the header read takes a row id and IdComprobante, and the tax, extra
 * field, payment, reason and detail reads take the header id, such as IdFactura, as their last
 * argument. An empty procedure result comes back from the list methods as an empty list, while the
 * two single-row lookups throw when no row is returned.
 */
using CALLEMEX.DLL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALLEMEX.DLL
{
    /// <summary>
    /// Data access entry point for tax documents. Every method opens its own drabevo_FEEntities
    /// context, runs one stored procedure and materializes the rows before returning, so callers
    /// never get a deferred query tied to a context.
    /// </summary>
    public class Comprobantes
    {
        /// <summary>
        /// Flat shape for one issued document with its company, buyer, state, tokens, access key
        /// and authorized XML; several members are nullable, so a reader must check HasValue before
        /// using them as the non-null ints and dates the query methods expect.
        /// </summary>
        public class ComprobanteCls
        {
            /// <summary>
            /// A nullable long, wider than the int IdComprobante the query methods accept, so
            /// passing it back needs a checked cast as well as a null check.
            /// </summary>
            public long? IdComprobante { get; set; }
            public int IdTipoComprobante { get; set; }
            public string TipoComprobante { get; set; }
            public DateTime? Fecha { get; set; }
            /// <summary>
            /// Not nullable, unlike Fecha, so an instance where nothing sets it reads
            /// DateTime.MinValue rather than null.
            /// </summary>
            public DateTime FechaEnviado { get; set; }
            public string RucCompania { get; set; }
            public string Compania { get; set; }
            public string NumeroComprobante { get; set; }
            /// <summary>
            /// Nullable here, while Comprobante_Registrar requires a decimal, so a null total must
            /// be resolved before registering.
            /// </summary>
            public decimal? ValorTotal { get; set; }
            public string Identificacion { get; set; }
            public string RazonSocial { get; set; }
            public string Correo { get; set; }
            public string XmlAutorizado { get; set; }
            public int? IdEstadoComprobante { get; set; }
            public string EstadoComprobante { get; set; }
            /// <summary>
            /// Nullable company id; ReporteEstadoComprobante_Consultar takes a plain int, so
            /// callers pass Value only after confirming HasValue.
            /// </summary>
            public int? IdCompania { get; set; }
            /// <summary>
            /// Token and TokenComprobante are separate values: Token lines up with the Token
            /// argument of the register calls, TokenComprobante with the per-document token that
            /// GetComprobante and the token lookups match.
            /// </summary>
            public string Token { get; set; }
            public string TokenComprobante { get; set; }
            public string NumeroAutorizacion { get; set; }
            /// <summary>
            /// Access key text, the same kind of value Comprobantes_StatusClaveAcceso takes as its
            /// only argument.
            /// </summary>
            public string ClaveAcceso { get; set; }
            public string ImagenCompania { get; set; }
        }
        /// <summary>
        /// Registers one document by forwarding 21 values unchanged to spComprobantes_Registrar;
        /// nothing is validated, trimmed or parsed here, so Fecha travels as the caller's string
        /// and every Xml argument as the caller's raw text.
        /// </summary>
        public List<spComprobantes_Registrar_Result> Comprobante_Registrar(
            string Token
            , string Fecha
            , string RucCompania
            , int Formato
            , int Version
            , int IdTipoComprobante
            , string Establecimiento
            , string PuntoEmision
            , string Secuencial
            , string IdentificacionComprador
            , string RazonSocialComprador
            , string CorreoComprador
            , decimal ValorTotal
            , string XmlDatosGenerales
            , string XmlCabecera
            , string XmlCabeceraImpuestos
            , string XmlCabeceraAdicionales
            , string XmlDetalle
            , string XmlDetalleImpuestos
            , string XmlDetalleAdicionales
            , string XmlPagos
        )
        {
            // A new context per call keeps this registration independent of any other call on the
            // same instance.
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Arguments bind by position and most are strings, so swapping two string arguments
            // still compiles but feeds values to the wrong procedure parameters; keep this order
            // in step with the generated spComprobantes_Registrar signature. ToList runs the
            // procedure now, inside this call.
            List<spComprobantes_Registrar_Result> data = db.spComprobantes_Registrar(
                Token
                , Fecha
                , RucCompania
                , Formato
                , Version
                , IdTipoComprobante
                , Establecimiento
                , PuntoEmision
                , Secuencial
                , IdentificacionComprador
                , RazonSocialComprador
                , CorreoComprador
                , ValorTotal
                , XmlDatosGenerales
                , XmlCabecera
                , XmlCabeceraImpuestos
                , XmlCabeceraAdicionales
                , XmlDetalle
                , XmlDetalleImpuestos
                , XmlDetalleAdicionales
                , XmlPagos
            ).ToList();

            // ToList produces a list even when the procedure yields no rows, so a registration
            // that returns nothing reaches the caller as an empty list.
            if (data != null)
            {
                // A second ToList builds a new list with the same rows, so the caller never holds
                // the list named data.
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al registrar el comprobante");
        }


        /// <summary>
        /// One issued document by its id, checked against its token, for the mail batch.
        /// </summary>
        public List<spComprobantes_Consultar_Result> GetComprobante(int IdComprobante, string TokenComprobante)
        {
            // The using block disposes the context when the method returns, after ToList has read
            // every row, so the returned list stays readable afterwards.
            using (drabevo_FEEntities db = new drabevo_FEEntities())
            {
                // Reuses the general search with fixed filters: empty Usuario, Identificacion and
                // Comprobante, zeros for type, state and Offset, the full DateTime.MinValue to
                // DateTime.MaxValue range and Fetch 1, leaving IdComprobante as the only caller
                // choice. The token is compared with == on the rows returned, an exact
                // case-sensitive match, so IdComprobante 42 with a wrong or differently cased
                // token gives an empty list, not an exception.
                return db.spComprobantes_Consultar("", IdComprobante, DateTime.MinValue, DateTime.MaxValue, 0, "", 0, "", 0, 1)
                    .Where(c => c.TokenComprobante == TokenComprobante).ToList();
            }
        }

        /// <summary>
        /// General document search; all ten arguments reach spComprobantes_Consultar unchanged and
        /// in this order, with Offset and Fetch last, the same procedure GetComprobante calls with
        /// Offset 0 and Fetch 1.
        /// </summary>
        public List<spComprobantes_Consultar_Result> Comprobantes_Consultar(
            string Usuario
            , int IdComprobante
            , DateTime FechaDesde
            , DateTime FechaHasta
            , int IdTipoComprobante
            , string Identificacion
            , int EstadoComprobante
            , string Comprobante
            , int Offset
            , int Fetch
        )
        {
            // Each search opens its own context, so two searches share no tracked objects or
            // connection.
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Positional binding again: Usuario, Identificacion and Comprobante are all strings
            // and three of the ints sit side by side, so a reordering here goes unnoticed by the
            // compiler.
            List<spComprobantes_Consultar_Result> data = db.spComprobantes_Consultar(
                Usuario
                , IdComprobante
                , FechaDesde
                , FechaHasta
                , IdTipoComprobante
                , Identificacion
                , EstadoComprobante
                , Comprobante
                , Offset
                , Fetch
            ).ToList();

            // No matching document yields an empty list rather than the exception below.
            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los comprobantes");
        }


        /// <summary>
        /// Client-side variant: RucCompania replaces Identificacion and EstadoComprobante, and
        /// there is no Offset or Fetch, so every row the procedure returns is loaded into one list.
        /// </summary>
        public List<spComprobantesCliente_Consultar_Result> ComprobantesCliente_Consultar(
            string Usuario
            , int IdComprobante
            , DateTime FechaDesde
            , DateTime FechaHasta
            , int IdTipoComprobante
            , string RucCompania
            , string Comprobante
        )
        {
            // Fresh context for this call only, as in the other reads.
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Seven arguments bound by position, with RucCompania and Comprobante as adjacent
            // strings whose order must match the procedure.
            List<spComprobantesCliente_Consultar_Result> data = db.spComprobantesCliente_Consultar(
                Usuario
                , IdComprobante
                , FechaDesde
                , FechaHasta
                , IdTipoComprobante
                , RucCompania
                , Comprobante
            ).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los comprobantes");
        }


        /// <summary>
        /// Takes the filters of Comprobantes_Consultar in the same order but without Offset and
        /// Fetch, so a count can be requested with exactly the filter values of a paged search and
        /// both results describe the same set.
        /// </summary>
        public int Comprobantes_Consultar_Contar(
            string usuario
            , int idComprobante
            , DateTime fechaDesde
            , DateTime fechaHasta
            , int idTipoComprobante
            , string identificacion
            , int estadoComprobante
            , string comprobante
        )
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            // ToList runs the procedure and keeps every row it returns, although only the first
            // one is read afterwards.
            var count = db.spComprobantes_Consultar_Contar(
                usuario
                , idComprobante
                , fechaDesde
                , fechaHasta
                , idTipoComprobante
                , identificacion
                , estadoComprobante
                , comprobante
            ).ToList();

            // Reads Value from the first row and converts it with Convert.ToInt32; if the
            // procedure returns no rows, indexing count[0] throws ArgumentOutOfRangeException
            // instead of yielding zero.
            return Convert.ToInt32(count[0].Value);
        }

        /// <summary>
        /// IdCompania is the only input, so the report is per company and any further narrowing
        /// happens in the caller.
        /// </summary>
        public List<spReporteEstadoComprobante_Consultar_Result> ReporteEstadoComprobante_Consultar(int IdCompania)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Rows are loaded at once so the report does not depend on the context after this
            // point.
            List<spReporteEstadoComprobante_Consultar_Result> data = db.spReporteEstadoComprobante_Consultar(IdCompania).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los Estados de los Comprobantes");
        }

        /// <summary>
        /// No parameters reach the procedure, so the result depends only on the database contents
        /// at the moment of the call.
        /// </summary>
        public List<spComprobantesResumen_Consultar_Result> ComprobantesResumen_Consultar()
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spComprobantesResumen_Consultar_Result> data = db.spComprobantesResumen_Consultar().ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los comprobantes");
        }

        /// <summary>
        /// Invoice header read: IdFactura selects by header row and IdComprobante by document; the
        /// IdFactura found here is the last argument of the Facturas child reads that follow.
        /// </summary>
        public List<spFacturas_Consultar_Result> Facturas_Consultar(int IdFactura, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturas_Consultar_Result> data = db.spFacturas_Consultar(IdFactura, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar la cabecera de las facturas");
        }
        /// <summary>
        /// Child read with the order every two-id child read in this class uses: the child row id
        /// first, the parent header id second.
        /// </summary>
        public List<spFacturasAdicional_Consultar_Result> FacturasAdicional_Consultar(int IdFacturaAdicional, int IdFactura)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturasAdicional_Consultar_Result> data = db.spFacturasAdicional_Consultar(IdFacturaAdicional, IdFactura).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las facturas");
        }
        /// <summary>
        /// Tax rows of an invoice, addressed by tax row id and then IdFactura.
        /// </summary>
        public List<spFacturasImpuesto_Consultar_Result> FacturasImpuesto_Consultar(int IdFacturaImpuesto, int IdFactura)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturasImpuesto_Consultar_Result> data = db.spFacturasImpuesto_Consultar(IdFacturaImpuesto, IdFactura).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos de impuestos de las facturas");
        }
        /// <summary>
        /// Payment rows of an invoice, same argument order as the other invoice children.
        /// </summary>
        public List<spFacturasPago_Consultar_Result> FacturasPago_Consultar(int IdFacturaPago, int IdFactura)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturasPago_Consultar_Result> data = db.spFacturasPago_Consultar(IdFacturaPago, IdFactura).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos de pago de las facturas");
        }

        /// <summary>
        /// Detail lines are parents in turn: an IdFacturaDetalle from these rows becomes the middle
        /// argument of FacturasDetalleImpuesto_Consultar and FacturasDetalleAdicional_Consultar.
        /// </summary>
        public List<spFacturasDetalle_Consultar_Result> FacturasDetalle_Consultar(int IdFacturaDetalle, int IdFactura)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturasDetalle_Consultar_Result> data = db.spFacturasDetalle_Consultar(IdFacturaDetalle, IdFactura).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de las facturas");
        }
        /// <summary>
        /// Three ids from narrowest to widest: detail tax row, detail line, invoice; all are ints,
        /// so a mixed-up order compiles and silently queries other rows.
        /// </summary>
        public List<spFacturasDetalleImpuesto_Consultar_Result> FacturasDetalleImpuesto_Consultar(int IdFacturaDetalleImpuesto, int IdFacturaDetalle, int IdFactura)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturasDetalleImpuesto_Consultar_Result> data = db.spFacturasDetalleImpuesto_Consultar(IdFacturaDetalleImpuesto, IdFacturaDetalle, IdFactura).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de los impuestos de las facturas");
        }
        /// <summary>
        /// Same three-level addressing as the detail tax read: extra field row, detail line,
        /// invoice.
        /// </summary>
        public List<spFacturasDetalleAdicional_Consultar_Result> FacturasDetalleAdicional_Consultar(int IdFacturaDetalleAdicional, int IdFacturaDetalle, int IdFactura)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturasDetalleAdicional_Consultar_Result> data = db.spFacturasDetalleAdicional_Consultar(IdFacturaDetalleAdicional, IdFacturaDetalle, IdFactura).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles adicionales de las facturas");
        }

        /// <summary>
        /// Keyed by IdVersion and IdComprobante rather than IdFactura, so the invoice XML can be
        /// read with only the document id and a version, without reading the header first.
        /// </summary>
        public List<spFacturasXML_Consultar_Result> FacturaXML_Consultar(int IdVersion, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spFacturasXML_Consultar_Result> data = db.spFacturasXML_Consultar(IdVersion, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar XML de la factura");
        }

        /// <summary>
        /// Purchase settlement header, mirroring the invoice header read; its IdLiquidacionCompras
        /// is the parent id for the settlement child reads below.
        /// </summary>
        public List<spLiquidacionCompras_Consultar_Result> LiquidacionCompras_Consultar(int IdLiquidacionCompras, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spLiquidacionCompras_Consultar_Result> data = db.spLiquidacionCompras_Consultar(IdLiquidacionCompras, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar la cabecera de las Liquidaciones de Compras");
        }
        /// <summary>
        /// Extra fields of a settlement: child row id first, IdLiquidacionCompras second.
        /// </summary>
        public List<spLiquidacionComprasAdicional_Consultar_Result> LiquidacionComprasAdicional_Consultar(int IdLiquidacionComprasAdicional, int IdLiquidacionCompras)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spLiquidacionComprasAdicional_Consultar_Result> data = db.spLiquidacionComprasAdicional_Consultar(IdLiquidacionComprasAdicional, IdLiquidacionCompras).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las Liquidaciones de compras");
        }
        /// <summary>
        /// Tax rows of a settlement, in the same child-then-parent order.
        /// </summary>
        public List<spLiquidacionComprasImpuesto_Consultar_Result> LiquidacionComprasImpuesto_Consultar(int IdLiquidacionComprasImpuesto, int IdLiquidacionCompras)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spLiquidacionComprasImpuesto_Consultar_Result> data = db.spLiquidacionComprasImpuesto_Consultar(IdLiquidacionComprasImpuesto, IdLiquidacionCompras).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos de impuestos de las Liquidaciones de Compras");
        }
        /// <summary>
        /// Payment rows of a settlement, in the same child-then-parent order.
        /// </summary>
        public List<spLiquidacionComprasPago_Consultar_Result> LiquidacionComprasPago_Consultar(int IdLiquidacionComprasPago, int IdLiquidacionCompras)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spLiquidacionComprasPago_Consultar_Result> data = db.spLiquidacionComprasPago_Consultar(IdLiquidacionComprasPago, IdLiquidacionCompras).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos de pago de las Liquidaciones de Compras");
        }

        /// <summary>
        /// Settlement detail lines; their ids feed the middle argument of
        /// LiquidacionComprasDetalleImpuesto_Consultar.
        /// </summary>
        public List<spLiquidacionComprasDetalle_Consultar_Result> LiquidacionComprasDetalle_Consultar(int IdLiquidacionComprasDetalle, int IdLiquidacionCompras)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spLiquidacionComprasDetalle_Consultar_Result> data = db.spLiquidacionComprasDetalle_Consultar(IdLiquidacionComprasDetalle, IdLiquidacionCompras).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de las Liquidaciones de Compras");
        }
        /// <summary>
        /// Three ints from narrowest to widest: detail tax row, detail line, settlement.
        /// </summary>
        public List<spLiquidacionComprasDetalleImpuesto_Consultar_Result> LiquidacionComprasDetalleImpuesto_Consultar(int IdLiquidacionComprasDetalleImpuesto, int IdLiquidacionComprasDetalle, int IdLiquidacionCompras)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spLiquidacionComprasDetalleImpuesto_Consultar_Result> data = db.spLiquidacionComprasDetalleImpuesto_Consultar(IdLiquidacionComprasDetalleImpuesto, IdLiquidacionComprasDetalle, IdLiquidacionCompras).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de los impuestos de las Liquidaciones de Compras");
        }

        /// <summary>
        /// Like FacturaXML_Consultar, keyed by version and document id, so no settlement header
        /// read is needed first.
        /// </summary>
        public List<spLiquidacionComprasXML_Consultar_Result> LiquidacionComprasXML_Consultar(int IdVersion, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spLiquidacionComprasXML_Consultar_Result> data = db.spLiquidacionComprasXML_Consultar(IdVersion, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar XML de la Liquidacon de Compras");
        }
        /// <summary>
        /// Single-row lookup for one company and period; anio and mes go to the procedure as given,
        /// with no range check here, so a month such as 13 reaches the database unchanged.
        /// </summary>
        public spAnexoTransaccionalXML_Consultar_Result AnexoTransaccionalXML_Consultar(int idCompania, int anio, int mes)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            // FirstOrDefault keeps only the first row and gives null when there is none, which is
            // the case the check below turns into an exception.
            spAnexoTransaccionalXML_Consultar_Result data = db.spAnexoTransaccionalXML_Consultar(idCompania, anio, mes).FirstOrDefault();

            // A period with no row surfaces to the caller as an Exception carrying the Spanish
            // message, never as a null return.
            if (data != null)
            {
                return data;
            }
            throw new Exception("Ocurrió un error al consultar ATS en XML");
        }

        /// <summary>
        /// Single-row lookup by document token; like the tax annex read, it throws when no row
        /// matches instead of returning null.
        /// </summary>
        public spXmlComprobantes_Consultar_Result XmlComprobantes_Consultar(string TokenComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Only the first row is kept, so if several rows share a token the rest are discarded.
            spXmlComprobantes_Consultar_Result data = db.spXmlComprobantes_Consultar(TokenComprobante).FirstOrDefault();

            if (data != null)
            {
                return data;
            }
            throw new Exception("Ocurrió un error al consultar el XML del comprobante emitido por token");
        }

        /// <summary>
        /// List form of a token lookup: a token with no match returns an empty list, whereas
        /// XmlComprobantes_Consultar throws for the same situation.
        /// </summary>
        public List<spComprobantes_TokenConsultar_Result> Comprobantes_TokenConsultar(string TokenComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spComprobantes_TokenConsultar_Result> data = db.spComprobantes_TokenConsultar(TokenComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar el comprobante emitido por token");
        }

        /// <summary>
        /// Credit note header read; its IdNotaCredito is the parent id for the credit note child
        /// reads.
        /// </summary>
        public List<spNotasCredito_Consultar_Result> NotasCredito_Consultar(int IdNotaCredito, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasCredito_Consultar_Result> data = db.spNotasCredito_Consultar(IdNotaCredito, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar la cabecera de las notas de creditos");
        }
        /// <summary>
        /// Tax rows of a credit note: child row id first, IdNotaCredito second.
        /// </summary>
        public List<spNotasCreditoImpuesto_Consultar_Result> NotasCreditoImpuesto_Consultar(int IdNotaCreditoImpuesto, int IdNotaCredito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasCreditoImpuesto_Consultar_Result> data = db.spNotasCreditoImpuesto_Consultar(IdNotaCreditoImpuesto, IdNotaCredito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos de impuestos de las notas de creditos");
        }
        /// <summary>
        /// Extra fields of a credit note, same argument order.
        /// </summary>
        public List<spNotasCreditoAdicional_Consultar_Result> NotasCreditoAdicional_Consultar(int IdNotaCreditoAdicional, int IdNotaCredito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasCreditoAdicional_Consultar_Result> data = db.spNotasCreditoAdicional_Consultar(IdNotaCreditoAdicional, IdNotaCredito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las notas de creditos");
        }
        /// <summary>
        /// Credit note detail lines, whose ids become the middle argument of
        /// NotasCreditoDetalleImpuesto_Consultar.
        /// </summary>
        public List<spNotasCreditoDetalle_Consultar_Result> NotasCreditoDetalle_Consultar(int IdNotaCreditoDetalle, int IdNotaCredito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasCreditoDetalle_Consultar_Result> data = db.spNotasCreditoDetalle_Consultar(IdNotaCreditoDetalle, IdNotaCredito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de las notas de creditos");
        }
        /// <summary>
        /// Three ints from narrowest to widest: detail tax row, detail line, credit note.
        /// </summary>
        public List<spNotasCreditoDetalleImpuesto_Consultar_Result> NotasCreditoDetalleImpuesto_Consultar(int IdNotaCreditoDetalleImpuesto, int IdNotaCreditoDetalle, int IdNotaCredito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasCreditoDetalleImpuesto_Consultar_Result> data = db.spNotasCreditoDetalleImpuesto_Consultar(IdNotaCreditoDetalleImpuesto, IdNotaCreditoDetalle, IdNotaCredito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de los impuestos de las notas de creditos");
        }

        /// <summary>
        /// Debit note header read; its IdNotaDebito is the parent id for the four debit note child
        /// reads.
        /// </summary>
        public List<spNotasDebito_Consultar_Result> NotasDebito_Consultar(int IdNotaDebito, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasDebito_Consultar_Result> data = db.spNotasDebito_Consultar(IdNotaDebito, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar la cabecera de las notas de debitos");
        }
        /// <summary>
        /// Tax rows of a debit note: child row id first, IdNotaDebito second.
        /// </summary>
        public List<spNotasDebitoImpuesto_Consultar_Result> NotasDebitoImpuesto_Consultar(int IdNotaDebitoImpuesto, int IdNotaDebito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasDebitoImpuesto_Consultar_Result> data = db.spNotasDebitoImpuesto_Consultar(IdNotaDebitoImpuesto, IdNotaDebito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos de impuestos de las notas de debitos");
        }
        /// <summary>
        /// Extra fields of a debit note, same argument order.
        /// </summary>
        public List<spNotasDebitoAdicional_Consultar_Result> NotasDebitoAdicional_Consultar(int IdNotaDebitoAdicional, int IdNotaDebito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasDebitoAdicional_Consultar_Result> data = db.spNotasDebitoAdicional_Consultar(IdNotaDebitoAdicional, IdNotaDebito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las notas de debitos");
        }
        /// <summary>
        /// Reason rows of a debit note, addressed by reason row id and then IdNotaDebito.
        /// </summary>
        public List<spNotasDebitoMotivo_Consultar_Result> NotasDebitoMotivo_Consultar(int IdNotaDebitoMotivo, int IdNotaDebito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasDebitoMotivo_Consultar_Result> data = db.spNotasDebitoMotivo_Consultar(IdNotaDebitoMotivo, IdNotaDebito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de las notas de debitos");
        }
        /// <summary>
        /// Payment rows of a debit note, in the same child-then-parent order.
        /// </summary>
        public List<spNotasDebitoPago_Consultar_Result> NotasDebitoPago_Consultar(int IdNotaDebitoPago, int IdNotaDebito)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spNotasDebitoPago_Consultar_Result> data = db.spNotasDebitoPago_Consultar(IdNotaDebitoPago, IdNotaDebito).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de los impuestos de las notas de debitos");
        }

        /// <summary>
        /// Delivery guide header read; its IdGuiaRemision is the parent id for the guide child
        /// reads.
        /// </summary>
        public List<spGuiasRemision_Consultar_Result> GuiasRemision_Consultar(int IdGuiaRemision, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spGuiasRemision_Consultar_Result> data = db.spGuiasRemision_Consultar(IdGuiaRemision, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar la cabecera de las guias de remisión");
        }
        /// <summary>
        /// Argument order differs from the other child reads: the parent IdGuiaRemision comes
        /// first, then the recipient, then the detail row id, so copying the usual
        /// child-then-parent pattern here passes ids to the wrong procedure parameters.
        /// </summary>
        public List<spGuiasRemisionDetalle_Consultar_Result> GuiasRemisionDetalle_Consultar(int IdGuiaRemision, int IdGuiaRemisionDestinatario, int IdGuiaRemisionDetalle)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spGuiasRemisionDetalle_Consultar_Result> data = db.spGuiasRemisionDetalle_Consultar(IdGuiaRemision, IdGuiaRemisionDestinatario, IdGuiaRemisionDetalle).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de las guias de remisión");
        }
        /// <summary>
        /// Extra fields of a guide, back to the usual order: extra field row id, then
        /// IdGuiaRemision.
        /// </summary>
        public List<spGuiasRemisionAdicional_Consultar_Result> GuiasRemisionAdicional_Consultar(int IdGuiaRemisionAdicional, int IdGuiaRemision)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spGuiasRemisionAdicional_Consultar_Result> data = db.spGuiasRemisionAdicional_Consultar(IdGuiaRemisionAdicional, IdGuiaRemision).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las guias de remisión");
        }
        /// <summary>
        /// EVVORIO variant of the extra fields query. Same parameters, different procedure and result
        /// type.
        /// </summary>
        public List<spGuiasRemisionAdicionalEVVORIO_Consultar_Result> GuiasRemisionAdicionalEVVORIO_Consultar(int IdGuiaRemisionAdicional, int IdGuiaRemision)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Arguments keep the GuiasRemisionAdicional_Consultar order: extra field row id first,
            // then IdGuiaRemision.
            List<spGuiasRemisionAdicionalEVVORIO_Consultar_Result> data = db.spGuiasRemisionAdicionalEVVORIO_Consultar(IdGuiaRemisionAdicional, IdGuiaRemision).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las guias de remisión");
        }
        /// <summary>
        /// Compartment view of the EVVORIO extra fields, with the same parameters as the EVVORIO query.
        /// </summary>
        public List<spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result> GuiasRemisionAdicionalEVVORIO_ConsultarCompartimento(int IdGuiaRemisionAdicional, int IdGuiaRemision)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            // The compartment rows come from their own procedure rather than being derived in C#
            // from the EVVORIO read, so the two calls need no particular order.
            List<spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result> data = db.spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento(IdGuiaRemisionAdicional, IdGuiaRemision).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las guias de remisión");
        }
        /// <summary>
        /// Keyed only by extra field row id and detail id, with no guide id, unlike the three-id
        /// detail extra reads of invoices and settlements.
        /// </summary>
        public List<spGuiasRemisionDetalleAdicional_Consultar_Result> GuiasRemisionDetalleAdicional_Consultar(int IdGuiaRemisionDetalleAdicional, int IdGuiaRemisionDetalle)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spGuiasRemisionDetalleAdicional_Consultar_Result> data = db.spGuiasRemisionDetalleAdicional_Consultar(IdGuiaRemisionDetalleAdicional, IdGuiaRemisionDetalle).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los detalles de los impuestos de las guias de remisión");
        }


        /// <summary>
        /// Withholding header read; its IdRetencion is the parent id for the withholding tax and
        /// extra field reads.
        /// </summary>
        public List<spRetenciones_Consultar_Result> Retenciones_Consultar(int IdRetencion, int IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spRetenciones_Consultar_Result> data = db.spRetenciones_Consultar(IdRetencion, IdComprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar la cabecera de las retenciones");
        }
        /// <summary>
        /// Tax rows of a withholding: child row id first, IdRetencion second.
        /// </summary>
        public List<spRetencionesImpuesto_Consultar_Result> RetencionesImpuesto_Consultar(int IdRetencionImpuesto, int IdRetencion)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spRetencionesImpuesto_Consultar_Result> data = db.spRetencionesImpuesto_Consultar(IdRetencionImpuesto, IdRetencion).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos de impuestos de las retenciones");
        }
        /// <summary>
        /// Extra fields of a withholding, same argument order.
        /// </summary>
        public List<spRetencionesAdicional_Consultar_Result> RetencionesAdicional_Consultar(int IdRetencionAdicional, int IdRetencion)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spRetencionesAdicional_Consultar_Result> data = db.spRetencionesAdicional_Consultar(IdRetencionAdicional, IdRetencion).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al consultar los datos adicionales de las retenciones");
        }

        /// <summary>
        /// Stores a document from 14 string arguments, including IdTipoComprobante, which
        /// Comprobante_Registrar takes as an int, so turning numbers into text is the caller's job.
        /// </summary>
        public List<spTorbeVex_Crear_Result> TorbeVex_Registrar(
                                                                                string IdTipoComprobante
                                                                                , string Token
                                                                                , string Cabecera
                                                                                , string CabeceraImp
                                                                                , string CabeceraAdic
                                                                                , string Detalle
                                                                                , string DetalleImp
                                                                                , string DetalleAdic
                                                                                , string Exportacion
                                                                                , string FormaPago
                                                                                , string Destinatario
                                                                                , string ClaveAcceso
                                                                                , string Usuario
                                                                                , string IP
            )
        {
            // A new context scoped to this registration.
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Every argument is a string and binding is positional, so the compiler cannot catch
            // two swapped parts such as Cabecera and Detalle; the order must match
            // spTorbeVex_Crear.
            List<spTorbeVex_Crear_Result> data = db.spTorbeVex_Crear(
                IdTipoComprobante
                , Token
                , Cabecera
                , CabeceraImp
                , CabeceraAdic
                , Detalle
                , DetalleImp
                , DetalleAdic
                , Exportacion
                , FormaPago
                , Destinatario
                , ClaveAcceso
                , Usuario
                , IP
            ).ToList();

            // An empty result reaches the caller as an empty list.
            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al registrar el documento");
        }


        /// <summary>
        /// Runs the distribution step for a document already stored by TorbeVex_Registrar,
        /// identified by the sync id that call returned.
        /// </summary>
        public List<spTorbeVex_Distribuir_Result> TorbeVex_Distribuir(int IdDocumentsSync)
        {
            // Fresh context, so distribution runs apart from the registration that preceded it.
            drabevo_FEEntities db = new drabevo_FEEntities();

            // Only the int sync id reaches the procedure; which document it refers to is resolved
            // in the database.
            List<spTorbeVex_Distribuir_Result> data = db.spTorbeVex_Distribuir(IdDocumentsSync).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al distribuir el documento");
        }

        /// <summary>
        /// Status check by numeric document id; the argument goes to spComprobantes_Status
        /// unchanged.
        /// </summary>
        public List<spComprobantes_Status_Result> Comprobantes_Status(int IdCopprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spComprobantes_Status_Result> data = db.spComprobantes_Status(IdCopprobante).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al revisar el status del comprobante");
        }
        /// <summary>
        /// Status check by access key string instead of numeric id, with its own procedure and row
        /// type, so the two status reads are not interchangeable at the type level.
        /// </summary>
        public List<spComprobantes_StatusClaveAcceso_Result> Comprobantes_StatusClaveAcceso(string ClaveAcceso)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();

            List<spComprobantes_StatusClaveAcceso_Result> data = db.spComprobantes_StatusClaveAcceso(ClaveAcceso).ToList();

            if (data != null)
            {
                return data.ToList();
            }
            throw new Exception("Ocurrió un error al revisar el status del comprobante con la clave de acceso");
        }
    }
}
