/*
 * Wraps stored-procedure calls on the drabevo_FEEntities context for received electronic vouchers.
 * These cover list queries filtered by user, date range, type, company and state; lookups by
 * token; validation and registration of incoming vouchers; and header, detail, tax, payment and
 * additional-data reads for invoices, credit notes, debit notes, remission guides and
 * withholdings. Each method creates its own context, passes its arguments to the matching
 * procedure in order, and returns the materialised rows, so calls share no state. Child reads are
 * keyed by the parent record's id, and line-level tax and additional reads take both the line id
 * and the header id. The approve, reject and restore methods take the acting user and IP from the
 * ASP.NET session rather than from parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace CALLEMEX.DLL
{
    /// <summary>
    /// Declares no fields, so an instance carries no state between calls and can be reused or
    /// created per call. Each method builds a new data context, so no connection or tracked entity
    /// is held across methods.
    /// </summary>
    public class Recepcion
    {
        /// <summary>
        /// Flat row shape for one received voucher, combining voucher, company, sender and state
        /// data with the two tokens. Value-type members that are not nullable (IdTipoComprobante,
        /// FechaEnviado) hold their defaults, 0 and DateTime.MinValue, until assigned. Nullable
        /// members use null to mean absent, and that is distinct from zero.
        /// </summary>
        public class RecepcionCls
        {
            /// <summary>
            /// Typed as long?, while the filter and header-read methods below take int ids and the
            /// _Mejorado methods take long. A value above 2,147,483,647 therefore fits here and in
            /// the _Mejorado calls, but needs a narrowing cast before it can go to an int
            /// parameter.
            /// </summary>
            public long? IdRecepcionComprobante { get; set; }
            public int IdTipoComprobante { get; set; }
            public string TipoComprobante { get; set; }
            /// <summary>
            /// Nullable, unlike FechaEnviado below. Code formatting this value has to handle null,
            /// while FechaEnviado always has a value, DateTime.MinValue if never set.
            /// </summary>
            public DateTime? Fecha { get; set; }
            public DateTime FechaEnviado { get; set; }
            public string RucCompania { get; set; }
            public string Compania { get; set; }
            public string NumeroComprobante { get; set; }
            /// <summary>
            /// Decimal keeps the exact base-10 amount with no binary rounding. It is nullable, so a
            /// missing total is null rather than 0.
            /// </summary>
            public decimal? ValorTotal { get; set; }
            public string Identificacion { get; set; }
            public string RazonSocial { get; set; }
            public string Correo { get; set; }
            public string XmlAutorizado { get; set; }
            public int? IdEstadoComprobante { get; set; }
            public string EstadoComprobante { get; set; }
            public int? IdCompania { get; set; }
            /// <summary>
            /// Token and TokenComprobante are separate values. In this class, the validate,
            /// register, access and stop methods take a Token, while the per-voucher lookups and
            /// the approve, reject and restore-by-token methods take a TokenComprobante.
            /// </summary>
            public string Token { get; set; }
            public string TokenComprobante { get; set; }
            public string NumeroAutorizacion { get; set; }
            public string ClaveAcceso { get; set; }
            public string ImagenCompania { get; set; }
        }

        /// <summary>
        /// The eight filters go to the procedure positionally, so the order here has to match its
        /// import signature. Swapping two ints such as IdTipoComprobante and EstadoComprobante
        /// still compiles but filters on the wrong columns. ToList runs the query inside this call,
        /// so database errors surface here as exceptions, and no matching rows give an empty list,
        /// not an exception.
        /// </summary>
        public List<spRecepcionComprobantes_Consultar_Result> RecepcionComprobantes_Consultar(string Usuario, int IdComprobante, DateTime FechaDesde, DateTime FechaHasta, int IdTipoComprobante, string RucCompania, int EstadoComprobante, string Comprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionComprobantes_Consultar(Usuario, IdComprobante, FechaDesde, FechaHasta, IdTipoComprobante, RucCompania, EstadoComprobante, Comprobante).ToList();

            // The error text below is the only message callers see on that branch. Each method
            // uses its own wording, so the message tells which query was being made.
            if (objResult != null)
            {
                return objResult.ToList<spRecepcionComprobantes_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los comprobantes");
            }
        }
        /// <summary>
        /// Takes the same eight filter parameters as the general list query and the rejected-list
        /// query. One set of filter values can drive all three, and they differ only in the
        /// procedure called and the row type returned.
        /// </summary>
        public List<spRecepcionAprobarComprobantes_Consultar_Result> RecepcionAprobarComprobantes_Consultar(string Usuario, int IdComprobante, DateTime FechaDesde, DateTime FechaHasta, int IdTipoComprobante, string RucCompania, int EstadoComprobante, string Comprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionAprobarComprobantes_Consultar(Usuario, IdComprobante, FechaDesde, FechaHasta, IdTipoComprobante, RucCompania, EstadoComprobante, Comprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionAprobarComprobantes_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los comprobantes");
            }
        }
        /// <summary>
        /// Same filter shape as the two list queries above, returning the rejected-list result
        /// type. The result types differ, so the three lists cannot be combined into one typed
        /// collection without mapping.
        /// </summary>
        public List<spRecepcionRechazarComprobantes_Consultar_Result> RecepcionRechazarComprobantes_Consultar(string Usuario, int IdComprobante, DateTime FechaDesde, DateTime FechaHasta, int IdTipoComprobante, string RucCompania, int EstadoComprobante, string Comprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionRechazarComprobantes_Consultar(Usuario, IdComprobante, FechaDesde, FechaHasta, IdTipoComprobante, RucCompania, EstadoComprobante, Comprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionRechazarComprobantes_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los comprobantes rechazados");
            }
        }
        /// <summary>
        /// Returns a list, which is empty when no voucher matches the token. A caller that expects
        /// exactly one row has to check Count itself. XmlRecepcion_Consultar, by contrast, throws
        /// when its token finds nothing.
        /// </summary>
        public List<spRecepcionComprobantes_TokenConsultar_Result> RecepcionComprobantes_TokenConsultar(string TokenComprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionComprobantes_TokenConsultar(TokenComprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionComprobantes_TokenConsultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar el comprobante recibido por token");
            }
        }
        /// <summary>
        /// Comprobantes goes to the procedure as one string and Formato as an int, both unchanged.
        /// Usuario and IP are supplied by the caller here, whereas the approve, reject and restore
        /// methods read them from the session.
        /// </summary>
        public List<spRecepcionComprobantes_ValidarNuevos_Result> RecepcionComprobantes_ValidarNuevos(string Token, int Formato, string Comprobantes, string Usuario, string IP)
        {
            var objResult = new drabevo_FEEntities().spRecepcionComprobantes_ValidarNuevos(Token, Formato, Comprobantes, Usuario, IP).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionComprobantes_ValidarNuevos_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar la recepcion de comprobantes nuevos");
            }
        }
        /// <summary>
        /// Sends one received voucher to the registering procedure: type, authorisation number and
        /// the full Data string, plus caller-supplied user and IP. Because ToList forces execution,
        /// the procedure has run by the time this method returns. Its result set is handed back as
        /// the returned list.
        /// </summary>
        public List<spRecepcionComprobantes_Registrar_Result> RecepcionComprobantes_Registrar(string Token, int Formato, string TipoComprobante, string NumeroAutorizacion, string Data, string Usuario, string IP)
        {
            var objResult = new drabevo_FEEntities().spRecepcionComprobantes_Registrar(Token, Formato, TipoComprobante, NumeroAutorizacion, Data, Usuario, IP).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionComprobantes_Registrar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al registrar la recepcion del comprobante");
            }
        }
        /// <summary>
        /// Token, user and IP are forwarded as given. The access rows come back as a list, and the
        /// error text ties this call to the login step.
        /// </summary>
        public List<spRecepcionComprobantes_Accesos_Result> RecepcionComprobantes_Accesos(string Token, string Usuario, string IP)
        {
            var objResult = new drabevo_FEEntities().spRecepcionComprobantes_Accesos(Token, Usuario, IP).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionComprobantes_Accesos_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los accesos para el login");
            }
        }
        /// <summary>
        /// Passes the stop reason (Motivo) with the token, user and IP. Per its error text, this
        /// call stops the SRI process. ToList forces the procedure to run inside this call.
        /// </summary>
        public List<spRecepcionComprobantes_DetenerProceso_Result> RecepcionComprobantes_DetenerProceso(string Token, string Motivo, string Usuario, string IP)
        {
            var objResult = new drabevo_FEEntities().spRecepcionComprobantes_DetenerProceso(Token, Motivo, Usuario, IP).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionComprobantes_DetenerProceso_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al detener el proceso del SRI");
            }
        }
        /// <summary>
        /// Reads invoice header rows by the invoice id and the parent voucher id. The ids returned
        /// here are the IdRecepcionFactura values that the invoice child reads below take as their
        /// second argument.
        /// </summary>
        public List<spRecepcionFacturas_Consultar_Result> RecepcionFacturas_Consultar(int IdRecepcionFactura, int IdRecepcionComprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionFacturas_Consultar(IdRecepcionFactura, IdRecepcionComprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionFacturas_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar la cabecera de la recepcion de facturas");
            }
        }
        /// <summary>
        /// Additional-data rows for an invoice. The first id picks a single additional row and the
        /// second is the parent invoice id, and both are passed in that order.
        /// </summary>
        public List<spRecepcionFacturasAdicional_Consultar_Result> RecepcionFacturasAdicional_Consultar(int IdRecepcionFacturaAdicional, int IdRecepcionFactura)
        {
            var objResult = new drabevo_FEEntities().spRecepcionFacturasAdicional_Consultar(IdRecepcionFacturaAdicional, IdRecepcionFactura).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionFacturasAdicional_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos adicionales de la recepcion de facturas");
            }
        }
        /// <summary>
        /// Tax rows at the invoice header level. Line-level taxes come from
        /// RecepcionFacturasDetalle_Consultar and RecepcionFacturasDetalleImpuesto_Consultar
        /// further down.
        /// </summary>
        public List<spRecepcionFacturasImpuesto_Consultar_Result> RecepcionFacturasImpuesto_Consultar(int IdRecepcionFacturaImpuesto, int IdRecepcionFactura)
        {
            var objResult = new drabevo_FEEntities().spRecepcionFacturasImpuesto_Consultar(IdRecepcionFacturaImpuesto, IdRecepcionFactura).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionFacturasImpuesto_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos de impuestos de la recepcion facturas");
            }
        }
        /// <summary>
        /// Payment rows of an invoice, keyed by the payment row id and the invoice id in that
        /// order.
        /// </summary>
        public List<spRecepcionFacturasPago_Consultar_Result> RecepcionFacturasPago_Consultar(int IdRecepcionFacturaPago, int IdRecepcionFactura)
        {
            var objResult = new drabevo_FEEntities().spRecepcionFacturasPago_Consultar(IdRecepcionFacturaPago, IdRecepcionFactura).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionFacturasPago_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos de pago de la recepcion de facturas");
            }
        }
        /// <summary>
        /// Invoice line rows. Their ids feed the detail-tax read below together with the same
        /// invoice id.
        /// </summary>
        public List<spRecepcionFacturasDetalle_Consultar_Result> RecepcionFacturasDetalle_Consultar(int IdRecepcionFacturaDetalle, int IdRecepcionFactura)
        {
            var objResult = new drabevo_FEEntities().spRecepcionFacturasDetalle_Consultar(IdRecepcionFacturaDetalle, IdRecepcionFactura).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionFacturasDetalle_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los detalles de la recepcion de facturas");
            }
        }
        /// <summary>
        /// Takes three ids: the tax row, its invoice line and the invoice. All three are forwarded
        /// in declared order, so a line's taxes need both the line id from the detail read and the
        /// invoice id.
        /// </summary>
        public List<spRecepcionFacturasDetalleImpuesto_Consultar_Result> RecepcionFacturasDetalleImpuesto_Consultar(int IdRecepcionFacturaDetalleImpuesto, int IdRecepcionFacturaDetalle, int IdRecepcionFactura)
        {
            var objResult = new drabevo_FEEntities().spRecepcionFacturasDetalleImpuesto_Consultar(IdRecepcionFacturaDetalleImpuesto, IdRecepcionFacturaDetalle, IdRecepcionFactura).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionFacturasDetalleImpuesto_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los detalles de los impuestos de la recepcion facturas");
            }
        }
        /// <summary>
        /// Credit-note header rows under a received voucher. The credit-note id returned here keys
        /// the four credit-note child reads below.
        /// </summary>
        public List<spRecepcionNotasCredito_Consultar_Result> RecepcionNotasCredito_Consultar(int IdRecepcionNotasCredito, int IdRecepcionComprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasCredito_Consultar(IdRecepcionNotasCredito, IdRecepcionComprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasCredito_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar la cabecera de la recepcion de notas de credito");
            }
        }
        /// <summary>
        /// Credit-note tax rows at header level, keyed by the tax row id and the credit-note id.
        /// </summary>
        public List<spRecepcionNotasCreditoImpuesto_Consultar_Result> RecepcionNotasCreditoImpuesto_Consultar(int IdRecepcionNotasCreditoImpuesto, int IdRecepcionNotasCredito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasCreditoImpuesto_Consultar(IdRecepcionNotasCreditoImpuesto, IdRecepcionNotasCredito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasCreditoImpuesto_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos de impuestos de la recepcion de notas de credito");
            }
        }
        /// <summary>
        /// Additional-data rows of a credit note, keyed by the additional row id and the
        /// credit-note id.
        /// </summary>
        public List<spRecepcionNotasCreditoAdicional_Consultar_Result> RecepcionNotasCreditoAdicional_Consultar(int IdRecepcionNotasCreditoAdicional, int IdRecepcionNotasCredito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasCreditoAdicional_Consultar(IdRecepcionNotasCreditoAdicional, IdRecepcionNotasCredito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasCreditoAdicional_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos adicionales de la recepcion de notas de credito");
            }
        }
        /// <summary>
        /// Credit-note line rows. Their ids pair with the credit-note id in the line-tax read
        /// below.
        /// </summary>
        public List<spRecepcionNotasCreditoDetalle_Consultar_Result> RecepcionNotasCreditoDetalle_Consultar(int IdRecepcionNotasCreditoDetalle, int IdRecepcionNotasCredito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasCreditoDetalle_Consultar(IdRecepcionNotasCreditoDetalle, IdRecepcionNotasCredito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasCreditoDetalle_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los detalles de la recepcion de notas de credito");
            }
        }
        /// <summary>
        /// Line-level taxes of a credit note, keyed by three ids (tax row, line, credit note) in
        /// that order, in the same way as the invoice line-tax read.
        /// </summary>
        public List<spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result> RecepcionNotasCreditoDetalleImpuesto_Consultar(int IdRecepcionNotasCreditoDetalleImpuesto, int IdRecepcionNotasCreditoDetalle, int IdRecepcionNotasCredito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasCreditoDetalleImpuesto_Consultar(IdRecepcionNotasCreditoDetalleImpuesto, IdRecepcionNotasCreditoDetalle, IdRecepcionNotasCredito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los detalles de los impuestos de la recepcion notas de credito");
            }
        }
        /// <summary>
        /// Debit-note header rows under a received voucher. The debit-note id keys the additional,
        /// tax, reason and payment reads below.
        /// </summary>
        public List<spRecepcionNotasDebito_Consultar_Result> RecepcionNotasDebito_Consultar(int IdRecepcionNotasDebito, int IdRecepcionComprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasDebito_Consultar(IdRecepcionNotasDebito, IdRecepcionComprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasDebito_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar la cabecera de la recepcion de notas de debito");
            }
        }
        /// <summary>
        /// Additional-data rows of a debit note, keyed by the additional row id and the debit-note
        /// id.
        /// </summary>
        public List<spRecepcionNotasDebitoAdicional_Consultar_Result> RecepcionNotasDebitoAdicional_Consultar(int IdRecepcionNotasDebitoAdicional, int IdRecepcionNotasDebito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasDebitoAdicional_Consultar(IdRecepcionNotasDebitoAdicional, IdRecepcionNotasDebito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasDebitoAdicional_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos adicional de la recepcion de notas de debito");
            }
        }
        /// <summary>
        /// Tax rows of a debit note, keyed by the tax row id and the debit-note id.
        /// </summary>
        public List<spRecepcionNotasDebitoImpuesto_Consultar_Result> RecepcionNotasDebitoImpuesto_Consultar(int IdRecepcionNotasDebitoImpuesto, int IdRecepcionNotasDebito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasDebitoImpuesto_Consultar(IdRecepcionNotasDebitoImpuesto, IdRecepcionNotasDebito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasDebitoImpuesto_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos de impuesto de la recepcion de notas de debito");
            }
        }
        /// <summary>
        /// Reason rows of a debit note. Debit notes carry these rows instead of the item lines that
        /// invoices and credit notes have in this class.
        /// </summary>
        public List<spRecepcionNotasDebitoMotivo_Consultar_Result> RecepcionNotasDebitoMotivo_Consultar(int IdRecepcionNotasDebitoMotivo, int IdRecepcionNotasDebito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasDebitoMotivo_Consultar(IdRecepcionNotasDebitoMotivo, IdRecepcionNotasDebito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasDebitoMotivo_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los motivos de la recepcion de notas de debito");
            }
        }
        /// <summary>
        /// Payment rows of a debit note, keyed by the payment row id and the debit-note id in that
        /// order.
        /// </summary>
        public List<spRecepcionNotasDebitoPago_Consultar_Result> RecepcionNotasDebitoPago_Consultar(int IdRecepcionNotasDebitoPago, int IdRecepcionNotasDebito)
        {
            var objResult = new drabevo_FEEntities().spRecepcionNotasDebitoPago_Consultar(IdRecepcionNotasDebitoPago, IdRecepcionNotasDebito).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionNotasDebitoPago_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los pagos de la nota de debito");
            }
        }
        /// <summary>
        /// Remission-guide header rows under a received voucher. The guide id keys the detail and
        /// additional reads below.
        /// </summary>
        public List<spRecepcionGuiasRemision_Consultar_Result> RecepcionGuiasRemision_Consultar(int IdRecepcionGuiasRemision, int IdRecepcionComprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionGuiasRemision_Consultar(IdRecepcionGuiasRemision, IdRecepcionComprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionGuiasRemision_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar la cabecera de la recepcion de guia de remision");
            }
        }
        /// <summary>
        /// The middle id is a recipient id, so guide lines are reached through guide, recipient and
        /// line ids. All three go to the procedure in declared order.
        /// </summary>
        public List<spRecepcionGuiasRemisionDetalle_Consultar_Result> RecepcionGuiasRemisionDetalle_Consultar(int IdRecepcionGuiasRemisionDetalle, int IdRecepcionGuiaRemisionDestinatario, int IdRecepcionGuiasRemision)
        {
            var objResult = new drabevo_FEEntities().spRecepcionGuiasRemisionDetalle_Consultar(IdRecepcionGuiasRemisionDetalle, IdRecepcionGuiaRemisionDestinatario, IdRecepcionGuiasRemision).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionGuiasRemisionDetalle_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos del detalle de la recepcion de guia de remision");
            }
        }
        /// <summary>
        /// Header-level additional rows of a remission guide, keyed by the additional row id and
        /// the guide id.
        /// </summary>
        public List<spRecepcionGuiasRemisionAdicional_Consultar_Result> RecepcionGuiasRemisionAdicional_Consultar(int IdRecepcionGuiasRemisionAdicional, int IdRecepcionGuiasRemision)
        {
            var objResult = new drabevo_FEEntities().spRecepcionGuiasRemisionAdicional_Consultar(IdRecepcionGuiasRemisionAdicional, IdRecepcionGuiasRemision).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionGuiasRemisionAdicional_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos adicional de la recepcion de guia de remision");
            }
        }
        /// <summary>
        /// Line-level additional rows of a guide. The first parameter is forwarded as the
        /// procedure's first argument, followed by the line id and the guide id.
        /// </summary>
        public List<spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result> RecepcionGuiasRemisionDetalleAdicional_Consultar(int IdRecepcionGuiasRemisionAdicional, int IdRecepcionGuiasRemisionDetalle, int IdRecepcionGuiasRemision)
        {
            var objResult = new drabevo_FEEntities().spRecepcionGuiasRemisionDetalleAdicional_Consultar(IdRecepcionGuiasRemisionAdicional, IdRecepcionGuiasRemisionDetalle, IdRecepcionGuiasRemision).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos adicional del detalle de la recepcion de guia de remision");
            }
        }
        /// <summary>
        /// FirstOrDefault keeps at most the first row and yields null when the token matches
        /// nothing. In that case the method throws, so callers get either a row or an exception,
        /// never null.
        /// </summary>
        public spXmlRecepcion_Consultar_Result XmlRecepcion_Consultar(string TokenComprobante)
        {
            var objResult = new drabevo_FEEntities().spXmlRecepcion_Consultar(TokenComprobante).FirstOrDefault();

            if (objResult != null)
            {
                return objResult;
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar el XML del comprobante de recepción por token");
            }
        }
        /// <summary>
        /// Withholding header rows under a received voucher. The withholding id keys the tax and
        /// additional reads below.
        /// </summary>
        public List<spRecepcionRetenciones_Consultar_Result> RecepcionRetenciones_Consultar(int IdRecepcionRetenciones, int IdRecepcionComprobante)
        {
            var objResult = new drabevo_FEEntities().spRecepcionRetenciones_Consultar(IdRecepcionRetenciones, IdRecepcionComprobante).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionRetenciones_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar la cabecera de la recepcion de retenciones");
            }
        }
        /// <summary>
        /// Tax rows of a withholding, keyed by the tax row id and the withholding id.
        /// </summary>
        public List<spRecepcionRetencionesImpuesto_Consultar_Result> RecepcionRetencionesImpuesto_Consultar(int IdRecepcionRetencionImpuesto, int IdRecepcionRetencion)
        {
            var objResult = new drabevo_FEEntities().spRecepcionRetencionesImpuesto_Consultar(IdRecepcionRetencionImpuesto, IdRecepcionRetencion).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionRetencionesImpuesto_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los impuestos de la recepcion de retencion");
            }
        }
        /// <summary>
        /// Additional-data rows of a withholding, keyed by the additional row id and the
        /// withholding id.
        /// </summary>
        public List<spRecepcionRetencionesAdicional_Consultar_Result> RecepcionRetencionesAdicional_Consultar(int IdRecepcionRetencionesAdicional, int IdRecepcionRetenciones)
        {
            var objResult = new drabevo_FEEntities().spRecepcionRetencionesAdicional_Consultar(IdRecepcionRetencionesAdicional, IdRecepcionRetenciones).ToList();

            if (objResult != null)
            {
                return objResult.ToList<spRecepcionRetencionesAdicional_Consultar_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al consultar los datos adicional de la recepcion de retenciones");
            }
        }
        /// <summary>
        /// Approves by voucher token, taking the user and IP from the LoggedUser object in the
        /// current session. It has to run inside an HTTP request whose session holds that object.
        /// If it doesn't, the "as" cast or HttpContext.Current yields null and the property read
        /// throws NullReferenceException.
        /// </summary>
        public bool RecepcionComprobante_Aprobar(string TokenComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            db.spRecepcionComprobante_Aprobar(TokenComprobante, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).Usuario, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).IP);
            // Any outcome of the procedure that does not throw is reported as true. Failures reach
            // the caller only as exceptions from the call above.
            return true;
        }
        /// <summary>
        /// Same session-based user and IP as the token version, but it identifies the voucher by
        /// its long id instead of by token.
        /// </summary>
        public bool RecepcionComprobante_Aprobar_Mejorado(long IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            db.spRecepcionComprobante_Aprobar_Mejorado(IdComprobante, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).Usuario, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).IP);
            return true;
        }
        /// <summary>
        /// Rejects by long voucher id with the session user and IP, under the same session
        /// precondition as the other approve, reject and restore methods.
        /// </summary>
        public bool RecepcionComprobante_Rechazar_Mejorado(long IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            db.spRecepcionComprobante_Rechazar_Mejorado(IdComprobante, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).Usuario, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).IP);
            return true;
        }
        /// <summary>
        /// Restores by long voucher id. It returns true once the procedure call completes without
        /// throwing.
        /// </summary>
        public bool RecepcionComprobante_Restaurar_Mejorado(long IdComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            db.spRecepcionComprobante_Restaurar_Mejorado(IdComprobante, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).Usuario, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).IP);
            return true;
        }
        /// <summary>
        /// Token-keyed counterpart of the reject-by-id method above. It reads the session entry
        /// twice, once for Usuario and once for IP.
        /// </summary>
        public bool RecepcionComprobante_Rechazar(string TokenComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            db.spRecepcionComprobante_Rechazar(TokenComprobante, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).Usuario, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).IP);
            return true;
        }
        /// <summary>
        /// Token-keyed restore. Like every method in this group, it throws when no session or
        /// LoggedUser is present, and returns true otherwise.
        /// </summary>
        public bool RecepcionComprobante_Restaurar(string TokenComprobante)
        {
            drabevo_FEEntities db = new drabevo_FEEntities();
            db.spRecepcionComprobante_Restaurar(TokenComprobante, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).Usuario, (HttpContext.Current.Session["LoggedUser"] as LoggedUser).IP);
            return true;
        }
    }
}
