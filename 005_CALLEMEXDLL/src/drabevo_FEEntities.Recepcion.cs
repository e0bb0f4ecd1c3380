/*
 * Exposes a set of database stored procedures as typed methods on the Entity Framework context.
 * Each method follows the same path. Every argument becomes a named ObjectParameter, which carries
 * the value when one is given and only its CLR type when the argument is null. The parameters then
 * go, with the procedure's name, to ObjectContext.ExecuteFunction, which returns the procedure's
 * rows mapped onto a matching result type. The methods share no state beyond the context and its
 * connection, and none of them requires another to be called first.
 */
namespace CALLEMEX.DLL
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    public partial class drabevo_FEEntities : DbContext
    {
        /// <summary>
        /// Reads rows keyed by three optional nullable long identifiers. Any of them may be null. A
        /// null is not left out of the call; it reaches the procedure as a long parameter holding a
        /// database null, and the procedure decides how that affects the filter.
        /// </summary>
        public virtual ObjectResult<spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result> spRecepcionGuiasRemisionDetalleAdicional_Consultar(Nullable<long> idRecepcionGuiaRemisionDetalleAdicional, Nullable<long> idRecepcionGuiaRemisionDetalle, Nullable<long> idRecepcionGuiaRemision)
        {
            // The typed-null branch is needed because a null value gives EF no type to infer. The
            // constructor that takes typeof(long) declares the parameter's type explicitly and
            // leaves its value null, so it is sent as a database null instead of failing.
            var idRecepcionGuiaRemisionDetalleAdicionalParameter = idRecepcionGuiaRemisionDetalleAdicional.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemisionDetalleAdicional", idRecepcionGuiaRemisionDetalleAdicional) :
                new ObjectParameter("IdRecepcionGuiaRemisionDetalleAdicional", typeof(long));

            // Same value-or-typed-null choice as above. The string name must stay spelled exactly
            // as the function import's parameter, or the call fails at run time.
            var idRecepcionGuiaRemisionDetalleParameter = idRecepcionGuiaRemisionDetalle.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemisionDetalle", idRecepcionGuiaRemisionDetalle) :
                new ObjectParameter("IdRecepcionGuiaRemisionDetalle", typeof(long));

            var idRecepcionGuiaRemisionParameter = idRecepcionGuiaRemision.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemision", idRecepcionGuiaRemision) :
                new ObjectParameter("IdRecepcionGuiaRemision", typeof(long));

            // DbContext reaches its ObjectContext only through the explicitly implemented
            // IObjectContextAdapter, hence the cast. The procedure name string must match a
            // function import in the model. The returned ObjectResult can be enumerated only once,
            // so a caller that needs the rows twice should copy them into a list first.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionGuiasRemisionDetalleAdicional_Consultar_Result>("spRecepcionGuiasRemisionDetalleAdicional_Consultar", idRecepcionGuiaRemisionDetalleAdicionalParameter, idRecepcionGuiaRemisionDetalleParameter, idRecepcionGuiaRemisionParameter);
        }

        /// <summary>
        /// Example: calling this with 5 and null sends IdRecepcionNotaCredito as a long with value
        /// 5 and IdRecepcionComprobante as a long parameter holding null. Which rows that
        /// combination returns is decided by the procedure, not by this wrapper.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasCredito_Consultar_Result> spRecepcionNotasCredito_Consultar(Nullable<long> idRecepcionNotaCredito, Nullable<long> idRecepcionComprobante)
        {
            var idRecepcionNotaCreditoParameter = idRecepcionNotaCredito.HasValue ?
                new ObjectParameter("IdRecepcionNotaCredito", idRecepcionNotaCredito) :
                new ObjectParameter("IdRecepcionNotaCredito", typeof(long));

            var idRecepcionComprobanteParameter = idRecepcionComprobante.HasValue ?
                new ObjectParameter("IdRecepcionComprobante", idRecepcionComprobante) :
                new ObjectParameter("IdRecepcionComprobante", typeof(long));

            // Rows are materialized into spRecepcionNotasCredito_Consultar_Result objects
            // according to the function import's result mapping, so a column renamed in the
            // procedure without updating that mapping breaks reading.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasCredito_Consultar_Result>("spRecepcionNotasCredito_Consultar", idRecepcionNotaCreditoParameter, idRecepcionComprobanteParameter);
        }

        /// <summary>
        /// Takes the key of a single additional row and the key of its parent note. Either or both
        /// may be null, each passed as a typed long null.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasCreditoAdicional_Consultar_Result> spRecepcionNotasCreditoAdicional_Consultar(Nullable<long> idRecepcionNotaCreditoAdicional, Nullable<long> idRecepcionNotaCredito)
        {
            var idRecepcionNotaCreditoAdicionalParameter = idRecepcionNotaCreditoAdicional.HasValue ?
                new ObjectParameter("IdRecepcionNotaCreditoAdicional", idRecepcionNotaCreditoAdicional) :
                new ObjectParameter("IdRecepcionNotaCreditoAdicional", typeof(long));

            var idRecepcionNotaCreditoParameter = idRecepcionNotaCredito.HasValue ?
                new ObjectParameter("IdRecepcionNotaCredito", idRecepcionNotaCredito) :
                new ObjectParameter("IdRecepcionNotaCredito", typeof(long));

            // Two parameters are passed here. Adding a third on the database side also requires a
            // new ObjectParameter in this list, because nothing here supplies parameters it does
            // not name.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasCreditoAdicional_Consultar_Result>("spRecepcionNotasCreditoAdicional_Consultar", idRecepcionNotaCreditoAdicionalParameter, idRecepcionNotaCreditoParameter);
        }

        /// <summary>
        /// Same two-key shape as the additional-row query, but against the detail procedure. The
        /// first argument targets one detail row and the second its parent note.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasCreditoDetalle_Consultar_Result> spRecepcionNotasCreditoDetalle_Consultar(Nullable<long> idRecepcionNotaCreditoDetalle, Nullable<long> idRecepcionNotaCredito)
        {
            var idRecepcionNotaCreditoDetalleParameter = idRecepcionNotaCreditoDetalle.HasValue ?
                new ObjectParameter("IdRecepcionNotaCreditoDetalle", idRecepcionNotaCreditoDetalle) :
                new ObjectParameter("IdRecepcionNotaCreditoDetalle", typeof(long));

            var idRecepcionNotaCreditoParameter = idRecepcionNotaCredito.HasValue ?
                new ObjectParameter("IdRecepcionNotaCredito", idRecepcionNotaCredito) :
                new ObjectParameter("IdRecepcionNotaCredito", typeof(long));

            // The generic argument and the name string must refer to the same function import.
            // Pairing one procedure name with another procedure's result type would mismatch the
            // column mapping.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasCreditoDetalle_Consultar_Result>("spRecepcionNotasCreditoDetalle_Consultar", idRecepcionNotaCreditoDetalleParameter, idRecepcionNotaCreditoParameter);
        }

        /// <summary>
        /// Three-level key, from the tax row up through its detail row to the note. Each level is
        /// nullable on its own, so callers can pass any mix of set and null keys.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result> spRecepcionNotasCreditoDetalleImpuesto_Consultar(Nullable<long> idRecepcionNotaCreditoDetalleImpuesto, Nullable<long> idRecepcionNotaCreditoDetalle, Nullable<long> idRecepcionNotaCredito)
        {
            var idRecepcionNotaCreditoDetalleImpuestoParameter = idRecepcionNotaCreditoDetalleImpuesto.HasValue ?
                new ObjectParameter("IdRecepcionNotaCreditoDetalleImpuesto", idRecepcionNotaCreditoDetalleImpuesto) :
                new ObjectParameter("IdRecepcionNotaCreditoDetalleImpuesto", typeof(long));

            // Built independently of the other two keys. A null here does not change how the other
            // parameters are built.
            var idRecepcionNotaCreditoDetalleParameter = idRecepcionNotaCreditoDetalle.HasValue ?
                new ObjectParameter("IdRecepcionNotaCreditoDetalle", idRecepcionNotaCreditoDetalle) :
                new ObjectParameter("IdRecepcionNotaCreditoDetalle", typeof(long));

            var idRecepcionNotaCreditoParameter = idRecepcionNotaCredito.HasValue ?
                new ObjectParameter("IdRecepcionNotaCredito", idRecepcionNotaCredito) :
                new ObjectParameter("IdRecepcionNotaCredito", typeof(long));

            // All three parameters are passed even when every key is null. The procedure then
            // receives three typed nulls rather than an empty argument list.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result>("spRecepcionNotasCreditoDetalleImpuesto_Consultar", idRecepcionNotaCreditoDetalleImpuestoParameter, idRecepcionNotaCreditoDetalleParameter, idRecepcionNotaCreditoParameter);
        }

        /// <summary>
        /// Note-level tax query with the same two-argument pattern: a specific tax row key and the
        /// owning note's key.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasCreditoImpuesto_Consultar_Result> spRecepcionNotasCreditoImpuesto_Consultar(Nullable<long> idRecepcionNotaCreditoImpuesto, Nullable<long> idRecepcionNotaCredito)
        {
            var idRecepcionNotaCreditoImpuestoParameter = idRecepcionNotaCreditoImpuesto.HasValue ?
                new ObjectParameter("IdRecepcionNotaCreditoImpuesto", idRecepcionNotaCreditoImpuesto) :
                new ObjectParameter("IdRecepcionNotaCreditoImpuesto", typeof(long));

            var idRecepcionNotaCreditoParameter = idRecepcionNotaCredito.HasValue ?
                new ObjectParameter("IdRecepcionNotaCredito", idRecepcionNotaCredito) :
                new ObjectParameter("IdRecepcionNotaCredito", typeof(long));

            // Like the other query wrappers, this only reads through the procedure. It neither
            // tracks changes nor calls SaveChanges.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasCreditoImpuesto_Consultar_Result>("spRecepcionNotasCreditoImpuesto_Consultar", idRecepcionNotaCreditoImpuestoParameter, idRecepcionNotaCreditoParameter);
        }

        /// <summary>
        /// Mirrors the credit-note query for debit notes. The first key selects one note and the
        /// second the receipt it belongs to; both are nullable longs.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasDebito_Consultar_Result> spRecepcionNotasDebito_Consultar(Nullable<long> idRecepcionNotaDebito, Nullable<long> idRecepcionComprobante)
        {
            var idRecepcionNotaDebitoParameter = idRecepcionNotaDebito.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebito", idRecepcionNotaDebito) :
                new ObjectParameter("IdRecepcionNotaDebito", typeof(long));

            var idRecepcionComprobanteParameter = idRecepcionComprobante.HasValue ?
                new ObjectParameter("IdRecepcionComprobante", idRecepcionComprobante) :
                new ObjectParameter("IdRecepcionComprobante", typeof(long));

            // The result type is specific to this procedure, so debit and credit note rows are not
            // interchangeable even though their wrappers have the same shape.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasDebito_Consultar_Result>("spRecepcionNotasDebito_Consultar", idRecepcionNotaDebitoParameter, idRecepcionComprobanteParameter);
        }

        /// <summary>
        /// Additional-row query for debit notes, keyed by the row and by its parent debit note.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasDebitoAdicional_Consultar_Result> spRecepcionNotasDebitoAdicional_Consultar(Nullable<long> idRecepcionNotaDebitoAdicional, Nullable<long> idRecepcionNotaDebito)
        {
            var idRecepcionNotaDebitoAdicionalParameter = idRecepcionNotaDebitoAdicional.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebitoAdicional", idRecepcionNotaDebitoAdicional) :
                new ObjectParameter("IdRecepcionNotaDebitoAdicional", typeof(long));

            var idRecepcionNotaDebitoParameter = idRecepcionNotaDebito.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebito", idRecepcionNotaDebito) :
                new ObjectParameter("IdRecepcionNotaDebito", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasDebitoAdicional_Consultar_Result>("spRecepcionNotasDebitoAdicional_Consultar", idRecepcionNotaDebitoAdicionalParameter, idRecepcionNotaDebitoParameter);
        }

        /// <summary>
        /// Tax-row query for debit notes, following the same two-key, typed-null pattern.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasDebitoImpuesto_Consultar_Result> spRecepcionNotasDebitoImpuesto_Consultar(Nullable<long> idRecepcionNotaDebitoImpuesto, Nullable<long> idRecepcionNotaDebito)
        {
            var idRecepcionNotaDebitoImpuestoParameter = idRecepcionNotaDebitoImpuesto.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebitoImpuesto", idRecepcionNotaDebitoImpuesto) :
                new ObjectParameter("IdRecepcionNotaDebitoImpuesto", typeof(long));

            var idRecepcionNotaDebitoParameter = idRecepcionNotaDebito.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebito", idRecepcionNotaDebito) :
                new ObjectParameter("IdRecepcionNotaDebito", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasDebitoImpuesto_Consultar_Result>("spRecepcionNotasDebitoImpuesto_Consultar", idRecepcionNotaDebitoImpuestoParameter, idRecepcionNotaDebitoParameter);
        }

        /// <summary>
        /// Reason-row query for debit notes, with the reason row's key and the parent debit note's
        /// key.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasDebitoMotivo_Consultar_Result> spRecepcionNotasDebitoMotivo_Consultar(Nullable<long> idRecepcionNotaDebitoMotivo, Nullable<long> idRecepcionNotaDebito)
        {
            var idRecepcionNotaDebitoMotivoParameter = idRecepcionNotaDebitoMotivo.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebitoMotivo", idRecepcionNotaDebitoMotivo) :
                new ObjectParameter("IdRecepcionNotaDebitoMotivo", typeof(long));

            var idRecepcionNotaDebitoParameter = idRecepcionNotaDebito.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebito", idRecepcionNotaDebito) :
                new ObjectParameter("IdRecepcionNotaDebito", typeof(long));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasDebitoMotivo_Consultar_Result>("spRecepcionNotasDebitoMotivo_Consultar", idRecepcionNotaDebitoMotivoParameter, idRecepcionNotaDebitoParameter);
        }

        /// <summary>
        /// Payment-row query for debit notes, with the payment row's key and the parent debit
        /// note's key.
        /// </summary>
        public virtual ObjectResult<spRecepcionNotasDebitoPago_Consultar_Result> spRecepcionNotasDebitoPago_Consultar(Nullable<long> idRecepcionNotaDebitoPago, Nullable<long> idRecepcionNotaDebito)
        {
            var idRecepcionNotaDebitoPagoParameter = idRecepcionNotaDebitoPago.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebitoPago", idRecepcionNotaDebitoPago) :
                new ObjectParameter("IdRecepcionNotaDebitoPago", typeof(long));

            var idRecepcionNotaDebitoParameter = idRecepcionNotaDebito.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebito", idRecepcionNotaDebito) :
                new ObjectParameter("IdRecepcionNotaDebito", typeof(long));

            // Returns an ObjectResult that is consumed while reading from the connection, so it
            // should be enumerated or disposed before the context is disposed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionNotasDebitoPago_Consultar_Result>("spRecepcionNotasDebitoPago_Consultar", idRecepcionNotaDebitoPagoParameter, idRecepcionNotaDebitoParameter);
        }

        /// <summary>
        /// Unlike the others, the first argument is an int. Its null branch therefore declares
        /// typeof(int), keeping each parameter's declared type in step with its argument's type.
        /// </summary>
        public virtual ObjectResult<spRetencionesRecibidas_Consultar_Result> spRetencionesRecibidas_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            // Both parameters are always supplied, so a null Version is sent as a typed null
            // rather than being omitted.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRetencionesRecibidas_Consultar_Result>("spRetencionesRecibidas_Consultar", versionParameter, idComprobanteParameter);
        }

        /// <summary>
        /// String arguments are tested against null instead of HasValue because string is a
        /// reference type. An empty string is not null, so it is passed as a value rather than as a
        /// database null. Formato is the only nullable int here.
        /// </summary>
        public virtual ObjectResult<spRecepcionComprobantes_ValidarNuevos_Result> spRecepcionComprobantes_ValidarNuevos(string token, Nullable<int> formato, string comprobantes, string usuario, string iP)
        {
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            var formatoParameter = formato.HasValue ?
                new ObjectParameter("Formato", formato) :
                new ObjectParameter("Formato", typeof(int));

            // Comprobantes is passed as one string parameter. Any structure inside it is
            // interpreted by the procedure, not parsed here.
            var comprobantesParameter = comprobantes != null ?
                new ObjectParameter("Comprobantes", comprobantes) :
                new ObjectParameter("Comprobantes", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // Whatever the procedure writes happens on the database side during this call. The
            // wrapper adds no transaction of its own and does not involve SaveChanges or tracked
            // entities.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionComprobantes_ValidarNuevos_Result>("spRecepcionComprobantes_ValidarNuevos", tokenParameter, formatoParameter, comprobantesParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Seven parameters: one nullable int (Formato) and six strings. Each string null becomes a
        /// typed string null, so the procedure always receives all seven.
        /// </summary>
        public virtual ObjectResult<spRecepcionComprobantes_Registrar_Result> spRecepcionComprobantes_Registrar(string token, Nullable<int> formato, string tipoComprobante, string numeroAutorizacion, string data, string usuario, string iP)
        {
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            var formatoParameter = formato.HasValue ?
                new ObjectParameter("Formato", formato) :
                new ObjectParameter("Formato", typeof(int));

            var tipoComprobanteParameter = tipoComprobante != null ?
                new ObjectParameter("TipoComprobante", tipoComprobante) :
                new ObjectParameter("TipoComprobante", typeof(string));

            var numeroAutorizacionParameter = numeroAutorizacion != null ?
                new ObjectParameter("NumeroAutorizacion", numeroAutorizacion) :
                new ObjectParameter("NumeroAutorizacion", typeof(string));

            // Data is handed over unchanged as a single string, with no length check or encoding
            // applied here.
            var dataParameter = data != null ?
                new ObjectParameter("Data", data) :
                new ObjectParameter("Data", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // Seven named parameters; the names are the contract with the function import.
            // Renaming the C# arguments is harmless, but changing these name strings is not.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionComprobantes_Registrar_Result>("spRecepcionComprobantes_Registrar", tokenParameter, formatoParameter, tipoComprobanteParameter, numeroAutorizacionParameter, dataParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// All four arguments are strings and each is independently nullable, so any subset may
        /// arrive at the procedure as nulls.
        /// </summary>
        public virtual ObjectResult<spRecepcionComprobantes_DetenerProceso_Result> spRecepcionComprobantes_DetenerProceso(string token, string motivo, string usuario, string iP)
        {
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            var motivoParameter = motivo != null ?
                new ObjectParameter("Motivo", motivo) :
                new ObjectParameter("Motivo", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // Returns the procedure's own result rows. Any outcome it reports has to be read from
            // those rows, since the wrapper itself reports nothing.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionComprobantes_DetenerProceso_Result>("spRecepcionComprobantes_DetenerProceso", tokenParameter, motivoParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Smallest of the string-only wrappers: the same Token, Usuario and IP parameters used by
        /// the methods above, built the same way.
        /// </summary>
        public virtual ObjectResult<spRecepcionComprobantes_Accesos_Result> spRecepcionComprobantes_Accesos(string token, string usuario, string iP)
        {
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionComprobantes_Accesos_Result>("spRecepcionComprobantes_Accesos", tokenParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Mixes two nullable ints with a string, and each null branch picks the type that matches
        /// its argument: int for the two identifiers, string for IdentificacionComprador.
        /// </summary>
        public virtual ObjectResult<spDashboardTotal_Consultar_Result> spDashboardTotal_Consultar(Nullable<int> idCompania, Nullable<int> idEmpresa, string identificacionComprador)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            var idEmpresaParameter = idEmpresa.HasValue ?
                new ObjectParameter("IdEmpresa", idEmpresa) :
                new ObjectParameter("IdEmpresa", typeof(int));

            var identificacionCompradorParameter = identificacionComprador != null ?
                new ObjectParameter("IdentificacionComprador", identificacionComprador) :
                new ObjectParameter("IdentificacionComprador", typeof(string));

            // Three parameters, all always present. A caller can leave any filter as null without
            // changing the parameter list the procedure sees.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spDashboardTotal_Consultar_Result>("spDashboardTotal_Consultar", idCompaniaParameter, idEmpresaParameter, identificacionCompradorParameter);
        }

        /// <summary>
        /// Widest wrapper, with eight filters across int, long, string and DateTime arguments.
        /// Every one is optional and is turned into a typed null when absent.
        /// </summary>
        public virtual ObjectResult<spReporteFactura_Excel_Result> spReporteFactura_Excel(Nullable<int> idFactura, string usuario, string identificacion, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<System.DateTime> fechaDesde, Nullable<System.DateTime> fechaHasta)
        {
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var identificacionParameter = identificacion != null ?
                new ObjectParameter("Identificacion", identificacion) :
                new ObjectParameter("Identificacion", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            // Date filters declare typeof(System.DateTime) for their null case. Given values are
            // passed as they are, including any time-of-day part; the wrapper does not truncate
            // them.
            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(System.DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(System.DateTime));

            // The eight parameters are listed in the same order as the method's arguments. Adding
            // a filter means adding both a new ObjectParameter and its entry in this call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteFactura_Excel_Result>("spReporteFactura_Excel", idFacturaParameter, usuarioParameter, identificacionParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }
    }
}
