/*
 * Exposes database functions as methods on the Entity Framework context. Every method follows one
 * pattern. Each argument becomes a named ObjectParameter that holds the value when one is given,
 * or only a CLR type when the argument is null, so the database receives NULL. The parameters then
 * go to ObjectContext.ExecuteFunction under the function's name. The rows come back as an
 * ObjectResult of the matching _Result type, which can be enumerated only once, so callers such as
 * LoggedUser finish it with ToList or FirstOrDefault.
 */
namespace CALLEMEX.DLL {
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public partial class drabevo_FEEntities : DbContext
    {
        /// <summary>
        /// The method is virtual, like all the others here, so a derived context can override it. A
        /// null idTipoDocumento becomes an int-typed parameter with no value.
        /// </summary>
        public virtual ObjectResult<spTipoDocumentoConsultar_Result> spTipoDocumentoConsultar(Nullable<int> idTipoDocumento)
        {
            var idTipoDocumentoParameter = idTipoDocumento.HasValue ?
                new ObjectParameter("IdTipoDocumento", idTipoDocumento) :
                new ObjectParameter("IdTipoDocumento", typeof(int));
    
            // The cast to IObjectContextAdapter is needed because ExecuteFunction belongs to the
            // underlying ObjectContext, not to DbContext.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spTipoDocumentoConsultar_Result>("spTipoDocumentoConsultar", idTipoDocumentoParameter);
        }
    
        /// <summary>
        /// Eight optional filters, and each null one is sent as a typed parameter with no value.
        /// The names given to the ObjectParameters are what tie them to the function's parameters,
        /// so they must match the model.
        /// </summary>
        public virtual ObjectResult<spReporteLiquidacionCompras_Excel_Result> spReporteLiquidacionCompras_Excel(Nullable<int> idLiquidacionCompras, string usuario, string identificacion, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<System.DateTime> fechaDesde, Nullable<System.DateTime> fechaHasta)
        {
            var idLiquidacionComprasParameter = idLiquidacionCompras.HasValue ?
                new ObjectParameter("IdLiquidacionCompras", idLiquidacionCompras) :
                new ObjectParameter("IdLiquidacionCompras", typeof(int));
    
            // Only null becomes NULL; an empty string is still sent as a value.
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var identificacionParameter = identificacion != null ?
                new ObjectParameter("Identificacion", identificacion) :
                new ObjectParameter("Identificacion", typeof(string));
    
            // IdComprobante is a long here, so its null case is typed as long rather than int.
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));
    
            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));
    
            // Both range ends are DateTime, and a null fechaDesde or fechaHasta sends NULL for
            // that end only.
            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(System.DateTime));
    
            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(System.DateTime));
    
            // The eight parameters are passed in the same order as the method's arguments.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteLiquidacionCompras_Excel_Result>("spReporteLiquidacionCompras_Excel", idLiquidacionComprasParameter, usuarioParameter, identificacionParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }
    
        /// <summary>
        /// A single string argument, sent as Token, or as NULL when null.
        /// </summary>
        public virtual ObjectResult<spCompaniasTipoComprobante_TokenConsultar_Result> spCompaniasTipoComprobante_TokenConsultar(string token)
        {
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompaniasTipoComprobante_TokenConsultar_Result>("spCompaniasTipoComprobante_TokenConsultar", tokenParameter);
        }
    
        /// <summary>
        /// datos, usuario and iP go out as Datos, Usuario and IP, and each null one becomes a
        /// string-typed NULL.
        /// </summary>
        public virtual ObjectResult<spNotaCredito_Crear_Result> spNotaCredito_Crear(string datos, string usuario, string iP)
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
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotaCredito_Crear_Result>("spNotaCredito_Crear", datosParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Same three-string shape as spNotaCredito_Crear; only the function name and the result
        /// type differ.
        /// </summary>
        public virtual ObjectResult<spRetencion_Crear_Result> spRetencion_Crear(string datos, string usuario, string iP)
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
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRetencion_Crear_Result>("spRetencion_Crear", datosParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Same three-string shape again, returning spNotaDebito_Crear_Result rows.
        /// </summary>
        public virtual ObjectResult<spNotaDebito_Crear_Result> spNotaDebito_Crear(string datos, string usuario, string iP)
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
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spNotaDebito_Crear_Result>("spNotaDebito_Crear", datosParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// The last of the four Crear wrappers, with the same Datos, Usuario and IP parameters.
        /// </summary>
        public virtual ObjectResult<spLiquidacionCompras_Crear_Result> spLiquidacionCompras_Crear(string datos, string usuario, string iP)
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
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionCompras_Crear_Result>("spLiquidacionCompras_Crear", datosParameter, usuarioParameter, iPParameter);
        }
    
        /// <summary>
        /// Either filter may be null. A null idCompania becomes an int-typed empty parameter, and a
        /// null identificacionComprador becomes a string-typed one.
        /// </summary>
        public virtual ObjectResult<spDashboard_Comprobantes_Result> spDashboard_Comprobantes(Nullable<int> idCompania, string identificacionComprador)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            var identificacionCompradorParameter = identificacionComprador != null ?
                new ObjectParameter("IdentificacionComprador", identificacionComprador) :
                new ObjectParameter("IdentificacionComprador", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spDashboard_Comprobantes_Result>("spDashboard_Comprobantes", idCompaniaParameter, identificacionCompradorParameter);
        }
    
        /// <summary>
        /// Same two-argument shape as spDashboard_Comprobantes, but the string goes out under the
        /// name Identificacion.
        /// </summary>
        public virtual ObjectResult<spDashboard_EstadoComprobantes_Result> spDashboard_EstadoComprobantes(Nullable<int> idCompania, string identificacion)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            var identificacionParameter = identificacion != null ?
                new ObjectParameter("Identificacion", identificacion) :
                new ObjectParameter("Identificacion", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spDashboard_EstadoComprobantes_Result>("spDashboard_EstadoComprobantes", idCompaniaParameter, identificacionParameter);
        }
    
        /// <summary>
        /// Three long ids, any subset of which may be null, and each null one is sent as NULL under
        /// its own name.
        /// </summary>
        public virtual ObjectResult<spFacturasDetalleAdicional_Consultar_Result> spFacturasDetalleAdicional_Consultar(Nullable<long> idFacturaDetalleAdicional, Nullable<long> idFacturaDetalle, Nullable<long> idFactura)
        {
            var idFacturaDetalleAdicionalParameter = idFacturaDetalleAdicional.HasValue ?
                new ObjectParameter("IdFacturaDetalleAdicional", idFacturaDetalleAdicional) :
                new ObjectParameter("IdFacturaDetalleAdicional", typeof(long));
    
            var idFacturaDetalleParameter = idFacturaDetalle.HasValue ?
                new ObjectParameter("IdFacturaDetalle", idFacturaDetalle) :
                new ObjectParameter("IdFacturaDetalle", typeof(long));
    
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasDetalleAdicional_Consultar_Result>("spFacturasDetalleAdicional_Consultar", idFacturaDetalleAdicionalParameter, idFacturaDetalleParameter, idFacturaParameter);
        }
    
        /// <summary>
        /// One optional int id, sent as IdTorbeVex.
        /// </summary>
        public virtual ObjectResult<spTorbeVex_Distribuir_Result> spTorbeVex_Distribuir(Nullable<int> idTorbeVex)
        {
            var idTorbeVexParameter = idTorbeVex.HasValue ?
                new ObjectParameter("IdTorbeVex", idTorbeVex) :
                new ObjectParameter("IdTorbeVex", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spTorbeVex_Distribuir_Result>("spTorbeVex_Distribuir", idTorbeVexParameter);
        }
    
        /// <summary>
        /// Takes the id as a long, sent as NULL when absent.
        /// </summary>
        public virtual ObjectResult<spComprobantes_Status_Result> spComprobantes_Status(Nullable<long> idComprobante)
        {
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantes_Status_Result>("spComprobantes_Status", idComprobanteParameter);
        }
    
        /// <summary>
        /// Keyed by a string rather than an id, and a null claveAcceso is sent as NULL.
        /// </summary>
        public virtual ObjectResult<spComprobantes_StatusClaveAcceso_Result> spComprobantes_StatusClaveAcceso(string claveAcceso)
        {
            var claveAccesoParameter = claveAcceso != null ?
                new ObjectParameter("ClaveAcceso", claveAcceso) :
                new ObjectParameter("ClaveAcceso", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantes_StatusClaveAcceso_Result>("spComprobantes_StatusClaveAcceso", claveAccesoParameter);
        }
    
        /// <summary>
        /// IdComprobante is an int here, so its null case is typed int, unlike the long used by
        /// spComprobantes_Status.
        /// </summary>
        public virtual ObjectResult<spComprobantesCorreosPendientes_Consultar_Result> spComprobantesCorreosPendientes_Consultar(Nullable<int> idComprobante)
        {
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantesCorreosPendientes_Consultar_Result>("spComprobantesCorreosPendientes_Consultar", idComprobanteParameter);
        }
    }
}
