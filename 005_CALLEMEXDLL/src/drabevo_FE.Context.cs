/*
 * Extends the Entity Framework context with thin wrappers that each run one stored procedure
 * through the underlying ObjectContext. Every wrapper turns its arguments into ObjectParameter
 * instances and sends a typed null whenever a nullable or string argument is null. It then calls
 * ExecuteFunction with the procedure name and those parameters. Most wrappers return an
 * ObjectResult of a per-procedure result type, which EF fills by matching result columns to that
 * type's properties. The two wrappers that return int use the non-generic overload instead. The
 * wrappers keep no state of their own beyond the DbContext, so they can be called in any order.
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
        /// Runs spTipoComprobante_Consultar with one optional int id. The method is virtual, so a
        /// derived context can override it. The procedure name string must match a function import
        /// in the model, or ExecuteFunction throws at run time.
        /// </summary>
        public virtual ObjectResult<spTipoComprobante_Consultar_Result> spTipoComprobante_Consultar(Nullable<int> idTipoComprobante)
        {
            // When the id is null, the parameter is built with only its CLR type, so its Value
            // stays null and the database receives NULL. What the procedure does with a NULL is
            // decided by its own SQL. The same null-to-typed-parameter pattern repeats in every
            // wrapper below.
            var IdTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            // The cast through IObjectContextAdapter exposes the ObjectContext behind this
            // DbContext. ExecuteFunction sends the command, and the rows are read as the returned
            // ObjectResult is enumerated. An ObjectResult can be enumerated only once, so callers
            // that need the rows twice must copy them, for example with ToList.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spTipoComprobante_Consultar_Result>("spTipoComprobante_Consultar", IdTipoComprobanteParameter);
        }
    
        /// <summary>
        /// Same shape as the previous wrapper: one optional int, sent as NULL when absent, with
        /// rows returned as spTipoParametro_Consultar_Result.
        /// </summary>
        public virtual ObjectResult<spTipoParametro_Consultar_Result> spTipoParametro_Consultar(Nullable<int> idTipoParametro)
        {
            var idTipoParametroParameter = idTipoParametro.HasValue ?
                new ObjectParameter("IdTipoParametro", idTipoParametro) :
                new ObjectParameter("IdTipoParametro", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spTipoParametro_Consultar_Result>("spTipoParametro_Consultar", idTipoParametroParameter);
        }
    
        /// <summary>
        /// Takes three optional ints, and each becomes NULL independently when absent. For example,
        /// calling with (null, 2, null) sends IdUsuario=NULL, IdPerfil=2 and IdCompania=NULL.
        /// </summary>
        public virtual ObjectResult<spUsuarios_Consultar_Result> spUsuarios_Consultar(Nullable<int> idUsuario, Nullable<int> idPerfil, Nullable<int> idCompania)
        {
            var idUsuarioParameter = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));
    
            var idPerfilParameter = idPerfil.HasValue ?
                new ObjectParameter("IdPerfil", idPerfil) :
                new ObjectParameter("IdPerfil", typeof(int));
    
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            // The three parameters are passed in the same order they were built. Keep this list
            // aligned with the function import if a parameter is added or removed.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spUsuarios_Consultar_Result>("spUsuarios_Consultar", idUsuarioParameter, idPerfilParameter, idCompaniaParameter);
        }
    
        /// <summary>
        /// Two optional ints, user and profile, are sent to spUsuarios_ConsultarRoles and returned
        /// as typed rows. It follows the same null handling as spUsuarios_Consultar, but it has no
        /// company argument.
        /// </summary>
        public virtual ObjectResult<spUsuarios_ConsultarRoles_Result> spUsuarios_ConsultarRoles(Nullable<int> idUsuario, Nullable<int> idPerfil)
        {
            var idUsuarioParameter = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));
    
            var idPerfilParameter = idPerfil.HasValue ?
                new ObjectParameter("IdPerfil", idPerfil) :
                new ObjectParameter("IdPerfil", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spUsuarios_ConsultarRoles_Result>("spUsuarios_ConsultarRoles", idUsuarioParameter, idPerfilParameter);
        }
    
        /// <summary>
        /// All three arguments are strings, and a null string becomes a string-typed NULL
        /// parameter. An empty string is not null, so it is sent as an empty value rather than
        /// NULL. The Datos payload is passed through unchanged; no parsing or validation happens
        /// here.
        /// </summary>
        public virtual ObjectResult<spUsuarios_Crear_Result> spUsuarios_Crear(string datos, string usuario, string iP)
        {
            // The check is against null only, so whitespace or empty input reaches the procedure
            // as given.
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spUsuarios_Crear_Result>("spUsuarios_Crear", datosParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Returns int instead of an ObjectResult, because the procedure is mapped without a result
        /// type.
        /// </summary>
        public virtual int spUsuarios_InactivaSesion(Nullable<int> idUsuario, string token)
        {
            var idUsuarioParameter = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));
    
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));
    
            // The non-generic ExecuteFunction runs the procedure immediately and returns the
            // affected-row count reported by the provider. That value depends on how the procedure
            // reports counts, so it is not a reliable success flag by itself.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spUsuarios_InactivaSesion", idUsuarioParameter, tokenParameter);
        }
    
        /// <summary>
        /// Mixes string and int arguments. Datos, Usuario and IP are strings, while b_sesion is an
        /// optional int sent as an int-typed NULL when absent.
        /// </summary>
        public virtual ObjectResult<spUsuarios_Modificar_Result> spUsuarios_Modificar(string datos, Nullable<int> b_sesion, string usuario, string iP)
        {
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));
    
            // The ObjectParameter name b_sesion keeps the lower-case form used here. Renaming it
            // without changing the model mapping would break the match with the function import.
            var b_sesionParameter = b_sesion.HasValue ?
                new ObjectParameter("b_sesion", b_sesion) :
                new ObjectParameter("b_sesion", typeof(int));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spUsuarios_Modificar_Result>("spUsuarios_Modificar", datosParameter, b_sesionParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Like spUsuarios_InactivaSesion, this wrapper returns int from the non-generic overload,
        /// so no rows come back to the caller.
        /// </summary>
        public virtual int spUsuarios_ModificarEstado(Nullable<int> idUsuario, string usuario, string iP)
        {
            var idUsuarioParameter = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));
    
            // The call executes at once, unlike the generic wrappers, whose rows are read only
            // when enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spUsuarios_ModificarEstado", idUsuarioParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Sends the user id and token to spUsuarios_VerificaSesion and returns its rows. A null
        /// token is sent as a string-typed NULL, not as an empty string.
        /// </summary>
        public virtual ObjectResult<spUsuarios_VerificaSesion_Result> spUsuarios_VerificaSesion(Nullable<int> idUsuario, string token)
        {
            var idUsuarioParameter = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));
    
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spUsuarios_VerificaSesion_Result>("spUsuarios_VerificaSesion", idUsuarioParameter, tokenParameter);
        }
    
        /// <summary>
        /// The widest wrapper here, with eight arguments. Strings, long, DateTime and int values
        /// are each converted with the null check that suits their type. Any combination may be
        /// null. For example, passing only fechaDesde and fechaHasta sends two dates and six NULLs.
        /// </summary>
        public virtual ObjectResult<spRecepcionComprobantes_Consultar_Result> spRecepcionComprobantes_Consultar(string usuario, Nullable<long> idRecepcionComprobante, Nullable<System.DateTime> fechaDesde, Nullable<System.DateTime> fechaHasta, Nullable<int> idTipoComprobante, string rucCompania, Nullable<int> idEstadoComprobante, string comprobante)
        {
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var idRecepcionComprobanteParameter = idRecepcionComprobante.HasValue ?
                new ObjectParameter("IdRecepcionComprobante", idRecepcionComprobante) :
                new ObjectParameter("IdRecepcionComprobante", typeof(long));
    
            // The date parameters carry System.DateTime values as given, including any time part.
            // Any truncation to whole days, if needed, must happen before this call or inside the
            // procedure.
            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(System.DateTime));
    
            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(System.DateTime));
    
            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));
    
            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));
    
            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));
    
            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));
    
            // The eight parameters are listed in declaration order. They must stay in step with
            // the function import's parameter list when that list changes.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionComprobantes_Consultar_Result>("spRecepcionComprobantes_Consultar", usuarioParameter, idRecepcionComprobanteParameter, fechaDesdeParameter, fechaHastaParameter, idTipoComprobanteParameter, rucCompaniaParameter, idEstadoComprobanteParameter, comprobanteParameter);
        }
    
        /// <summary>
        /// Takes an optional int version and an optional long document id. The id parameter is
        /// typed long, so a NULL is sent with a long type rather than an int type.
        /// </summary>
        public virtual ObjectResult<spGuiasRemisionRecibidas_Consultar_Result> spGuiasRemisionRecibidas_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemisionRecibidas_Consultar_Result>("spGuiasRemisionRecibidas_Consultar", versionParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// Same two arguments and null handling as spGuiasRemisionRecibidas_Consultar, but it calls
        /// the XML-named procedure and materializes its own result type.
        /// </summary>
        public virtual ObjectResult<spGuiasRemisionXML_Consultar_Result> spGuiasRemisionXML_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemisionXML_Consultar_Result>("spGuiasRemisionXML_Consultar", versionParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// Both ids are optional longs, so passing neither sends two NULLs. What rows come back is
        /// then up to the procedure.
        /// </summary>
        public virtual ObjectResult<spNotasDebitoPago_Consultar_Result> spNotasDebitoPago_Consultar(Nullable<long> idNotaDebitoPago, Nullable<long> idNotaDebito)
        {
            var idNotaDebitoPagoParameter = idNotaDebitoPago.HasValue ?
                new ObjectParameter("IdNotaDebitoPago", idNotaDebitoPago) :
                new ObjectParameter("IdNotaDebitoPago", typeof(long));
    
            var idNotaDebitoParameter = idNotaDebito.HasValue ?
                new ObjectParameter("IdNotaDebito", idNotaDebito) :
                new ObjectParameter("IdNotaDebito", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasDebitoPago_Consultar_Result>("spNotasDebitoPago_Consultar", idNotaDebitoPagoParameter, idNotaDebitoParameter);
        }
    
        /// <summary>
        /// Same version and id pattern as the remission-guide wrappers above, applied to
        /// spNotasDebitoRecibidas_Consultar.
        /// </summary>
        public virtual ObjectResult<spNotasDebitoRecibidas_Consultar_Result> spNotasDebitoRecibidas_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasDebitoRecibidas_Consultar_Result>("spNotasDebitoRecibidas_Consultar", versionParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// The XML counterpart of spNotasDebitoRecibidas_Consultar, with identical parameter names
        /// and types.
        /// </summary>
        public virtual ObjectResult<spNotasDebitoXML_Consultar_Result> spNotasDebitoXML_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotasDebitoXML_Consultar_Result>("spNotasDebitoXML_Consultar", versionParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// Takes a record id and a parent receipt id, both optional longs, each sent as a
        /// long-typed NULL when absent.
        /// </summary>
        public virtual ObjectResult<spRecepcionFacturas_Consultar_Result> spRecepcionFacturas_Consultar(Nullable<long> idRecepcionFactura, Nullable<long> idRecepcionComprobante)
        {
            var idRecepcionFacturaParameter = idRecepcionFactura.HasValue ?
                new ObjectParameter("IdRecepcionFactura", idRecepcionFactura) :
                new ObjectParameter("IdRecepcionFactura", typeof(long));
    
            var idRecepcionComprobanteParameter = idRecepcionComprobante.HasValue ?
                new ObjectParameter("IdRecepcionComprobante", idRecepcionComprobante) :
                new ObjectParameter("IdRecepcionComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionFacturas_Consultar_Result>("spRecepcionFacturas_Consultar", idRecepcionFacturaParameter, idRecepcionComprobanteParameter);
        }
    
        /// <summary>
        /// Follows the child-id-then-parent-id pattern. The first argument is the additional-record
        /// id and the second is the invoice id.
        /// </summary>
        public virtual ObjectResult<spRecepcionFacturasAdicional_Consultar_Result> spRecepcionFacturasAdicional_Consultar(Nullable<long> idRecepcionFacturaAdicional, Nullable<long> idRecepcionFactura)
        {
            var idRecepcionFacturaAdicionalParameter = idRecepcionFacturaAdicional.HasValue ?
                new ObjectParameter("IdRecepcionFacturaAdicional", idRecepcionFacturaAdicional) :
                new ObjectParameter("IdRecepcionFacturaAdicional", typeof(long));
    
            var idRecepcionFacturaParameter = idRecepcionFactura.HasValue ?
                new ObjectParameter("IdRecepcionFactura", idRecepcionFactura) :
                new ObjectParameter("IdRecepcionFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionFacturasAdicional_Consultar_Result>("spRecepcionFacturasAdicional_Consultar", idRecepcionFacturaAdicionalParameter, idRecepcionFacturaParameter);
        }
    
        /// <summary>
        /// Same two-level pattern, with the detail id first and the parent invoice id second, both
        /// optional longs.
        /// </summary>
        public virtual ObjectResult<spRecepcionFacturasDetalle_Consultar_Result> spRecepcionFacturasDetalle_Consultar(Nullable<long> idRecepcionFacturaDetalle, Nullable<long> idRecepcionFactura)
        {
            var idRecepcionFacturaDetalleParameter = idRecepcionFacturaDetalle.HasValue ?
                new ObjectParameter("IdRecepcionFacturaDetalle", idRecepcionFacturaDetalle) :
                new ObjectParameter("IdRecepcionFacturaDetalle", typeof(long));
    
            var idRecepcionFacturaParameter = idRecepcionFactura.HasValue ?
                new ObjectParameter("IdRecepcionFactura", idRecepcionFactura) :
                new ObjectParameter("IdRecepcionFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionFacturasDetalle_Consultar_Result>("spRecepcionFacturasDetalle_Consultar", idRecepcionFacturaDetalleParameter, idRecepcionFacturaParameter);
        }
    
        /// <summary>
        /// Takes three optional longs, ordered from most specific to least specific: tax line,
        /// detail, then invoice. Each one becomes NULL independently.
        /// </summary>
        public virtual ObjectResult<spRecepcionFacturasDetalleImpuesto_Consultar_Result> spRecepcionFacturasDetalleImpuesto_Consultar(Nullable<long> idRecepcionFacturaDetalleImpuesto, Nullable<long> idRecepcionFacturaDetalle, Nullable<long> idRecepcionFactura)
        {
            var idRecepcionFacturaDetalleImpuestoParameter = idRecepcionFacturaDetalleImpuesto.HasValue ?
                new ObjectParameter("IdRecepcionFacturaDetalleImpuesto", idRecepcionFacturaDetalleImpuesto) :
                new ObjectParameter("IdRecepcionFacturaDetalleImpuesto", typeof(long));
    
            var idRecepcionFacturaDetalleParameter = idRecepcionFacturaDetalle.HasValue ?
                new ObjectParameter("IdRecepcionFacturaDetalle", idRecepcionFacturaDetalle) :
                new ObjectParameter("IdRecepcionFacturaDetalle", typeof(long));
    
            var idRecepcionFacturaParameter = idRecepcionFactura.HasValue ?
                new ObjectParameter("IdRecepcionFactura", idRecepcionFactura) :
                new ObjectParameter("IdRecepcionFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionFacturasDetalleImpuesto_Consultar_Result>("spRecepcionFacturasDetalleImpuesto_Consultar", idRecepcionFacturaDetalleImpuestoParameter, idRecepcionFacturaDetalleParameter, idRecepcionFacturaParameter);
        }
    
        /// <summary>
        /// Same child-then-parent pattern for invoice-level taxes. Both ids are optional longs.
        /// </summary>
        public virtual ObjectResult<spRecepcionFacturasImpuesto_Consultar_Result> spRecepcionFacturasImpuesto_Consultar(Nullable<long> idRecepcionFacturaImpuesto, Nullable<long> idRecepcionFactura)
        {
            var idRecepcionFacturaImpuestoParameter = idRecepcionFacturaImpuesto.HasValue ?
                new ObjectParameter("IdRecepcionFacturaImpuesto", idRecepcionFacturaImpuesto) :
                new ObjectParameter("IdRecepcionFacturaImpuesto", typeof(long));
    
            var idRecepcionFacturaParameter = idRecepcionFactura.HasValue ?
                new ObjectParameter("IdRecepcionFactura", idRecepcionFactura) :
                new ObjectParameter("IdRecepcionFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionFacturasImpuesto_Consultar_Result>("spRecepcionFacturasImpuesto_Consultar", idRecepcionFacturaImpuestoParameter, idRecepcionFacturaParameter);
        }
    
        /// <summary>
        /// Same child-then-parent pattern for invoice payments. Both ids are optional longs.
        /// </summary>
        public virtual ObjectResult<spRecepcionFacturasPago_Consultar_Result> spRecepcionFacturasPago_Consultar(Nullable<long> idRecepcionFacturaPago, Nullable<long> idRecepcionFactura)
        {
            var idRecepcionFacturaPagoParameter = idRecepcionFacturaPago.HasValue ?
                new ObjectParameter("IdRecepcionFacturaPago", idRecepcionFacturaPago) :
                new ObjectParameter("IdRecepcionFacturaPago", typeof(long));
    
            var idRecepcionFacturaParameter = idRecepcionFactura.HasValue ?
                new ObjectParameter("IdRecepcionFactura", idRecepcionFactura) :
                new ObjectParameter("IdRecepcionFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionFacturasPago_Consultar_Result>("spRecepcionFacturasPago_Consultar", idRecepcionFacturaPagoParameter, idRecepcionFacturaParameter);
        }
    
        /// <summary>
        /// Takes a remission-guide id and a receipt id, both optional longs, and returns
        /// spRecepcionGuiasRemision_Consultar_Result rows.
        /// </summary>
        public virtual ObjectResult<spRecepcionGuiasRemision_Consultar_Result> spRecepcionGuiasRemision_Consultar(Nullable<long> idRecepcionGuiaRemision, Nullable<long> idRecepcionComprobante)
        {
            var idRecepcionGuiaRemisionParameter = idRecepcionGuiaRemision.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemision", idRecepcionGuiaRemision) :
                new ObjectParameter("IdRecepcionGuiaRemision", typeof(long));
    
            var idRecepcionComprobanteParameter = idRecepcionComprobante.HasValue ?
                new ObjectParameter("IdRecepcionComprobante", idRecepcionComprobante) :
                new ObjectParameter("IdRecepcionComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionGuiasRemision_Consultar_Result>("spRecepcionGuiasRemision_Consultar", idRecepcionGuiaRemisionParameter, idRecepcionComprobanteParameter);
        }
    
        /// <summary>
        /// Same child-then-parent pattern, with the additional-record id first and the parent guide
        /// id second.
        /// </summary>
        public virtual ObjectResult<spRecepcionGuiasRemisionAdicional_Consultar_Result> spRecepcionGuiasRemisionAdicional_Consultar(Nullable<long> idRecepcionGuiaRemisionAdicional, Nullable<long> idRecepcionGuiaRemision)
        {
            var idRecepcionGuiaRemisionAdicionalParameter = idRecepcionGuiaRemisionAdicional.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemisionAdicional", idRecepcionGuiaRemisionAdicional) :
                new ObjectParameter("IdRecepcionGuiaRemisionAdicional", typeof(long));
    
            var idRecepcionGuiaRemisionParameter = idRecepcionGuiaRemision.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemision", idRecepcionGuiaRemision) :
                new ObjectParameter("IdRecepcionGuiaRemision", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionGuiasRemisionAdicional_Consultar_Result>("spRecepcionGuiasRemisionAdicional_Consultar", idRecepcionGuiaRemisionAdicionalParameter, idRecepcionGuiaRemisionParameter);
        }
    
        /// <summary>
        /// Takes three optional longs: detail, recipient and guide. The recipient id sits between
        /// the detail and the guide, so argument order matters when calling positionally.
        /// </summary>
        public virtual ObjectResult<spRecepcionGuiasRemisionDetalle_Consultar_Result> spRecepcionGuiasRemisionDetalle_Consultar(Nullable<long> idRecepcionGuiaRemisionDetalle, Nullable<long> idRecepcionGuiaRemisionDestinatario, Nullable<long> idRecepcionGuiaRemision)
        {
            var idRecepcionGuiaRemisionDetalleParameter = idRecepcionGuiaRemisionDetalle.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemisionDetalle", idRecepcionGuiaRemisionDetalle) :
                new ObjectParameter("IdRecepcionGuiaRemisionDetalle", typeof(long));
    
            var idRecepcionGuiaRemisionDestinatarioParameter = idRecepcionGuiaRemisionDestinatario.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemisionDestinatario", idRecepcionGuiaRemisionDestinatario) :
                new ObjectParameter("IdRecepcionGuiaRemisionDestinatario", typeof(long));
    
            var idRecepcionGuiaRemisionParameter = idRecepcionGuiaRemision.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemision", idRecepcionGuiaRemision) :
                new ObjectParameter("IdRecepcionGuiaRemision", typeof(long));
    
            // Passes the three parameters in the order detail, recipient, guide, which is the
            // order in which they were built above.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionGuiasRemisionDetalle_Consultar_Result>("spRecepcionGuiasRemisionDetalle_Consultar", idRecepcionGuiaRemisionDetalleParameter, idRecepcionGuiaRemisionDestinatarioParameter, idRecepcionGuiaRemisionParameter);
        }
    }
}
