/*
 * Gives the program typed access to one relational database through Entity Framework 6. The model
 * is database-first: the mapping comes from model metadata named in the configured connection
 * string, and Code First model building is refused. Each table appears as a DbSet property, and
 * several stored procedures are wrapped as methods. Every wrapper turns its nullable arguments
 * into named ObjectParameter objects, either carrying a value or typed with no value so the
 * procedure receives NULL. It then runs the procedure through the underlying ObjectContext. The
 * class is partial, so further members of the same context may sit beside these.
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
        /// Resolves the "drabevo_FEEntities" entry from the application configuration file; if that
        /// entry is missing, the failure shows up when the context is first used, not at compile
        /// time.
        /// </summary>
        public drabevo_FEEntities()
            : base("name=drabevo_FEEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it has to build the model from the classes
        /// themselves, which happens when the connection string named in the constructor is a plain
        /// provider string rather than one that carries model metadata. With the metadata string,
        /// the model comes from that metadata and this method is never reached.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here makes a misconfigured connection string fail at the first use of the
            // context. Without it, Entity Framework would infer a model from the entity classes,
            // and that model could differ silently from the database's real mapping.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// DbContext fills each of these public-setter DbSet properties when the context is
        /// constructed, so callers never assign them. Queries against a set run only when
        /// enumerated or materialized. The properties are virtual so a test double or derived
        /// context can replace them. Every set named here must exist as an entity set in the model
        /// metadata, or model validation fails on first use.
        /// </summary>
        public virtual DbSet<tblCanton> tblCanton { get; set; }
        public virtual DbSet<tblComprobante> tblComprobante { get; set; }
        public virtual DbSet<tblEmpresa> tblEmpresa { get; set; }
        public virtual DbSet<tblEstado> tblEstado { get; set; }
        public virtual DbSet<tblEstadoComprobante> tblEstadoComprobante { get; set; }
        public virtual DbSet<tblFactura> tblFactura { get; set; }
        public virtual DbSet<tblFacturaAdicional> tblFacturaAdicional { get; set; }
        public virtual DbSet<tblFacturaDetalle> tblFacturaDetalle { get; set; }
        public virtual DbSet<tblFacturaDetalleAdicional> tblFacturaDetalleAdicional { get; set; }
        public virtual DbSet<tblFacturaDetalleImpuesto> tblFacturaDetalleImpuesto { get; set; }
        public virtual DbSet<tblFacturaImpuesto> tblFacturaImpuesto { get; set; }
        public virtual DbSet<tblFacturaPago> tblFacturaPago { get; set; }
        public virtual DbSet<tblFormaPago> tblFormaPago { get; set; }
        public virtual DbSet<tblGuiaRemision> tblGuiaRemision { get; set; }
        public virtual DbSet<tblGuiaRemisionDestinatario> tblGuiaRemisionDestinatario { get; set; }
        public virtual DbSet<tblGuiaRemisionDetalleAdicional> tblGuiaRemisionDetalleAdicional { get; set; }
        public virtual DbSet<tblLog> tblLog { get; set; }
        public virtual DbSet<tblNotaCredito> tblNotaCredito { get; set; }
        public virtual DbSet<tblNotaCreditoAdicional> tblNotaCreditoAdicional { get; set; }
        public virtual DbSet<tblNotaCreditoDetalle> tblNotaCreditoDetalle { get; set; }
        public virtual DbSet<tblNotaCreditoDetalleAdicional> tblNotaCreditoDetalleAdicional { get; set; }
        public virtual DbSet<tblNotaCreditoDetalleImpuesto> tblNotaCreditoDetalleImpuesto { get; set; }
        public virtual DbSet<tblNotaCreditoImpuesto> tblNotaCreditoImpuesto { get; set; }
        public virtual DbSet<tblNotaDebito> tblNotaDebito { get; set; }
        public virtual DbSet<tblNotaDebitoAdicional> tblNotaDebitoAdicional { get; set; }
        public virtual DbSet<tblNotaDebitoImpuesto> tblNotaDebitoImpuesto { get; set; }
        public virtual DbSet<tblNotaDebitoMotivo> tblNotaDebitoMotivo { get; set; }
        public virtual DbSet<tblNotaDebitoPago> tblNotaDebitoPago { get; set; }
        public virtual DbSet<tblPais> tblPais { get; set; }
        public virtual DbSet<tblParametro> tblParametro { get; set; }
        public virtual DbSet<tblPerfil> tblPerfil { get; set; }
        public virtual DbSet<tblPerfilRol> tblPerfilRol { get; set; }
        public virtual DbSet<tblProvincia> tblProvincia { get; set; }
        public virtual DbSet<tblRetencion> tblRetencion { get; set; }
        public virtual DbSet<tblRetencionAdicional> tblRetencionAdicional { get; set; }
        public virtual DbSet<tblRol> tblRol { get; set; }
        public virtual DbSet<tblTipoComprobante> tblTipoComprobante { get; set; }
        public virtual DbSet<tblTipoDocumento> tblTipoDocumento { get; set; }
        public virtual DbSet<tblTipoParametro> tblTipoParametro { get; set; }
        public virtual DbSet<tblUsuario> tblUsuario { get; set; }
        public virtual DbSet<tblUsuarioSesion> tblUsuarioSesion { get; set; }
        public virtual DbSet<tblRecepcionFacturaAdicional> tblRecepcionFacturaAdicional { get; set; }
        public virtual DbSet<tblRecepcionFacturaDetalleAdicional> tblRecepcionFacturaDetalleAdicional { get; set; }
        public virtual DbSet<tblRecepcionFacturaDetalleImpuesto> tblRecepcionFacturaDetalleImpuesto { get; set; }
        public virtual DbSet<tblRecepcionFacturaImpuesto> tblRecepcionFacturaImpuesto { get; set; }
        public virtual DbSet<tblRecepcionGuiaRemisionDestinatario> tblRecepcionGuiaRemisionDestinatario { get; set; }
        public virtual DbSet<tblRecepcionGuiaRemisionDetalleAdicional> tblRecepcionGuiaRemisionDetalleAdicional { get; set; }
        public virtual DbSet<tblRecepcionNotaCreditoAdicional> tblRecepcionNotaCreditoAdicional { get; set; }
        public virtual DbSet<tblRecepcionNotaCreditoDetalleAdicional> tblRecepcionNotaCreditoDetalleAdicional { get; set; }
        public virtual DbSet<tblRecepcionNotaCreditoImpuesto> tblRecepcionNotaCreditoImpuesto { get; set; }
        public virtual DbSet<tblRecepcionNotaDebitoAdicional> tblRecepcionNotaDebitoAdicional { get; set; }
        public virtual DbSet<tblRecepcionNotaDebitoImpuesto> tblRecepcionNotaDebitoImpuesto { get; set; }
        public virtual DbSet<tblRecepcionNotaDebitoMotivo> tblRecepcionNotaDebitoMotivo { get; set; }
        public virtual DbSet<tblRecepcionNotaDebitoPago> tblRecepcionNotaDebitoPago { get; set; }
        public virtual DbSet<tblLogSRIDetenerProceso> tblLogSRIDetenerProceso { get; set; }
        public virtual DbSet<tblRecepcionRetencionAdicional> tblRecepcionRetencionAdicional { get; set; }
        public virtual DbSet<tblRecepcionFactura> tblRecepcionFactura { get; set; }
        public virtual DbSet<tblRecepcionFacturaDetalle> tblRecepcionFacturaDetalle { get; set; }
        public virtual DbSet<tblRecepcionFacturaPago> tblRecepcionFacturaPago { get; set; }
        public virtual DbSet<tblRecepcionGuiaRemision> tblRecepcionGuiaRemision { get; set; }
        public virtual DbSet<tblRecepcionGuiaRemisionAdicional> tblRecepcionGuiaRemisionAdicional { get; set; }
        public virtual DbSet<tblRecepcionGuiaRemisionDetalle> tblRecepcionGuiaRemisionDetalle { get; set; }
        public virtual DbSet<tblRecepcionNotaCredito> tblRecepcionNotaCredito { get; set; }
        public virtual DbSet<tblRecepcionNotaCreditoDetalle> tblRecepcionNotaCreditoDetalle { get; set; }
        public virtual DbSet<tblRecepcionNotaCreditoDetalleImpuesto> tblRecepcionNotaCreditoDetalleImpuesto { get; set; }
        public virtual DbSet<tblRecepcionNotaDebito> tblRecepcionNotaDebito { get; set; }
        public virtual DbSet<tblRecepcionRetencion> tblRecepcionRetencion { get; set; }
        public virtual DbSet<tblRecepcionRetencionImpuesto> tblRecepcionRetencionImpuesto { get; set; }
        public virtual DbSet<tblRetencionImpuesto> tblRetencionImpuesto { get; set; }
        public virtual DbSet<tblCliente> tblCliente { get; set; }
        public virtual DbSet<tblCodigoRetencion> tblCodigoRetencion { get; set; }
        public virtual DbSet<tblEstablecimiento> tblEstablecimiento { get; set; }
        public virtual DbSet<tblIva> tblIva { get; set; }
        public virtual DbSet<tblProducto> tblProducto { get; set; }
        public virtual DbSet<tblRecepcionComprobante> tblRecepcionComprobante { get; set; }
        public virtual DbSet<tblSecuencia> tblSecuencia { get; set; }
        public virtual DbSet<tblTipoComprobanteRetencion> tblTipoComprobanteRetencion { get; set; }
        public virtual DbSet<tblTipoFactura> tblTipoFactura { get; set; }
        public virtual DbSet<tblTipoProducto> tblTipoProducto { get; set; }
        public virtual DbSet<tblTipoRetencion> tblTipoRetencion { get; set; }
        public virtual DbSet<tblPuntoEmision> tblPuntoEmision { get; set; }
        public virtual DbSet<tblCondicionTipoComprobante> tblCondicionTipoComprobante { get; set; }
        public virtual DbSet<tblCompaniaCredenciales> tblCompaniaCredenciales { get; set; }
        public virtual DbSet<tblCompaniaTipoComprobante> tblCompaniaTipoComprobante { get; set; }
        public virtual DbSet<tblCompania> tblCompania { get; set; }
        public virtual DbSet<tblBanners> tblBanners { get; set; }
        public virtual DbSet<tblNotificaciones> tblNotificaciones { get; set; }
        public virtual DbSet<tblTorbeVex> tblTorbeVex { get; set; }
        public virtual DbSet<tblLiquidacionComprasAdicional> tblLiquidacionComprasAdicional { get; set; }
        public virtual DbSet<tblLiquidacionComprasDetalle> tblLiquidacionComprasDetalle { get; set; }
        public virtual DbSet<tblLiquidacionComprasDetalleAdicional> tblLiquidacionComprasDetalleAdicional { get; set; }
        public virtual DbSet<tblLiquidacionComprasDetalleImpuesto> tblLiquidacionComprasDetalleImpuesto { get; set; }
        public virtual DbSet<tblLiquidacionComprasImpuesto> tblLiquidacionComprasImpuesto { get; set; }
        public virtual DbSet<tblGuiaRemisionDetalle> tblGuiaRemisionDetalle { get; set; }
        public virtual DbSet<tblImpuesto> tblImpuesto { get; set; }
        public virtual DbSet<tblRecepcionRetencionAX> tblRecepcionRetencionAX { get; set; }
        public virtual DbSet<tblTransporte> tblTransporte { get; set; }
        public virtual DbSet<tblDashboardEstadoComprobante> tblDashboardEstadoComprobante { get; set; }
        public virtual DbSet<tblFirma> tblFirma { get; set; }
        public virtual DbSet<tblLiquidacionCompras> tblLiquidacionCompras { get; set; }
        public virtual DbSet<tblLiquidacionComprasPago> tblLiquidacionComprasPago { get; set; }
        public virtual DbSet<tblCompaniaRecepcionParametros> tblCompaniaRecepcionParametros { get; set; }
        public virtual DbSet<tblGuiaRemisionAdicional> tblGuiaRemisionAdicional { get; set; }
        public virtual DbSet<tblRecepcionCompaniaTipoComprobante> tblRecepcionCompaniaTipoComprobante { get; set; }

        /// <summary>
        /// Runs the function import of the same name and returns its rows as
        /// spAnexoTransaccional_Consultar_Result objects. The command executes during this call.
        /// The returned ObjectResult streams rows from the open reader and can be enumerated only
        /// once; a second enumeration throws, so callers that need the rows twice must copy them
        /// first, for example with ToList.
        /// </summary>
        public virtual ObjectResult<spAnexoTransaccional_Consultar_Result> spAnexoTransaccional_Consultar(Nullable<int> idCompania, Nullable<int> anio, Nullable<int> mes)
        {
            // Parameters are matched by name, not position, so "IdCompania" must equal the
            // parameter name in the function import. With idCompania = 5, the parameter carries 5.
            // With null, the parameter is built with only the int type, and the procedure sees
            // NULL instead of a missing argument. A missing argument would make the call fail
            // unless the procedure declares a default.
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            // Same rule as the company id: a null year becomes a typed NULL int parameter named
            // "Anio", and any other value is passed unchanged.
            var anioParameter = anio.HasValue ?
                new ObjectParameter("Anio", anio) :
                new ObjectParameter("Anio", typeof(int));
    
            // A null month is sent as a typed NULL. No range check on month happens here, so a
            // value such as 13 reaches the procedure as is.
            var mesParameter = mes.HasValue ?
                new ObjectParameter("Mes", mes) :
                new ObjectParameter("Mes", typeof(int));
    
            // DbContext does not expose ExecuteFunction, so the context is cast to
            // IObjectContextAdapter to reach the ObjectContext underneath. The first argument is
            // the function import name in the model's container; if the name is wrong, the call
            // throws at run time and the compiler cannot catch it.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spAnexoTransaccional_Consultar_Result>("spAnexoTransaccional_Consultar", idCompaniaParameter, anioParameter, mesParameter);
        }
    
        /// <summary>
        /// Takes the same three inputs as spAnexoTransaccional_Consultar and builds them the same
        /// way. It differs only in the function import it calls and the result type its rows are
        /// mapped to. The returned ObjectResult has the same single-enumeration limit.
        /// </summary>
        public virtual ObjectResult<spAnexoTransaccionalXML_Consultar_Result> spAnexoTransaccionalXML_Consultar(Nullable<int> idCompania, Nullable<int> anio, Nullable<int> mes)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            var anioParameter = anio.HasValue ?
                new ObjectParameter("Anio", anio) :
                new ObjectParameter("Anio", typeof(int));
    
            var mesParameter = mes.HasValue ?
                new ObjectParameter("Mes", mes) :
                new ObjectParameter("Mes", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spAnexoTransaccionalXML_Consultar_Result>("spAnexoTransaccionalXML_Consultar", idCompaniaParameter, anioParameter, mesParameter);
        }
    
        /// <summary>
        /// Calls spCantones_Consultar with three optional filters. Any argument left null reaches
        /// the procedure as a typed NULL. Whether NULL means "no filter" is decided by the
        /// procedure, not here.
        /// </summary>
        public virtual ObjectResult<spCantones_Consultar_Result> spCantones_Consultar(Nullable<int> idCanton, Nullable<int> idProvincia, Nullable<bool> activo)
        {
            var idCantonParameter = idCanton.HasValue ?
                new ObjectParameter("IdCanton", idCanton) :
                new ObjectParameter("IdCanton", typeof(int));
    
            var idProvinciaParameter = idProvincia.HasValue ?
                new ObjectParameter("IdProvincia", idProvincia) :
                new ObjectParameter("IdProvincia", typeof(int));
    
            // The nullable bool is typed as bool when absent, so the NULL is sent with a boolean
            // parameter type. Without that type the parameter could not be mapped to the
            // function's parameter.
            var activoParameter = activo.HasValue ?
                new ObjectParameter("Activo", activo) :
                new ObjectParameter("Activo", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCantones_Consultar_Result>("spCantones_Consultar", idCantonParameter, idProvinciaParameter, activoParameter);
        }
    
        /// <summary>
        /// Calls spCompanias_Consultar with an optional company id and an optional active flag. The
        /// rows come back as spCompanias_Consultar_Result objects and can be read once.
        /// </summary>
        public virtual ObjectResult<spCompanias_Consultar_Result> spCompanias_Consultar(Nullable<int> idCompania, Nullable<bool> activo)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            var activoParameter = activo.HasValue ?
                new ObjectParameter("Activo", activo) :
                new ObjectParameter("Activo", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompanias_Consultar_Result>("spCompanias_Consultar", idCompaniaParameter, activoParameter);
        }
    
        /// <summary>
        /// Passes three strings to spCompanias_Crear and returns its rows as
        /// spCompanias_Crear_Result objects. "Datos" is sent as a single string; this method does
        /// not build or parse it, so its layout is agreed between the caller and the procedure. The
        /// result rows are available only after the ObjectResult is enumerated.
        /// </summary>
        public virtual ObjectResult<spCompanias_Crear_Result> spCompanias_Crear(string datos, string usuario, string iP)
        {
            // Reference-type arguments are checked with != null instead of HasValue. Only a null
            // string becomes a typed NULL parameter; every other string, whatever its length, is
            // sent as a value.
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompanias_Crear_Result>("spCompanias_Crear", datosParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Has the same shape as spCompanias_Crear: the same three string parameters, null mapped
        /// to a typed NULL string. It calls the modifying procedure and maps its rows to
        /// spCompanias_Modificar_Result.
        /// </summary>
        public virtual ObjectResult<spCompanias_Modificar_Result> spCompanias_Modificar(string datos, string usuario, string iP)
        {
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompanias_Modificar_Result>("spCompanias_Modificar", datosParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Returns int instead of rows because the non-generic ExecuteFunction overload runs the
        /// procedure as a non-query. The value is the affected-row count the provider reports. If
        /// the procedure suppresses row counts, that value is -1 even when rows changed, so callers
        /// should not treat it as a success flag without knowing the procedure.
        /// </summary>
        public virtual int spCompanias_ModificarEstado(Nullable<int> idCompania, string usuario, string iP)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));
    
            // Executes immediately and returns as soon as the command completes. Anything the
            // procedure might select is discarded, because this overload reads no result set.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spCompanias_ModificarEstado", idCompaniaParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Sends five inputs to spComprobantes_Actualizar and returns the affected-row count, as
        /// spCompanias_ModificarEstado does. The meaning of "Opcion" is interpreted only by the
        /// procedure; this method passes it through unchanged or as NULL.
        /// </summary>
        public virtual int spComprobantes_Actualizar(Nullable<int> idComprobante, string datos, Nullable<System.DateTime> fechaAutorizacion, string numeroAutorizacion, Nullable<int> opcion)
        {
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));
    
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));
    
            // An absent authorization date is sent as a NULL typed System.DateTime. A supplied
            // date keeps its full DateTime value; any narrowing to the column's date type happens
            // on the database side.
            var fechaAutorizacionParameter = fechaAutorizacion.HasValue ?
                new ObjectParameter("FechaAutorizacion", fechaAutorizacion) :
                new ObjectParameter("FechaAutorizacion", typeof(System.DateTime));
    
            // A null authorization number becomes a typed NULL string. Only null is treated this
            // way, so a string with no characters is still sent as a value.
            var numeroAutorizacionParameter = numeroAutorizacion != null ?
                new ObjectParameter("NumeroAutorizacion", numeroAutorizacion) :
                new ObjectParameter("NumeroAutorizacion", typeof(string));
    
            var opcionParameter = opcion.HasValue ?
                new ObjectParameter("Opcion", opcion) :
                new ObjectParameter("Opcion", typeof(int));
    
            // All five parameters go in one call, in the order the function import lists them.
            // Because matching is by name, the order here does not change which value reaches
            // which procedure argument.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spComprobantes_Actualizar", idComprobanteParameter, datosParameter, fechaAutorizacionParameter, numeroAutorizacionParameter, opcionParameter);
        }
    
        /// <summary>
        /// Calls spComprobantes_Distribuir with a version, a document id, a document type id and a
        /// user name. It returns the rows as spComprobantes_Distribuir_Result objects. Each
        /// nullable int follows the same typed-NULL rule as the other wrappers.
        /// </summary>
        public virtual ObjectResult<spComprobantes_Distribuir_Result> spComprobantes_Distribuir(Nullable<int> version, Nullable<int> idComprobante, Nullable<int> idTipoComprobante, string usuario)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));
    
            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            // The procedure runs during this call. The returned rows must be read before the
            // context is disposed, because the ObjectResult still depends on the context's open
            // connection and reader.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantes_Distribuir_Result>("spComprobantes_Distribuir", versionParameter, idComprobanteParameter, idTipoComprobanteParameter, usuarioParameter);
        }
    }
}
