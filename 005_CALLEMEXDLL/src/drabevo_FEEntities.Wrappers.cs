/*
 * Gives the drabevo_FEEntities context typed methods that each run one named function import
 * through the underlying ObjectContext. Every method follows the same path: each argument becomes
 * an ObjectParameter under the procedure's parameter name, and a null argument becomes a parameter
 * built from its type alone, so the database receives a typed null instead of a missing parameter.
 * ExecuteFunction then runs the import. Methods typed ObjectResult<T> map each returned row to T,
 * and that result can be read only once. Methods typed int return the affected-row count that
 * ExecuteFunction reports.
 */
namespace CALLEMEX.DLL
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    /// <summary>
    /// The wrappers that Administracion, Configuracion, Comprobantes, Operaciones, Recepcion and
    /// Reportes call, in the same style as the other parts of the context.
    /// </summary>
    public partial class drabevo_FEEntities : DbContext
    {
        /// <summary>
        /// Calls spReporteRecepcionFactura_Excel with eight filters and returns its rows as
        /// spReporteRecepcionFactura_Excel_Result. Every argument is optional at this layer, and a
        /// missing one still reaches the procedure as a typed null, so all eight parameters are
        /// always sent.
        /// </summary>
        public virtual ObjectResult<spReporteRecepcionFactura_Excel_Result> spReporteRecepcionFactura_Excel(Nullable<int> idRecepcionFactura, string usuario, string rucCompania, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            // HasValue decides the form: with a value, the parameter takes its type from the boxed
            // int. Without one, typeof(int) is given so that the null still has the type the
            // import declares.
            var idRecepcionFacturaParameter = idRecepcionFactura.HasValue ?
                new ObjectParameter("IdRecepcionFactura", idRecepcionFactura) :
                new ObjectParameter("IdRecepcionFactura", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));

            // Only null becomes a database null. An empty comprobante string is sent as an empty
            // string, which the procedure receives as a value and not as a null.
            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            // The procedure runs here, at the call. The returned ObjectResult streams its rows and
            // throws if enumerated a second time, so copy it with ToList before reading it twice.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteRecepcionFactura_Excel_Result>("spReporteRecepcionFactura_Excel", idRecepcionFacturaParameter, usuarioParameter, rucCompaniaParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Same shape as spReporteRecepcionFactura_Excel, except that the first parameter is
        /// IdRecepcionNotaCredito and rows are read as spReporteRecepcionNotaCredito_Excel_Result.
        /// The other seven parameters keep the same names, types and order.
        /// </summary>
        public virtual ObjectResult<spReporteRecepcionNotaCredito_Excel_Result> spReporteRecepcionNotaCredito_Excel(Nullable<int> idRecepcionNotaCredito, string usuario, string rucCompania, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            var idRecepcionNotaCreditoParameter = idRecepcionNotaCredito.HasValue ?
                new ObjectParameter("IdRecepcionNotaCredito", idRecepcionNotaCredito) :
                new ObjectParameter("IdRecepcionNotaCredito", typeof(int));

            // A null usuario is sent as a typed string null. This wrapper does not narrow rows by
            // user itself; any such filtering belongs to the procedure.
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            // Dates are sent as given, time part included. No day-boundary or range adjustment
            // happens here, so a fechaDesde later than fechaHasta reaches the procedure unchanged.
            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteRecepcionNotaCredito_Excel_Result>("spReporteRecepcionNotaCredito_Excel", idRecepcionNotaCreditoParameter, usuarioParameter, rucCompaniaParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Runs spReporteRecepcionNotaDebito_Excel. Here idComprobante is a long, while
        /// idRecepcionNotaDebito and idEstadoComprobante are ints. When an argument is null, its
        /// parameter is still created with its own declared type.
        /// </summary>
        public virtual ObjectResult<spReporteRecepcionNotaDebito_Excel_Result> spReporteRecepcionNotaDebito_Excel(Nullable<int> idRecepcionNotaDebito, string usuario, string rucCompania, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            var idRecepcionNotaDebitoParameter = idRecepcionNotaDebito.HasValue ?
                new ObjectParameter("IdRecepcionNotaDebito", idRecepcionNotaDebito) :
                new ObjectParameter("IdRecepcionNotaDebito", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            // typeof(long) keeps the null parameter's type the same as the long argument carries
            // when it has a value, so the import sees one type in both cases.
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            // The eight ObjectParameters are handed over in signature order. Renaming or
            // reordering a parameter in the procedure needs the same change in the name strings
            // here.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteRecepcionNotaDebito_Excel_Result>("spReporteRecepcionNotaDebito_Excel", idRecepcionNotaDebitoParameter, usuarioParameter, rucCompaniaParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Calls spReporteRecepcionGuiaRemision_Excel with the recepcion-report filters, passing
        /// IdRecepcionGuiaRemision first. Rows come back as
        /// spReporteRecepcionGuiaRemision_Excel_Result.
        /// </summary>
        public virtual ObjectResult<spReporteRecepcionGuiaRemision_Excel_Result> spReporteRecepcionGuiaRemision_Excel(Nullable<int> idRecepcionGuiaRemision, string usuario, string rucCompania, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            var idRecepcionGuiaRemisionParameter = idRecepcionGuiaRemision.HasValue ?
                new ObjectParameter("IdRecepcionGuiaRemision", idRecepcionGuiaRemision) :
                new ObjectParameter("IdRecepcionGuiaRemision", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            // rucCompania is passed through verbatim, with no trimming, padding or format check,
            // so a value with surrounding spaces is sent with them.
            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            // Reading this ObjectResult a second time throws, so materialize it once if the same
            // rows feed both a count and an export.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteRecepcionGuiaRemision_Excel_Result>("spReporteRecepcionGuiaRemision_Excel", idRecepcionGuiaRemisionParameter, usuarioParameter, rucCompaniaParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Calls spReporteRecepcionRetencion_Excel. Apart from the leading IdRecepcionRetencion,
        /// its parameters match the other four recepcion reports, so a change to their shared
        /// filters has to be made in all five wrappers.
        /// </summary>
        public virtual ObjectResult<spReporteRecepcionRetencion_Excel_Result> spReporteRecepcionRetencion_Excel(Nullable<int> idRecepcionRetencion, string usuario, string rucCompania, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            var idRecepcionRetencionParameter = idRecepcionRetencion.HasValue ?
                new ObjectParameter("IdRecepcionRetencion", idRecepcionRetencion) :
                new ObjectParameter("IdRecepcionRetencion", typeof(int));

            // usuario becomes the Usuario parameter. A null user is sent as a typed null string,
            // not as an empty one.
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            // Like the other recepcion reports, this sends all eight parameters whether or not
            // each has a value, so the procedure never sees a missing parameter, only nulls.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteRecepcionRetencion_Excel_Result>("spReporteRecepcionRetencion_Excel", idRecepcionRetencionParameter, usuarioParameter, rucCompaniaParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Runs spReporteNotaCredito_Excel. Unlike the recepcion reports, its third filter is
        /// Identificacion instead of RucCompania. Position and string type stay the same, so
        /// arguments line up with the earlier reports slot for slot.
        /// </summary>
        public virtual ObjectResult<spReporteNotaCredito_Excel_Result> spReporteNotaCredito_Excel(Nullable<int> idNotaCredito, string usuario, string identificacion, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            var idNotaCreditoParameter = idNotaCredito.HasValue ?
                new ObjectParameter("IdNotaCredito", idNotaCredito) :
                new ObjectParameter("IdNotaCredito", typeof(int));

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

            // A DateTime is sent as its clock value whatever its Kind; nothing here converts
            // between local time and UTC.
            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            // Parameters go to ExecuteFunction in signature order: IdNotaCredito, Usuario,
            // Identificacion, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde,
            // FechaHasta.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteNotaCredito_Excel_Result>("spReporteNotaCredito_Excel", idNotaCreditoParameter, usuarioParameter, identificacionParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Calls spReporteNotaDebito_Excel with the Identificacion-based filter set and returns
        /// spReporteNotaDebito_Excel_Result rows. Each null argument is sent as a null of its
        /// declared type.
        /// </summary>
        public virtual ObjectResult<spReporteNotaDebito_Excel_Result> spReporteNotaDebito_Excel(Nullable<int> idNotaDebito, string usuario, string identificacion, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            var idNotaDebitoParameter = idNotaDebito.HasValue ?
                new ObjectParameter("IdNotaDebito", idNotaDebito) :
                new ObjectParameter("IdNotaDebito", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            // identificacion goes out unchanged. An empty string is a value at the database, not a
            // null.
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

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            // The procedure has already run when this returns; only reading the rows is deferred
            // to the caller's enumeration.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteNotaDebito_Excel_Result>("spReporteNotaDebito_Excel", idNotaDebitoParameter, usuarioParameter, identificacionParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Calls spReporteGuiaRemision_Excel with IdGuiaRemision first and the same seven filters
        /// as spReporteNotaDebito_Excel, returning spReporteGuiaRemision_Excel_Result rows.
        /// </summary>
        public virtual ObjectResult<spReporteGuiaRemision_Excel_Result> spReporteGuiaRemision_Excel(Nullable<int> idGuiaRemision, string usuario, string identificacion, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            var idGuiaRemisionParameter = idGuiaRemision.HasValue ?
                new ObjectParameter("IdGuiaRemision", idGuiaRemision) :
                new ObjectParameter("IdGuiaRemision", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var identificacionParameter = identificacion != null ?
                new ObjectParameter("Identificacion", identificacion) :
                new ObjectParameter("Identificacion", typeof(string));

            // IdComprobante is typed long, so a null is sent with typeof(long). That keeps the
            // parameter's type fixed whether or not a value is given.
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteGuiaRemision_Excel_Result>("spReporteGuiaRemision_Excel", idGuiaRemisionParameter, usuarioParameter, identificacionParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Calls spReporteRetencion_Excel. The argument list mirrors the other Identificacion-based
        /// reports with IdRetencion in front, and rows come back as
        /// spReporteRetencion_Excel_Result.
        /// </summary>
        public virtual ObjectResult<spReporteRetencion_Excel_Result> spReporteRetencion_Excel(Nullable<int> idRetencion, string usuario, string identificacion, Nullable<long> idComprobante, Nullable<int> idEstadoComprobante, string comprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta)
        {
            // A null idRetencion is sent as a typed int null, so the call still goes through
            // without a specific IdRetencion.
            var idRetencionParameter = idRetencion.HasValue ?
                new ObjectParameter("IdRetencion", idRetencion) :
                new ObjectParameter("IdRetencion", typeof(int));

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

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            // fechaHasta is sent exactly as passed; a midnight value is not stretched to the end
            // of that day here.
            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteRetencion_Excel_Result>("spReporteRetencion_Excel", idRetencionParameter, usuarioParameter, identificacionParameter, idComprobanteParameter, idEstadoComprobanteParameter, comprobanteParameter, fechaDesdeParameter, fechaHastaParameter);
        }

        /// <summary>
        /// Calls spRecepcionAprobarComprobantes_Consultar. The order differs from the report
        /// wrappers: Usuario first, then IdComprobante, both dates, IdTipoComprobante, RucCompania,
        /// EstadoComprobante and Comprobante.
        /// </summary>
        public virtual ObjectResult<spRecepcionAprobarComprobantes_Consultar_Result> spRecepcionAprobarComprobantes_Consultar(string usuario, Nullable<int> idComprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta, Nullable<int> idTipoComprobante, string rucCompania, Nullable<int> estadoComprobante, string comprobante)
        {
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            // idComprobante is an int in this import. A long id taken from the report or _Mejorado
            // wrappers has to be narrowed explicitly before it can be passed here.
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            // EstadoComprobante, not IdEstadoComprobante, is the parameter name used here, and the
            // string has to match the import's spelling exactly.
            var estadoComprobanteParameter = estadoComprobante.HasValue ?
                new ObjectParameter("EstadoComprobante", estadoComprobante) :
                new ObjectParameter("EstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionAprobarComprobantes_Consultar_Result>("spRecepcionAprobarComprobantes_Consultar", usuarioParameter, idComprobanteParameter, fechaDesdeParameter, fechaHastaParameter, idTipoComprobanteParameter, rucCompaniaParameter, estadoComprobanteParameter, comprobanteParameter);
        }

        /// <summary>
        /// Calls spRecepcionRechazarComprobantes_Consultar with the same eight parameters, names,
        /// types and order as spRecepcionAprobarComprobantes_Consultar. Only the import name and
        /// the row type differ.
        /// </summary>
        public virtual ObjectResult<spRecepcionRechazarComprobantes_Consultar_Result> spRecepcionRechazarComprobantes_Consultar(string usuario, Nullable<int> idComprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta, Nullable<int> idTipoComprobante, string rucCompania, Nullable<int> estadoComprobante, string comprobante)
        {
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            var estadoComprobanteParameter = estadoComprobante.HasValue ?
                new ObjectParameter("EstadoComprobante", estadoComprobante) :
                new ObjectParameter("EstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            // Rows are typed spRecepcionRechazarComprobantes_Consultar_Result, and the procedure
            // runs when this line executes, before any row is read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionRechazarComprobantes_Consultar_Result>("spRecepcionRechazarComprobantes_Consultar", usuarioParameter, idComprobanteParameter, fechaDesdeParameter, fechaHastaParameter, idTipoComprobanteParameter, rucCompaniaParameter, estadoComprobanteParameter, comprobanteParameter);
        }

        /// <summary>
        /// Looks up rows through spRecepcionComprobantes_TokenConsultar by a single token string. A
        /// null token is sent as a typed null and an empty one as an empty string; the token's form
        /// is not checked here.
        /// </summary>
        public virtual ObjectResult<spRecepcionComprobantes_TokenConsultar_Result> spRecepcionComprobantes_TokenConsultar(string tokenComprobante)
        {
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));

            // Returns however many spRecepcionComprobantes_TokenConsultar_Result rows the
            // procedure selects; this wrapper does not limit them to one.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionComprobantes_TokenConsultar_Result>("spRecepcionComprobantes_TokenConsultar", tokenComprobanteParameter);
        }

        /// <summary>
        /// Calls spXmlRecepcion_Consultar with only TokenComprobante. Its
        /// spXmlRecepcion_Consultar_Result rows can be enumerated once, so keep them in a list if
        /// they must be read again.
        /// </summary>
        public virtual ObjectResult<spXmlRecepcion_Consultar_Result> spXmlRecepcion_Consultar(string tokenComprobante)
        {
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spXmlRecepcion_Consultar_Result>("spXmlRecepcion_Consultar", tokenComprobanteParameter);
        }

        /// <summary>
        /// Calls spRecepcionRetenciones_Consultar with two optional int keys,
        /// IdRecepcionRetenciones and IdRecepcionComprobante. Either or both may be null, and each
        /// null is sent as a typed null.
        /// </summary>
        public virtual ObjectResult<spRecepcionRetenciones_Consultar_Result> spRecepcionRetenciones_Consultar(Nullable<int> idRecepcionRetenciones, Nullable<int> idRecepcionComprobante)
        {
            var idRecepcionRetencionesParameter = idRecepcionRetenciones.HasValue ?
                new ObjectParameter("IdRecepcionRetenciones", idRecepcionRetenciones) :
                new ObjectParameter("IdRecepcionRetenciones", typeof(int));

            var idRecepcionComprobanteParameter = idRecepcionComprobante.HasValue ?
                new ObjectParameter("IdRecepcionComprobante", idRecepcionComprobante) :
                new ObjectParameter("IdRecepcionComprobante", typeof(int));

            // Both parameters are always passed, in this order, whatever their values.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionRetenciones_Consultar_Result>("spRecepcionRetenciones_Consultar", idRecepcionRetencionesParameter, idRecepcionComprobanteParameter);
        }

        /// <summary>
        /// Calls spRecepcionRetencionesImpuesto_Consultar. It uses the singular
        /// IdRecepcionRetencion, while the neighbouring imports use the plural
        /// IdRecepcionRetenciones, and each name must stay exactly as the import spells it.
        /// </summary>
        public virtual ObjectResult<spRecepcionRetencionesImpuesto_Consultar_Result> spRecepcionRetencionesImpuesto_Consultar(Nullable<int> idRecepcionRetencionImpuesto, Nullable<int> idRecepcionRetencion)
        {
            var idRecepcionRetencionImpuestoParameter = idRecepcionRetencionImpuesto.HasValue ?
                new ObjectParameter("IdRecepcionRetencionImpuesto", idRecepcionRetencionImpuesto) :
                new ObjectParameter("IdRecepcionRetencionImpuesto", typeof(int));

            var idRecepcionRetencionParameter = idRecepcionRetencion.HasValue ?
                new ObjectParameter("IdRecepcionRetencion", idRecepcionRetencion) :
                new ObjectParameter("IdRecepcionRetencion", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionRetencionesImpuesto_Consultar_Result>("spRecepcionRetencionesImpuesto_Consultar", idRecepcionRetencionImpuestoParameter, idRecepcionRetencionParameter);
        }

        /// <summary>
        /// Calls spRecepcionRetencionesAdicional_Consultar with IdRecepcionRetencionesAdicional and
        /// IdRecepcionRetenciones, both optional ints that are sent as typed nulls when missing.
        /// </summary>
        public virtual ObjectResult<spRecepcionRetencionesAdicional_Consultar_Result> spRecepcionRetencionesAdicional_Consultar(Nullable<int> idRecepcionRetencionesAdicional, Nullable<int> idRecepcionRetenciones)
        {
            var idRecepcionRetencionesAdicionalParameter = idRecepcionRetencionesAdicional.HasValue ?
                new ObjectParameter("IdRecepcionRetencionesAdicional", idRecepcionRetencionesAdicional) :
                new ObjectParameter("IdRecepcionRetencionesAdicional", typeof(int));

            var idRecepcionRetencionesParameter = idRecepcionRetenciones.HasValue ?
                new ObjectParameter("IdRecepcionRetenciones", idRecepcionRetenciones) :
                new ObjectParameter("IdRecepcionRetenciones", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionRetencionesAdicional_Consultar_Result>("spRecepcionRetencionesAdicional_Consultar", idRecepcionRetencionesAdicionalParameter, idRecepcionRetencionesParameter);
        }

        /// <summary>
        /// Runs spRecepcionComprobante_Aprobar for the comprobante named by a token, passing the
        /// acting usuario and iP along. The call has no result type, so the int is the count
        /// ExecuteFunction reports, not a status from the procedure.
        /// </summary>
        public virtual int spRecepcionComprobante_Aprobar(string tokenComprobante, string usuario, string iP)
        {
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            // iP is sent as a plain string, with no address parsing or format check at this layer.
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // ExecuteFunction without a type argument returns the number of rows affected, and any
            // rows the procedure selects are not read.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionComprobante_Aprobar", tokenComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spRecepcionComprobante_Aprobar_Mejorado, which takes a long IdComprobante where
        /// spRecepcionComprobante_Aprobar takes a token. usuario and iP follow in the same places,
        /// and the int returned is the affected-row count.
        /// </summary>
        public virtual int spRecepcionComprobante_Aprobar_Mejorado(Nullable<long> idComprobante, string usuario, string iP)
        {
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionComprobante_Aprobar_Mejorado", idComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spRecepcionComprobante_Rechazar_Mejorado by long IdComprobante with usuario and iP.
        /// A null idComprobante is still sent, as a typed long null, so the procedure decides what
        /// a missing id does.
        /// </summary>
        public virtual int spRecepcionComprobante_Rechazar_Mejorado(Nullable<long> idComprobante, string usuario, string iP)
        {
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // Only the affected-row count comes back; the caller learns nothing else about the
            // outcome from this call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionComprobante_Rechazar_Mejorado", idComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spRecepcionComprobante_Restaurar_Mejorado with the same three parameters as the
        /// other _Mejorado imports, and returns the row count from ExecuteFunction.
        /// </summary>
        public virtual int spRecepcionComprobante_Restaurar_Mejorado(Nullable<long> idComprobante, string usuario, string iP)
        {
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionComprobante_Restaurar_Mejorado", idComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spRecepcionComprobante_Rechazar for a comprobante identified by token, with usuario
        /// and iP. The token, user and IP are each sent verbatim, or as typed nulls when null.
        /// </summary>
        public virtual int spRecepcionComprobante_Rechazar(string tokenComprobante, string usuario, string iP)
        {
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionComprobante_Rechazar", tokenComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spRecepcionComprobante_Restaurar with TokenComprobante, Usuario and IP; it is the
        /// token-based counterpart of spRecepcionComprobante_Restaurar_Mejorado. The int is the row
        /// count that ExecuteFunction reports.
        /// </summary>
        public virtual int spRecepcionComprobante_Restaurar(string tokenComprobante, string usuario, string iP)
        {
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionComprobante_Restaurar", tokenComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spProducto_Consultar with optional IdProducto and IdCompania. Nulls are sent as
        /// typed int nulls, and rows come back as spProducto_Consultar_Result.
        /// </summary>
        public virtual ObjectResult<spProducto_Consultar_Result> spProducto_Consultar(Nullable<int> idProducto, Nullable<int> idCompania)
        {
            var idProductoParameter = idProducto.HasValue ?
                new ObjectParameter("IdProducto", idProducto) :
                new ObjectParameter("IdProducto", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            // Both keys are always sent, so passing only one of them still gives the procedure two
            // parameters, the other as null.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spProducto_Consultar_Result>("spProducto_Consultar", idProductoParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Calls spTipoProducto_Consultar with one optional int, IdTipoProducto, and returns its
        /// rows typed as spTipoProducto_Consultar_Result.
        /// </summary>
        public virtual ObjectResult<spTipoProducto_Consultar_Result> spTipoProducto_Consultar(Nullable<int> idTipoProducto)
        {
            var idTipoProductoParameter = idTipoProducto.HasValue ?
                new ObjectParameter("IdTipoProducto", idTipoProducto) :
                new ObjectParameter("IdTipoProducto", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spTipoProducto_Consultar_Result>("spTipoProducto_Consultar", idTipoProductoParameter);
        }

        /// <summary>
        /// Calls spIVA_Consultar with the single optional parameter IdIva, sent as a typed int null
        /// when idIva has no value.
        /// </summary>
        public virtual ObjectResult<spIVA_Consultar_Result> spIVA_Consultar(Nullable<int> idIva)
        {
            var idIvaParameter = idIva.HasValue ?
                new ObjectParameter("IdIva", idIva) :
                new ObjectParameter("IdIva", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spIVA_Consultar_Result>("spIVA_Consultar", idIvaParameter);
        }

        /// <summary>
        /// Calls spProducto_Crear with the whole record as one datos string, plus usuario and iP.
        /// The wrapper neither parses nor validates datos, so any format rule lives in the
        /// procedure. The rows it selects come back as spProducto_Crear_Result.
        /// </summary>
        public virtual ObjectResult<spProducto_Crear_Result> spProducto_Crear(string datos, string usuario, string iP)
        {
            // datos reaches the procedure exactly as the caller built it. An empty string is sent
            // as a value, and only null becomes a database null.
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spProducto_Crear_Result>("spProducto_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spProducto_Modificar with the same datos, usuario and iP trio as spProducto_Crear.
        /// Only the import and the row type change, so both calls take the same argument shape.
        /// </summary>
        public virtual ObjectResult<spProducto_Modificar_Result> spProducto_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spProducto_Modificar_Result>("spProducto_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spProducto_ModificarEstado for one IdProducto with the acting usuario and iP. It
        /// returns ExecuteFunction's affected-row count rather than any rows.
        /// </summary>
        public virtual int spProducto_ModificarEstado(Nullable<int> idProducto, string usuario, string iP)
        {
            var idProductoParameter = idProducto.HasValue ?
                new ObjectParameter("IdProducto", idProducto) :
                new ObjectParameter("IdProducto", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spProducto_ModificarEstado", idProductoParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCliente_Consultar with optional IdCliente and IdCompania ints. Each null is sent
        /// to the procedure as a typed null instead of being dropped from the call.
        /// </summary>
        public virtual ObjectResult<spCliente_Consultar_Result> spCliente_Consultar(Nullable<int> idCliente, Nullable<int> idCompania)
        {
            var idClienteParameter = idCliente.HasValue ?
                new ObjectParameter("IdCliente", idCliente) :
                new ObjectParameter("IdCliente", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCliente_Consultar_Result>("spCliente_Consultar", idClienteParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Calls spCliente_Crear, passing datos as one opaque string together with usuario and iP,
        /// and returns the procedure's rows as spCliente_Crear_Result.
        /// </summary>
        public virtual ObjectResult<spCliente_Crear_Result> spCliente_Crear(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCliente_Crear_Result>("spCliente_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCliente_Modificar with the same three string parameters as spCliente_Crear. A
        /// null datos is sent as a typed null string; it is not rejected here.
        /// </summary>
        public virtual ObjectResult<spCliente_Modificar_Result> spCliente_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCliente_Modificar_Result>("spCliente_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spCliente_ModificarEstado for the given IdCliente, passing usuario and iP, and
        /// returns only the affected-row count from ExecuteFunction.
        /// </summary>
        public virtual int spCliente_ModificarEstado(Nullable<int> idCliente, string usuario, string iP)
        {
            var idClienteParameter = idCliente.HasValue ?
                new ObjectParameter("IdCliente", idCliente) :
                new ObjectParameter("IdCliente", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spCliente_ModificarEstado", idClienteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spFactura_Crear with datos, usuario and iP. The content travels only inside datos,
        /// so this wrapper adds no checks of its own and returns whatever rows the procedure
        /// selects, typed as spFactura_Crear_Result.
        /// </summary>
        public virtual ObjectResult<spFactura_Crear_Result> spFactura_Crear(string datos, string usuario, string iP)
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

            // The rows are available only for one pass over the ObjectResult; read any id the
            // procedure returns before enumerating again.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFactura_Crear_Result>("spFactura_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spGuiaRemision_Crear in the same datos, usuario and iP form as spFactura_Crear,
        /// returning spGuiaRemision_Crear_Result rows.
        /// </summary>
        public virtual ObjectResult<spGuiaRemision_Crear_Result> spGuiaRemision_Crear(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiaRemision_Crear_Result>("spGuiaRemision_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spComprobantes_Consultar with eight filters plus Offset and Fetch. The filter part
        /// matches spComprobantes_Consultar_Contar parameter for parameter, so the same filter
        /// values can be sent to both.
        /// </summary>
        public virtual ObjectResult<spComprobantes_Consultar_Result> spComprobantes_Consultar(string usuario, Nullable<int> idComprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta, Nullable<int> idTipoComprobante, string identificacion, Nullable<int> estadoComprobante, string comprobante, Nullable<int> offset, Nullable<int> fetch)
        {
            // usuario leads the parameter list here, unlike the report wrappers, where an id comes
            // first.
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            var identificacionParameter = identificacion != null ?
                new ObjectParameter("Identificacion", identificacion) :
                new ObjectParameter("Identificacion", typeof(string));

            var estadoComprobanteParameter = estadoComprobante.HasValue ?
                new ObjectParameter("EstadoComprobante", estadoComprobante) :
                new ObjectParameter("EstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            // offset and fetch are forwarded unchecked, so null, zero or negative values reach the
            // procedure exactly as given.
            var offsetParameter = offset.HasValue ?
                new ObjectParameter("Offset", offset) :
                new ObjectParameter("Offset", typeof(int));

            var fetchParameter = fetch.HasValue ?
                new ObjectParameter("Fetch", fetch) :
                new ObjectParameter("Fetch", typeof(int));

            // All ten parameters are passed in signature order, with Offset and Fetch last.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantes_Consultar_Result>("spComprobantes_Consultar", usuarioParameter, idComprobanteParameter, fechaDesdeParameter, fechaHastaParameter, idTipoComprobanteParameter, identificacionParameter, estadoComprobanteParameter, comprobanteParameter, offsetParameter, fetchParameter);
        }

        /// <summary>
        /// Calls spComprobantesCliente_Consultar with seven filters. Compared with
        /// spComprobantes_Consultar, it takes RucCompania in place of Identificacion and has no
        /// EstadoComprobante, Offset or Fetch.
        /// </summary>
        public virtual ObjectResult<spComprobantesCliente_Consultar_Result> spComprobantesCliente_Consultar(string usuario, Nullable<int> idComprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta, Nullable<int> idTipoComprobante, string rucCompania, string comprobante)
        {
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            // rucCompania is sent as given; a null becomes a typed string null, and an empty
            // string stays an empty value.
            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantesCliente_Consultar_Result>("spComprobantesCliente_Consultar", usuarioParameter, idComprobanteParameter, fechaDesdeParameter, fechaHastaParameter, idTipoComprobanteParameter, rucCompaniaParameter, comprobanteParameter);
        }

        /// <summary>
        /// Calls spComprobantes_Consultar_Contar with the first eight parameters of
        /// spComprobantes_Consultar, and maps each returned row to a Nullable&lt;int&gt;. A caller
        /// reading one value has to allow for both an empty result and a null element.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> spComprobantes_Consultar_Contar(string usuario, Nullable<int> idComprobante, Nullable<DateTime> fechaDesde, Nullable<DateTime> fechaHasta, Nullable<int> idTipoComprobante, string identificacion, Nullable<int> estadoComprobante, string comprobante)
        {
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));

            var fechaDesdeParameter = fechaDesde.HasValue ?
                new ObjectParameter("FechaDesde", fechaDesde) :
                new ObjectParameter("FechaDesde", typeof(DateTime));

            var fechaHastaParameter = fechaHasta.HasValue ?
                new ObjectParameter("FechaHasta", fechaHasta) :
                new ObjectParameter("FechaHasta", typeof(DateTime));

            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            var identificacionParameter = identificacion != null ?
                new ObjectParameter("Identificacion", identificacion) :
                new ObjectParameter("Identificacion", typeof(string));

            var estadoComprobanteParameter = estadoComprobante.HasValue ?
                new ObjectParameter("EstadoComprobante", estadoComprobante) :
                new ObjectParameter("EstadoComprobante", typeof(int));

            var comprobanteParameter = comprobante != null ?
                new ObjectParameter("Comprobante", comprobante) :
                new ObjectParameter("Comprobante", typeof(string));

            // ExecuteFunction<Nullable<int>> maps a single scalar column straight to nullable
            // ints, with no complex result type in between.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("spComprobantes_Consultar_Contar", usuarioParameter, idComprobanteParameter, fechaDesdeParameter, fechaHastaParameter, idTipoComprobanteParameter, identificacionParameter, estadoComprobanteParameter, comprobanteParameter);
        }

        /// <summary>
        /// Calls spReporteEstadoComprobante_Consultar with only IdCompania. A null company id is
        /// still sent, as a typed int null.
        /// </summary>
        public virtual ObjectResult<spReporteEstadoComprobante_Consultar_Result> spReporteEstadoComprobante_Consultar(Nullable<int> idCompania)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spReporteEstadoComprobante_Consultar_Result>("spReporteEstadoComprobante_Consultar", idCompaniaParameter);
        }

        /// <summary>
        /// Calls spLiquidacionCompras_Consultar with IdLiquidacionCompras and IdComprobante, both
        /// optional ints. IdComprobante is an int here, unlike the long used by the report and
        /// _Mejorado wrappers.
        /// </summary>
        public virtual ObjectResult<spLiquidacionCompras_Consultar_Result> spLiquidacionCompras_Consultar(Nullable<int> idLiquidacionCompras, Nullable<int> idComprobante)
        {
            var idLiquidacionComprasParameter = idLiquidacionCompras.HasValue ?
                new ObjectParameter("IdLiquidacionCompras", idLiquidacionCompras) :
                new ObjectParameter("IdLiquidacionCompras", typeof(int));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionCompras_Consultar_Result>("spLiquidacionCompras_Consultar", idLiquidacionComprasParameter, idComprobanteParameter);
        }

        /// <summary>
        /// Calls spLiquidacionComprasAdicional_Consultar with IdLiquidacionComprasAdicional and
        /// then IdLiquidacionCompras, both optional ints.
        /// </summary>
        public virtual ObjectResult<spLiquidacionComprasAdicional_Consultar_Result> spLiquidacionComprasAdicional_Consultar(Nullable<int> idLiquidacionComprasAdicional, Nullable<int> idLiquidacionCompras)
        {
            var idLiquidacionComprasAdicionalParameter = idLiquidacionComprasAdicional.HasValue ?
                new ObjectParameter("IdLiquidacionComprasAdicional", idLiquidacionComprasAdicional) :
                new ObjectParameter("IdLiquidacionComprasAdicional", typeof(int));

            var idLiquidacionComprasParameter = idLiquidacionCompras.HasValue ?
                new ObjectParameter("IdLiquidacionCompras", idLiquidacionCompras) :
                new ObjectParameter("IdLiquidacionCompras", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionComprasAdicional_Consultar_Result>("spLiquidacionComprasAdicional_Consultar", idLiquidacionComprasAdicionalParameter, idLiquidacionComprasParameter);
        }

        /// <summary>
        /// Calls spLiquidacionComprasImpuesto_Consultar with IdLiquidacionComprasImpuesto and
        /// IdLiquidacionCompras. This is the same two-key pattern as the Adicional, Pago and
        /// Detalle lookups beside it.
        /// </summary>
        public virtual ObjectResult<spLiquidacionComprasImpuesto_Consultar_Result> spLiquidacionComprasImpuesto_Consultar(Nullable<int> idLiquidacionComprasImpuesto, Nullable<int> idLiquidacionCompras)
        {
            var idLiquidacionComprasImpuestoParameter = idLiquidacionComprasImpuesto.HasValue ?
                new ObjectParameter("IdLiquidacionComprasImpuesto", idLiquidacionComprasImpuesto) :
                new ObjectParameter("IdLiquidacionComprasImpuesto", typeof(int));

            var idLiquidacionComprasParameter = idLiquidacionCompras.HasValue ?
                new ObjectParameter("IdLiquidacionCompras", idLiquidacionCompras) :
                new ObjectParameter("IdLiquidacionCompras", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionComprasImpuesto_Consultar_Result>("spLiquidacionComprasImpuesto_Consultar", idLiquidacionComprasImpuestoParameter, idLiquidacionComprasParameter);
        }

        /// <summary>
        /// Calls spLiquidacionComprasPago_Consultar with IdLiquidacionComprasPago and
        /// IdLiquidacionCompras, sending each as a typed int null when it has no value.
        /// </summary>
        public virtual ObjectResult<spLiquidacionComprasPago_Consultar_Result> spLiquidacionComprasPago_Consultar(Nullable<int> idLiquidacionComprasPago, Nullable<int> idLiquidacionCompras)
        {
            var idLiquidacionComprasPagoParameter = idLiquidacionComprasPago.HasValue ?
                new ObjectParameter("IdLiquidacionComprasPago", idLiquidacionComprasPago) :
                new ObjectParameter("IdLiquidacionComprasPago", typeof(int));

            var idLiquidacionComprasParameter = idLiquidacionCompras.HasValue ?
                new ObjectParameter("IdLiquidacionCompras", idLiquidacionCompras) :
                new ObjectParameter("IdLiquidacionCompras", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionComprasPago_Consultar_Result>("spLiquidacionComprasPago_Consultar", idLiquidacionComprasPagoParameter, idLiquidacionComprasParameter);
        }

        /// <summary>
        /// Calls spLiquidacionComprasDetalle_Consultar with IdLiquidacionComprasDetalle and
        /// IdLiquidacionCompras, returning spLiquidacionComprasDetalle_Consultar_Result rows.
        /// </summary>
        public virtual ObjectResult<spLiquidacionComprasDetalle_Consultar_Result> spLiquidacionComprasDetalle_Consultar(Nullable<int> idLiquidacionComprasDetalle, Nullable<int> idLiquidacionCompras)
        {
            var idLiquidacionComprasDetalleParameter = idLiquidacionComprasDetalle.HasValue ?
                new ObjectParameter("IdLiquidacionComprasDetalle", idLiquidacionComprasDetalle) :
                new ObjectParameter("IdLiquidacionComprasDetalle", typeof(int));

            var idLiquidacionComprasParameter = idLiquidacionCompras.HasValue ?
                new ObjectParameter("IdLiquidacionCompras", idLiquidacionCompras) :
                new ObjectParameter("IdLiquidacionCompras", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionComprasDetalle_Consultar_Result>("spLiquidacionComprasDetalle_Consultar", idLiquidacionComprasDetalleParameter, idLiquidacionComprasParameter);
        }

        /// <summary>
        /// Calls spLiquidacionComprasDetalleImpuesto_Consultar with three optional int keys:
        /// IdLiquidacionComprasDetalleImpuesto, IdLiquidacionComprasDetalle and
        /// IdLiquidacionCompras. It is the only spLiquidacionCompras lookup here that takes three
        /// keys.
        /// </summary>
        public virtual ObjectResult<spLiquidacionComprasDetalleImpuesto_Consultar_Result> spLiquidacionComprasDetalleImpuesto_Consultar(Nullable<int> idLiquidacionComprasDetalleImpuesto, Nullable<int> idLiquidacionComprasDetalle, Nullable<int> idLiquidacionCompras)
        {
            var idLiquidacionComprasDetalleImpuestoParameter = idLiquidacionComprasDetalleImpuesto.HasValue ?
                new ObjectParameter("IdLiquidacionComprasDetalleImpuesto", idLiquidacionComprasDetalleImpuesto) :
                new ObjectParameter("IdLiquidacionComprasDetalleImpuesto", typeof(int));

            var idLiquidacionComprasDetalleParameter = idLiquidacionComprasDetalle.HasValue ?
                new ObjectParameter("IdLiquidacionComprasDetalle", idLiquidacionComprasDetalle) :
                new ObjectParameter("IdLiquidacionComprasDetalle", typeof(int));

            var idLiquidacionComprasParameter = idLiquidacionCompras.HasValue ?
                new ObjectParameter("IdLiquidacionCompras", idLiquidacionCompras) :
                new ObjectParameter("IdLiquidacionCompras", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionComprasDetalleImpuesto_Consultar_Result>("spLiquidacionComprasDetalleImpuesto_Consultar", idLiquidacionComprasDetalleImpuestoParameter, idLiquidacionComprasDetalleParameter, idLiquidacionComprasParameter);
        }

        /// <summary>
        /// Calls spLiquidacionComprasXML_Consultar with an int version and IdComprobante, both
        /// optional.
        /// </summary>
        public virtual ObjectResult<spLiquidacionComprasXML_Consultar_Result> spLiquidacionComprasXML_Consultar(Nullable<int> idVersion, Nullable<int> idComprobante)
        {
            // The argument is idVersion but the parameter is named Version. The string, not the
            // argument name, must match the import, so renaming the argument is harmless while
            // changing this string is not.
            var idVersionParameter = idVersion.HasValue ?
                new ObjectParameter("Version", idVersion) :
                new ObjectParameter("Version", typeof(int));

            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLiquidacionComprasXML_Consultar_Result>("spLiquidacionComprasXML_Consultar", idVersionParameter, idComprobanteParameter);
        }

        /// <summary>
        /// Calls spXmlComprobantes_Consultar with a token string only. A null token is sent as a
        /// typed null, and the wrapper neither trims nor validates it.
        /// </summary>
        public virtual ObjectResult<spXmlComprobantes_Consultar_Result> spXmlComprobantes_Consultar(string tokenComprobante)
        {
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spXmlComprobantes_Consultar_Result>("spXmlComprobantes_Consultar", tokenComprobanteParameter);
        }

        /// <summary>
        /// Calls spComprobantes_TokenConsultar with the same single TokenComprobante parameter that
        /// spRecepcionComprobantes_TokenConsultar takes, returning
        /// spComprobantes_TokenConsultar_Result rows.
        /// </summary>
        public virtual ObjectResult<spComprobantes_TokenConsultar_Result> spComprobantes_TokenConsultar(string tokenComprobante)
        {
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantes_TokenConsultar_Result>("spComprobantes_TokenConsultar", tokenComprobanteParameter);
        }

        /// <summary>
        /// Calls spGuiasRemisionAdicionalEVVORIO_Consultar with optional IdGuiaRemisionAdicional
        /// and IdGuiaRemision ints.
        /// </summary>
        public virtual ObjectResult<spGuiasRemisionAdicionalEVVORIO_Consultar_Result> spGuiasRemisionAdicionalEVVORIO_Consultar(Nullable<int> idGuiaRemisionAdicional, Nullable<int> idGuiaRemision)
        {
            var idGuiaRemisionAdicionalParameter = idGuiaRemisionAdicional.HasValue ?
                new ObjectParameter("IdGuiaRemisionAdicional", idGuiaRemisionAdicional) :
                new ObjectParameter("IdGuiaRemisionAdicional", typeof(int));

            var idGuiaRemisionParameter = idGuiaRemision.HasValue ?
                new ObjectParameter("IdGuiaRemision", idGuiaRemision) :
                new ObjectParameter("IdGuiaRemision", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemisionAdicionalEVVORIO_Consultar_Result>("spGuiasRemisionAdicionalEVVORIO_Consultar", idGuiaRemisionAdicionalParameter, idGuiaRemisionParameter);
        }

        /// <summary>
        /// Calls spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento with the same two keys as
        /// spGuiasRemisionAdicionalEVVORIO_Consultar, but with its own row type,
        /// spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result.
        /// </summary>
        public virtual ObjectResult<spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result> spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento(Nullable<int> idGuiaRemisionAdicional, Nullable<int> idGuiaRemision)
        {
            var idGuiaRemisionAdicionalParameter = idGuiaRemisionAdicional.HasValue ?
                new ObjectParameter("IdGuiaRemisionAdicional", idGuiaRemisionAdicional) :
                new ObjectParameter("IdGuiaRemisionAdicional", typeof(int));

            var idGuiaRemisionParameter = idGuiaRemision.HasValue ?
                new ObjectParameter("IdGuiaRemision", idGuiaRemision) :
                new ObjectParameter("IdGuiaRemision", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento_Result>("spGuiasRemisionAdicionalEVVORIO_ConsultarCompartimento", idGuiaRemisionAdicionalParameter, idGuiaRemisionParameter);
        }

        /// <summary>
        /// Calls spTorbeVex_Crear with fourteen string parameters, from IdTipoComprobante through
        /// IP, each passed verbatim or as a typed null. The wrapper does not check that the parts
        /// are consistent with each other.
        /// </summary>
        public virtual ObjectResult<spTorbeVex_Crear_Result> spTorbeVex_Crear(string idTipoComprobante, string token, string cabecera, string cabeceraImp, string cabeceraAdic, string detalle, string detalleImp, string detalleAdic, string exportacion, string formaPago, string destinatario, string claveAcceso, string usuario, string iP)
        {
            // IdTipoComprobante is a string here, where the other imports take it as an int, so a
            // numeric type code has to be turned into text before the call.
            var idTipoComprobanteParameter = idTipoComprobante != null ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(string));

            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));

            // cabecera, cabeceraImp, cabeceraAdic, detalle, detalleImp and detalleAdic are each
            // one string. The wrapper neither joins nor splits anything, so each part must be
            // fully built before the call.
            var cabeceraParameter = cabecera != null ?
                new ObjectParameter("Cabecera", cabecera) :
                new ObjectParameter("Cabecera", typeof(string));

            var cabeceraImpParameter = cabeceraImp != null ?
                new ObjectParameter("CabeceraImp", cabeceraImp) :
                new ObjectParameter("CabeceraImp", typeof(string));

            var cabeceraAdicParameter = cabeceraAdic != null ?
                new ObjectParameter("CabeceraAdic", cabeceraAdic) :
                new ObjectParameter("CabeceraAdic", typeof(string));

            var detalleParameter = detalle != null ?
                new ObjectParameter("Detalle", detalle) :
                new ObjectParameter("Detalle", typeof(string));

            var detalleImpParameter = detalleImp != null ?
                new ObjectParameter("DetalleImp", detalleImp) :
                new ObjectParameter("DetalleImp", typeof(string));

            var detalleAdicParameter = detalleAdic != null ?
                new ObjectParameter("DetalleAdic", detalleAdic) :
                new ObjectParameter("DetalleAdic", typeof(string));

            var exportacionParameter = exportacion != null ?
                new ObjectParameter("Exportacion", exportacion) :
                new ObjectParameter("Exportacion", typeof(string));

            // exportacion, formaPago and destinatario can each be null; that null is sent as a
            // typed string null rather than left out.
            var formaPagoParameter = formaPago != null ?
                new ObjectParameter("FormaPago", formaPago) :
                new ObjectParameter("FormaPago", typeof(string));

            var destinatarioParameter = destinatario != null ?
                new ObjectParameter("Destinatario", destinatario) :
                new ObjectParameter("Destinatario", typeof(string));

            // claveAcceso goes out as given; its length and content are not checked at this layer.
            var claveAccesoParameter = claveAcceso != null ?
                new ObjectParameter("ClaveAcceso", claveAcceso) :
                new ObjectParameter("ClaveAcceso", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // All fourteen parameters go in signature order, ending with usuario and iP, and rows
            // come back as spTorbeVex_Crear_Result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spTorbeVex_Crear_Result>("spTorbeVex_Crear", idTipoComprobanteParameter, tokenParameter, cabeceraParameter, cabeceraImpParameter, cabeceraAdicParameter, detalleParameter, detalleImpParameter, detalleAdicParameter, exportacionParameter, formaPagoParameter, destinatarioParameter, claveAccesoParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCompaniasCredenciales_Crear with datos, usuario and iP. datos is forwarded
        /// untouched, so whatever it carries reaches the procedure exactly as the caller built it.
        /// </summary>
        public virtual ObjectResult<spCompaniasCredenciales_Crear_Result> spCompaniasCredenciales_Crear(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompaniasCredenciales_Crear_Result>("spCompaniasCredenciales_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCompaniasCredenciales_Modificar with the same datos, usuario and iP shape as
        /// spCompaniasCredenciales_Crear, and returns spCompaniasCredenciales_Modificar_Result
        /// rows.
        /// </summary>
        public virtual ObjectResult<spCompaniasCredenciales_Modificar_Result> spCompaniasCredenciales_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompaniasCredenciales_Modificar_Result>("spCompaniasCredenciales_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spLogoCredenciales_Actualizar with IdCompania, the logo as one string, usuario and
        /// iP. The int returned is the affected-row count.
        /// </summary>
        public virtual int spLogoCredenciales_Actualizar(Nullable<int> idCompania, string imagenLogo, string usuario, string iP)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            // imagenLogo is sent as text without any size or encoding check here; a null is sent
            // as a typed null string.
            var imagenLogoParameter = imagenLogo != null ?
                new ObjectParameter("ImagenLogo", imagenLogo) :
                new ObjectParameter("ImagenLogo", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spLogoCredenciales_Actualizar", idCompaniaParameter, imagenLogoParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spCredencialFirmaElectronica_Actualizar with eight values. rucPdf, cedulaPdf,
        /// firmaElectronica and claveFirmaElectronica are forwarded as plain strings, unchanged and
        /// unvalidated, and fechaCaducidadFirma is sent as a nullable date.
        /// </summary>
        public virtual int spCredencialFirmaElectronica_Actualizar(Nullable<int> idCompania, string rucPdf, string cedulaPdf, string firmaElectronica, string claveFirmaElectronica, Nullable<DateTime> fechaCaducidadFirma, string usuario, string iP)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            var rucPdfParameter = rucPdf != null ?
                new ObjectParameter("RucPdf", rucPdf) :
                new ObjectParameter("RucPdf", typeof(string));

            var cedulaPdfParameter = cedulaPdf != null ?
                new ObjectParameter("CedulaPdf", cedulaPdf) :
                new ObjectParameter("CedulaPdf", typeof(string));

            var firmaElectronicaParameter = firmaElectronica != null ?
                new ObjectParameter("FirmaElectronica", firmaElectronica) :
                new ObjectParameter("FirmaElectronica", typeof(string));

            // claveFirmaElectronica is sent exactly as given; nothing here transforms it before it
            // reaches the procedure.
            var claveFirmaElectronicaParameter = claveFirmaElectronica != null ?
                new ObjectParameter("ClaveFirmaElectronica", claveFirmaElectronica) :
                new ObjectParameter("ClaveFirmaElectronica", typeof(string));

            // A null fechaCaducidadFirma is sent as a typed DateTime null, and a value is sent
            // with its time part.
            var fechaCaducidadFirmaParameter = fechaCaducidadFirma.HasValue ?
                new ObjectParameter("FechaCaducidadFirma", fechaCaducidadFirma) :
                new ObjectParameter("FechaCaducidadFirma", typeof(DateTime));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // The return is the affected-row count; any rows the procedure selects are not read by
            // this wrapper.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spCredencialFirmaElectronica_Actualizar", idCompaniaParameter, rucPdfParameter, cedulaPdfParameter, firmaElectronicaParameter, claveFirmaElectronicaParameter, fechaCaducidadFirmaParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCompaniasCredenciales_Consultar with optional IdCompaniaCredencial and
        /// IdCompania ints, in that order.
        /// </summary>
        public virtual ObjectResult<spCompaniasCredenciales_Consultar_Result> spCompaniasCredenciales_Consultar(Nullable<int> idCompaniaCredencial, Nullable<int> idCompania)
        {
            var idCompaniaCredencialParameter = idCompaniaCredencial.HasValue ?
                new ObjectParameter("IdCompaniaCredencial", idCompaniaCredencial) :
                new ObjectParameter("IdCompaniaCredencial", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompaniasCredenciales_Consultar_Result>("spCompaniasCredenciales_Consultar", idCompaniaCredencialParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Calls spPuntoEmision_Consultar with optional IdPuntoEmision and IdCompania; missing
        /// values are sent as typed int nulls.
        /// </summary>
        public virtual ObjectResult<spPuntoEmision_Consultar_Result> spPuntoEmision_Consultar(Nullable<int> idPuntoEmision, Nullable<int> idCompania)
        {
            var idPuntoEmisionParameter = idPuntoEmision.HasValue ?
                new ObjectParameter("IdPuntoEmision", idPuntoEmision) :
                new ObjectParameter("IdPuntoEmision", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spPuntoEmision_Consultar_Result>("spPuntoEmision_Consultar", idPuntoEmisionParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Runs spPuntoEmision_ModificarEstado for one IdPuntoEmision with usuario and iP,
        /// returning ExecuteFunction's affected-row count.
        /// </summary>
        public virtual int spPuntoEmision_ModificarEstado(Nullable<int> idPuntoEmision, string usuario, string iP)
        {
            var idPuntoEmisionParameter = idPuntoEmision.HasValue ?
                new ObjectParameter("IdPuntoEmision", idPuntoEmision) :
                new ObjectParameter("IdPuntoEmision", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spPuntoEmision_ModificarEstado", idPuntoEmisionParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spPuntoEmision_Crear with datos, usuario and iP only. spEstablecimiento_Crear, by
        /// contrast, also takes its keys and codes as separate parameters.
        /// </summary>
        public virtual ObjectResult<spPuntoEmision_Crear_Result> spPuntoEmision_Crear(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spPuntoEmision_Crear_Result>("spPuntoEmision_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spPuntoEmision_Modificar with datos, usuario and iP, returning
        /// spPuntoEmision_Modificar_Result rows.
        /// </summary>
        public virtual ObjectResult<spPuntoEmision_Modificar_Result> spPuntoEmision_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spPuntoEmision_Modificar_Result>("spPuntoEmision_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spEstablecimiento_Consultar with optional IdEstablecimiento and IdCompania ints.
        /// </summary>
        public virtual ObjectResult<spEstablecimiento_Consultar_Result> spEstablecimiento_Consultar(Nullable<int> idEstablecimiento, Nullable<int> idCompania)
        {
            var idEstablecimientoParameter = idEstablecimiento.HasValue ?
                new ObjectParameter("IdEstablecimiento", idEstablecimiento) :
                new ObjectParameter("IdEstablecimiento", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spEstablecimiento_Consultar_Result>("spEstablecimiento_Consultar", idEstablecimientoParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Runs spEstablecimiento_ModificarEstado by IdEstablecimiento with usuario and iP. The
        /// returned int comes from ExecuteFunction, not from a result row.
        /// </summary>
        public virtual int spEstablecimiento_ModificarEstado(Nullable<int> idEstablecimiento, string usuario, string iP)
        {
            var idEstablecimientoParameter = idEstablecimiento.HasValue ?
                new ObjectParameter("IdEstablecimiento", idEstablecimiento) :
                new ObjectParameter("IdEstablecimiento", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spEstablecimiento_ModificarEstado", idEstablecimientoParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spEstablecimiento_Crear with seven parameters: datos, then IdCompania,
        /// IdConfiguracionCredenciales, Establecimiento and PuntoEmision as separate values, then
        /// usuario and iP. Unlike spPuntoEmision_Crear, these keys are passed outside datos.
        /// </summary>
        public virtual ObjectResult<spEstablecimiento_Crear_Result> spEstablecimiento_Crear(string datos, Nullable<int> idCompania, Nullable<int> idConfiguracionCredenciales, string establecimiento, string puntoEmision, string usuario, string iP)
        {
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            var idConfiguracionCredencialesParameter = idConfiguracionCredenciales.HasValue ?
                new ObjectParameter("IdConfiguracionCredenciales", idConfiguracionCredenciales) :
                new ObjectParameter("IdConfiguracionCredenciales", typeof(int));

            // establecimiento and puntoEmision are strings, so a code keeps any leading zeros the
            // caller gives it, and a number formatted without them is sent without them.
            var establecimientoParameter = establecimiento != null ?
                new ObjectParameter("Establecimiento", establecimiento) :
                new ObjectParameter("Establecimiento", typeof(string));

            var puntoEmisionParameter = puntoEmision != null ?
                new ObjectParameter("PuntoEmision", puntoEmision) :
                new ObjectParameter("PuntoEmision", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            // The seven parameters are passed in signature order, and rows come back as
            // spEstablecimiento_Crear_Result.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spEstablecimiento_Crear_Result>("spEstablecimiento_Crear", datosParameter, idCompaniaParameter, idConfiguracionCredencialesParameter, establecimientoParameter, puntoEmisionParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spEstablecimiento_Modificar with only datos, usuario and iP, so any key the
        /// procedure needs must travel inside datos, unlike spEstablecimiento_Crear.
        /// </summary>
        public virtual ObjectResult<spEstablecimiento_Modificar_Result> spEstablecimiento_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spEstablecimiento_Modificar_Result>("spEstablecimiento_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spFormaPago_Crear with datos, usuario and iP, and returns spFormaPago_Crear_Result
        /// rows.
        /// </summary>
        public virtual ObjectResult<spFormaPago_Crear_Result> spFormaPago_Crear(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFormaPago_Crear_Result>("spFormaPago_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spFormaPago_Modificar with the same three strings as spFormaPago_Crear. A null in
        /// any of them is sent as a typed null string.
        /// </summary>
        public virtual ObjectResult<spFormaPago_Modificar_Result> spFormaPago_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFormaPago_Modificar_Result>("spFormaPago_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spFormaPago_ModificarEstado for one IdFormaPago with usuario and iP, and returns
        /// the affected-row count.
        /// </summary>
        public virtual int spFormaPago_ModificarEstado(Nullable<int> idFormaPago, string usuario, string iP)
        {
            var idFormaPagoParameter = idFormaPago.HasValue ?
                new ObjectParameter("IdFormaPago", idFormaPago) :
                new ObjectParameter("IdFormaPago", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spFormaPago_ModificarEstado", idFormaPagoParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spFormaPago_Consultar with IdFormaPago alone; it takes no IdCompania.
        /// </summary>
        public virtual ObjectResult<spFormaPago_Consultar_Result> spFormaPago_Consultar(Nullable<int> idFormaPago)
        {
            var idFormaPagoParameter = idFormaPago.HasValue ?
                new ObjectParameter("IdFormaPago", idFormaPago) :
                new ObjectParameter("IdFormaPago", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFormaPago_Consultar_Result>("spFormaPago_Consultar", idFormaPagoParameter);
        }

        /// <summary>
        /// Calls spRecepcionCompaniasTipoComprobante_Consultar with optional
        /// IdRecepcionCompaniaTipoComprobante and IdCompania ints.
        /// </summary>
        public virtual ObjectResult<spRecepcionCompaniasTipoComprobante_Consultar_Result> spRecepcionCompaniasTipoComprobante_Consultar(Nullable<int> idRecepcionCompaniaTipoComprobante, Nullable<int> idCompania)
        {
            var idRecepcionCompaniaTipoComprobanteParameter = idRecepcionCompaniaTipoComprobante.HasValue ?
                new ObjectParameter("IdRecepcionCompaniaTipoComprobante", idRecepcionCompaniaTipoComprobante) :
                new ObjectParameter("IdRecepcionCompaniaTipoComprobante", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionCompaniasTipoComprobante_Consultar_Result>("spRecepcionCompaniasTipoComprobante_Consultar", idRecepcionCompaniaTipoComprobanteParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Runs spRecepcionCompaniasTipoComprobante_ModificarEstado by
        /// IdRecepcionCompaniaTipoComprobante with usuario and iP, and returns the affected-row
        /// count.
        /// </summary>
        public virtual int spRecepcionCompaniasTipoComprobante_ModificarEstado(Nullable<int> idRecepcionCompaniaTipoComprobante, string usuario, string iP)
        {
            var idRecepcionCompaniaTipoComprobanteParameter = idRecepcionCompaniaTipoComprobante.HasValue ?
                new ObjectParameter("IdRecepcionCompaniaTipoComprobante", idRecepcionCompaniaTipoComprobante) :
                new ObjectParameter("IdRecepcionCompaniaTipoComprobante", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionCompaniasTipoComprobante_ModificarEstado", idRecepcionCompaniaTipoComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spRecepcionCompaniasTipoComprobante_Crear with IdCompania and usuario only. Unlike
        /// every other Crear wrapper here, it passes neither datos nor iP.
        /// </summary>
        public virtual ObjectResult<spRecepcionCompaniasTipoComprobante_Crear_Result> spRecepcionCompaniasTipoComprobante_Crear(Nullable<int> idCompania, string usuario)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRecepcionCompaniasTipoComprobante_Crear_Result>("spRecepcionCompaniasTipoComprobante_Crear", idCompaniaParameter, usuarioParameter);
        }

        /// <summary>
        /// Calls spCondicionTipoComprobante_Consultar with one optional IdCondicionTipoComprobante.
        /// </summary>
        public virtual ObjectResult<spCondicionTipoComprobante_Consultar_Result> spCondicionTipoComprobante_Consultar(Nullable<int> idCondicionTipoComprobante)
        {
            var idCondicionTipoComprobanteParameter = idCondicionTipoComprobante.HasValue ?
                new ObjectParameter("IdCondicionTipoComprobante", idCondicionTipoComprobante) :
                new ObjectParameter("IdCondicionTipoComprobante", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCondicionTipoComprobante_Consultar_Result>("spCondicionTipoComprobante_Consultar", idCondicionTipoComprobanteParameter);
        }

        /// <summary>
        /// Runs spCondicionTipoComprobante_ModificarEstado for one IdCondicionTipoComprobante with
        /// usuario and iP, returning the row count ExecuteFunction reports.
        /// </summary>
        public virtual int spCondicionTipoComprobante_ModificarEstado(Nullable<int> idCondicionTipoComprobante, string usuario, string iP)
        {
            var idCondicionTipoComprobanteParameter = idCondicionTipoComprobante.HasValue ?
                new ObjectParameter("IdCondicionTipoComprobante", idCondicionTipoComprobante) :
                new ObjectParameter("IdCondicionTipoComprobante", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spCondicionTipoComprobante_ModificarEstado", idCondicionTipoComprobanteParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCondicionTipoComprobante_Crear with datos, usuario and iP, returning
        /// spCondicionTipoComprobante_Crear_Result rows.
        /// </summary>
        public virtual ObjectResult<spCondicionTipoComprobante_Crear_Result> spCondicionTipoComprobante_Crear(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCondicionTipoComprobante_Crear_Result>("spCondicionTipoComprobante_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCondicionTipoComprobante_Modificar in the same three-string form as
        /// spCondicionTipoComprobante_Crear.
        /// </summary>
        public virtual ObjectResult<spCondicionTipoComprobante_Modificar_Result> spCondicionTipoComprobante_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCondicionTipoComprobante_Modificar_Result>("spCondicionTipoComprobante_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spOpcionesTipoComprobante_Consultar with IdTipoComprobante and then IdCompania,
        /// both optional ints.
        /// </summary>
        public virtual ObjectResult<spOpcionesTipoComprobante_Consultar_Result> spOpcionesTipoComprobante_Consultar(Nullable<int> idTipoComprobante, Nullable<int> idCompania)
        {
            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spOpcionesTipoComprobante_Consultar_Result>("spOpcionesTipoComprobante_Consultar", idTipoComprobanteParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Runs spRecepcionCompaniasTipoComprobante_Modificar with IdCompania, datos, usuario and
        /// iP. Unlike spCompaniasTipoComprobante_Modificar, it maps no result rows and returns only
        /// the affected-row count.
        /// </summary>
        public virtual int spRecepcionCompaniasTipoComprobante_Modificar(Nullable<int> idCompania, string datos, string usuario, string iP)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            // datos is forwarded as one string beside IdCompania; which rows it touches is decided
            // by the procedure, not here.
            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spRecepcionCompaniasTipoComprobante_Modificar", idCompaniaParameter, datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCompaniasTipoComprobante_Consultar with the same IdTipoComprobante and
        /// IdCompania pair as spOpcionesTipoComprobante_Consultar, but with its own row type.
        /// </summary>
        public virtual ObjectResult<spCompaniasTipoComprobante_Consultar_Result> spCompaniasTipoComprobante_Consultar(Nullable<int> idTipoComprobante, Nullable<int> idCompania)
        {
            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));

            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompaniasTipoComprobante_Consultar_Result>("spCompaniasTipoComprobante_Consultar", idTipoComprobanteParameter, idCompaniaParameter);
        }

        /// <summary>
        /// Calls spCompaniasTipoComprobante_Crear with IdCompania given outside datos, followed by
        /// datos, usuario and iP, and returns spCompaniasTipoComprobante_Crear_Result rows.
        /// </summary>
        public virtual ObjectResult<spCompaniasTipoComprobante_Crear_Result> spCompaniasTipoComprobante_Crear(Nullable<int> idCompania, string datos, string usuario, string iP)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompaniasTipoComprobante_Crear_Result>("spCompaniasTipoComprobante_Crear", idCompaniaParameter, datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCompaniasTipoComprobante_Modificar with the same four parameters as
        /// spCompaniasTipoComprobante_Crear, returning rows rather than a row count.
        /// </summary>
        public virtual ObjectResult<spCompaniasTipoComprobante_Modificar_Result> spCompaniasTipoComprobante_Modificar(Nullable<int> idCompania, string datos, string usuario, string iP)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            var datosParameter = datos != null ?
                new ObjectParameter("Datos", datos) :
                new ObjectParameter("Datos", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCompaniasTipoComprobante_Modificar_Result>("spCompaniasTipoComprobante_Modificar", idCompaniaParameter, datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spImpuesto_Consultar with one optional IdImpuesto, returning
        /// spImpuesto_Consultar_Result rows.
        /// </summary>
        public virtual ObjectResult<spImpuesto_Consultar_Result> spImpuesto_Consultar(Nullable<int> idImpuesto)
        {
            var idImpuestoParameter = idImpuesto.HasValue ?
                new ObjectParameter("IdImpuesto", idImpuesto) :
                new ObjectParameter("IdImpuesto", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spImpuesto_Consultar_Result>("spImpuesto_Consultar", idImpuestoParameter);
        }

        /// <summary>
        /// Calls spImpuesto_Crear with datos, usuario and iP; datos is sent unparsed.
        /// </summary>
        public virtual ObjectResult<spImpuesto_Crear_Result> spImpuesto_Crear(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spImpuesto_Crear_Result>("spImpuesto_Crear", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spImpuesto_Modificar with the same three strings as spImpuesto_Crear, returning
        /// spImpuesto_Modificar_Result rows.
        /// </summary>
        public virtual ObjectResult<spImpuesto_Modificar_Result> spImpuesto_Modificar(string datos, string usuario, string iP)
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

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spImpuesto_Modificar_Result>("spImpuesto_Modificar", datosParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Runs spImpuesto_ModificarEstado for one IdImpuesto with usuario and iP. It returns the
        /// affected-row count, which is the only result this call gives.
        /// </summary>
        public virtual int spImpuesto_ModificarEstado(Nullable<int> idImpuesto, string usuario, string iP)
        {
            var idImpuestoParameter = idImpuesto.HasValue ?
                new ObjectParameter("IdImpuesto", idImpuesto) :
                new ObjectParameter("IdImpuesto", typeof(int));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spImpuesto_ModificarEstado", idImpuestoParameter, usuarioParameter, iPParameter);
        }

        /// <summary>
        /// Calls spCorreoEstablecimiento_Cambiar with Ruc and Establecimiento strings only. It
        /// takes no usuario or iP, and its rows come back as
        /// spCorreoEstablecimiento_Cambiar_Result.
        /// </summary>
        public virtual ObjectResult<spCorreoEstablecimiento_Cambiar_Result> spCorreoEstablecimiento_Cambiar(string ruc, string establecimiento)
        {
            var rucParameter = ruc != null ?
                new ObjectParameter("Ruc", ruc) :
                new ObjectParameter("Ruc", typeof(string));

            var establecimientoParameter = establecimiento != null ?
                new ObjectParameter("Establecimiento", establecimiento) :
                new ObjectParameter("Establecimiento", typeof(string));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spCorreoEstablecimiento_Cambiar_Result>("spCorreoEstablecimiento_Cambiar", rucParameter, establecimientoParameter);
        }

        /// <summary>
        /// Calls spUsuario_CambiarPassword with IdCompania, IdUsuario, both passwords and usuario,
        /// and returns spUsuario_CambiarPassword_Result rows. Both passwords are forwarded
        /// unchanged; comparing passwordActual, if it is done, is left to the procedure.
        /// </summary>
        public virtual ObjectResult<spUsuario_CambiarPassword_Result> spUsuario_CambiarPassword(Nullable<int> idCompania, Nullable<int> idUsuario, string passwordActual, string passwordNueva, string usuario)
        {
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));

            var idUsuarioParameter = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));

            // A null passwordActual is sent as a typed null string and an empty one as an empty
            // value, so the two reach the procedure differently.
            var passwordActualParameter = passwordActual != null ?
                new ObjectParameter("PasswordActual", passwordActual) :
                new ObjectParameter("PasswordActual", typeof(string));

            var passwordNuevaParameter = passwordNueva != null ?
                new ObjectParameter("PasswordNueva", passwordNueva) :
                new ObjectParameter("PasswordNueva", typeof(string));

            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));

            // The five parameters are sent in signature order, and the resulting ObjectResult can
            // be read only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spUsuario_CambiarPassword_Result>("spUsuario_CambiarPassword", idCompaniaParameter, idUsuarioParameter, passwordActualParameter, passwordNuevaParameter, usuarioParameter);
        }
    }
}
