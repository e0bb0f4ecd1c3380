/*
 * Wraps stored procedures as methods on an Entity Framework DbContext, covering procedures named
 * for comprobantes, facturas and their child rows, guías de remisión, empresas, firmas, estados
 * and login. Every method follows the same path. Each argument becomes a named ObjectParameter,
 * and a null argument becomes a typed parameter with no value. The parameter set then goes to the
 * underlying ObjectContext's ExecuteFunction under the procedure's name. Methods returning
 * ObjectResult<T> stream rows mapped onto a result type, while those returning int get the count
 * ExecuteFunction reports instead of any rows. The methods share no state beyond the context
 * itself and need no particular call order.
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
        /// Registers one record through spComprobantes_Registrar with 21 inputs: scalar identity
        /// fields such as token, date, company RUC, establishment, emission point and sequence,
        /// plus buyer data, a total, and seven XML fragments passed as plain strings. Nothing here
        /// parses or checks the XML or the other values; they are forwarded unchanged, and any
        /// validation or rejection belongs to the procedure. The rows the procedure returns come
        /// back as spComprobantes_Registrar_Result items.
        /// </summary>
        public virtual ObjectResult<spComprobantes_Registrar_Result> spComprobantes_Registrar(string token, string fecha, string rucCompania, Nullable<int> formato, Nullable<int> version, Nullable<int> idTipoComprobante, string establecimiento, string puntoEmision, string secuencial, string identificacionComprador, string razonSocialComprador, string correoComprador, Nullable<decimal> valorTotal, string xmlDatosGenerales, string xmlCabecera, string xmlCabeceraImpuestos, string xmlCabeceraAdicionales, string xmlDetalle, string xmlDetalleImpuestos, string xmlDetalleAdicionales, string xmlPagos)
        {
            // A null string cannot give ObjectParameter a type, so the second constructor supplies
            // typeof(string) and leaves the value empty. The procedure then receives SQL NULL for
            // Token rather than the call failing. Every reference-typed argument in this class
            // uses the same pattern.
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));
    
            var fechaParameter = fecha != null ?
                new ObjectParameter("Fecha", fecha) :
                new ObjectParameter("Fecha", typeof(string));
    
            var rucCompaniaParameter = rucCompania != null ?
                new ObjectParameter("RucCompania", rucCompania) :
                new ObjectParameter("RucCompania", typeof(string));
    
            // For Nullable<int>, HasValue decides between the two forms. For example, formato = 3
            // yields a parameter holding 3, while formato = null yields an int-typed parameter
            // with no value, which reaches the procedure as NULL. Value-typed arguments elsewhere
            // follow the same rule with their own types.
            var formatoParameter = formato.HasValue ?
                new ObjectParameter("Formato", formato) :
                new ObjectParameter("Formato", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idTipoComprobanteParameter = idTipoComprobante.HasValue ?
                new ObjectParameter("IdTipoComprobante", idTipoComprobante) :
                new ObjectParameter("IdTipoComprobante", typeof(int));
    
            var establecimientoParameter = establecimiento != null ?
                new ObjectParameter("Establecimiento", establecimiento) :
                new ObjectParameter("Establecimiento", typeof(string));
    
            var puntoEmisionParameter = puntoEmision != null ?
                new ObjectParameter("PuntoEmision", puntoEmision) :
                new ObjectParameter("PuntoEmision", typeof(string));
    
            var secuencialParameter = secuencial != null ?
                new ObjectParameter("Secuencial", secuencial) :
                new ObjectParameter("Secuencial", typeof(string));
    
            var identificacionCompradorParameter = identificacionComprador != null ?
                new ObjectParameter("IdentificacionComprador", identificacionComprador) :
                new ObjectParameter("IdentificacionComprador", typeof(string));
    
            var razonSocialCompradorParameter = razonSocialComprador != null ?
                new ObjectParameter("RazonSocialComprador", razonSocialComprador) :
                new ObjectParameter("RazonSocialComprador", typeof(string));
    
            var correoCompradorParameter = correoComprador != null ?
                new ObjectParameter("CorreoComprador", correoComprador) :
                new ObjectParameter("CorreoComprador", typeof(string));
    
            // ValorTotal is typed as decimal even when absent, so a missing total is sent as a
            // NULL decimal rather than being dropped from the call.
            var valorTotalParameter = valorTotal.HasValue ?
                new ObjectParameter("ValorTotal", valorTotal) :
                new ObjectParameter("ValorTotal", typeof(decimal));
    
            // The XML arguments are handed over as strings, exactly as the caller built them; an
            // empty string is sent as an empty value, which is distinct from the NULL a null
            // argument produces.
            var xmlDatosGeneralesParameter = xmlDatosGenerales != null ?
                new ObjectParameter("XmlDatosGenerales", xmlDatosGenerales) :
                new ObjectParameter("XmlDatosGenerales", typeof(string));
    
            var xmlCabeceraParameter = xmlCabecera != null ?
                new ObjectParameter("XmlCabecera", xmlCabecera) :
                new ObjectParameter("XmlCabecera", typeof(string));
    
            var xmlCabeceraImpuestosParameter = xmlCabeceraImpuestos != null ?
                new ObjectParameter("XmlCabeceraImpuestos", xmlCabeceraImpuestos) :
                new ObjectParameter("XmlCabeceraImpuestos", typeof(string));
    
            var xmlCabeceraAdicionalesParameter = xmlCabeceraAdicionales != null ?
                new ObjectParameter("XmlCabeceraAdicionales", xmlCabeceraAdicionales) :
                new ObjectParameter("XmlCabeceraAdicionales", typeof(string));
    
            var xmlDetalleParameter = xmlDetalle != null ?
                new ObjectParameter("XmlDetalle", xmlDetalle) :
                new ObjectParameter("XmlDetalle", typeof(string));
    
            var xmlDetalleImpuestosParameter = xmlDetalleImpuestos != null ?
                new ObjectParameter("XmlDetalleImpuestos", xmlDetalleImpuestos) :
                new ObjectParameter("XmlDetalleImpuestos", typeof(string));
    
            var xmlDetalleAdicionalesParameter = xmlDetalleAdicionales != null ?
                new ObjectParameter("XmlDetalleAdicionales", xmlDetalleAdicionales) :
                new ObjectParameter("XmlDetalleAdicionales", typeof(string));
    
            var xmlPagosParameter = xmlPagos != null ?
                new ObjectParameter("XmlPagos", xmlPagos) :
                new ObjectParameter("XmlPagos", typeof(string));
    
            // DbContext exposes its ObjectContext only through the explicit IObjectContextAdapter
            // interface, hence the cast. The generic ExecuteFunction maps the procedure's rows
            // onto spComprobantes_Registrar_Result. The ObjectParameter names must match the
            // function import's parameter names. The returned ObjectResult can be enumerated only
            // once, so a caller that needs the rows twice must copy them, for example with ToList.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantes_Registrar_Result>("spComprobantes_Registrar", tokenParameter, fechaParameter, rucCompaniaParameter, formatoParameter, versionParameter, idTipoComprobanteParameter, establecimientoParameter, puntoEmisionParameter, secuencialParameter, identificacionCompradorParameter, razonSocialCompradorParameter, correoCompradorParameter, valorTotalParameter, xmlDatosGeneralesParameter, xmlCabeceraParameter, xmlCabeceraImpuestosParameter, xmlCabeceraAdicionalesParameter, xmlDetalleParameter, xmlDetalleImpuestosParameter, xmlDetalleAdicionalesParameter, xmlPagosParameter);
        }
    
        /// <summary>
        /// Stores the XML path, RIDE path, barcode and user for one comprobante identified by
        /// idComprobante. Unlike the query methods, it asks for no result set, so callers get back
        /// only an integer count.
        /// </summary>
        public virtual int spComprobantes_Ruta_Guardar(Nullable<long> idComprobante, string rutaXml, string rutaRide, string codigoBarras, string usuario)
        {
            // A missing id is sent as a NULL bigint, matching the long type of the argument.
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            var rutaXmlParameter = rutaXml != null ?
                new ObjectParameter("RutaXml", rutaXml) :
                new ObjectParameter("RutaXml", typeof(string));
    
            var rutaRideParameter = rutaRide != null ?
                new ObjectParameter("RutaRide", rutaRide) :
                new ObjectParameter("RutaRide", typeof(string));
    
            var codigoBarrasParameter = codigoBarras != null ?
                new ObjectParameter("CodigoBarras", codigoBarras) :
                new ObjectParameter("CodigoBarras", typeof(string));
    
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            // The non-generic ExecuteFunction overload returns the number of rows affected as
            // reported by the provider, not data selected by the procedure. A caller checking this
            // value for success depends on how the procedure reports its row counts.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spComprobantes_Ruta_Guardar", idComprobanteParameter, rutaXmlParameter, rutaRideParameter, codigoBarrasParameter, usuarioParameter);
        }
    
        /// <summary>
        /// Takes no arguments, so every call runs the same summary query, and the result depends
        /// only on the data currently in the database.
        /// </summary>
        public virtual ObjectResult<spComprobantesResumen_Consultar_Result> spComprobantesResumen_Consultar()
        {
            // With no parameters, only the procedure name is passed, and the rows are mapped onto
            // spComprobantesResumen_Consultar_Result as they are enumerated.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantesResumen_Consultar_Result>("spComprobantesResumen_Consultar");
        }
    
        /// <summary>
        /// Looks up stored paths for a comprobante by numeric id, by token, or by both. Either
        /// argument may be null, and which combination the procedure accepts is decided there, not
        /// here.
        /// </summary>
        public virtual ObjectResult<spComprobantesRutas_Consultar_Result> spComprobantesRutas_Consultar(Nullable<long> idComprobante, string tokenComprobante)
        {
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            var tokenComprobanteParameter = tokenComprobante != null ?
                new ObjectParameter("TokenComprobante", tokenComprobante) :
                new ObjectParameter("TokenComprobante", typeof(string));
    
            // Both parameters are always sent, with NULL standing in for any that were not
            // supplied, so the procedure always sees the same two-parameter signature.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spComprobantesRutas_Consultar_Result>("spComprobantesRutas_Consultar", idComprobanteParameter, tokenComprobanteParameter);
        }
    
        /// <summary>
        /// Passes a number string to spDigitoVerificador_ClaveAcceso. Because it uses the
        /// non-generic ExecuteFunction, the int returned is the affected-row count that call
        /// reports, not a digit selected or returned by the procedure's result set.
        /// </summary>
        public virtual int spDigitoVerificador_ClaveAcceso(string number)
        {
            var numberParameter = number != null ?
                new ObjectParameter("Number", number) :
                new ObjectParameter("Number", typeof(string));
    
            // No result type is named here, so any rows the procedure selects are not materialized
            // for the caller.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spDigitoVerificador_ClaveAcceso", numberParameter);
        }
    
        /// <summary>
        /// Queries empresas by id and active flag. Passing null for either sends NULL, so
        /// spEmpresas_Consultar(null, true) sends IdEmpresa NULL and Activo 1; what NULL selects is
        /// defined by the procedure.
        /// </summary>
        public virtual ObjectResult<spEmpresas_Consultar_Result> spEmpresas_Consultar(Nullable<int> idEmpresa, Nullable<bool> activo)
        {
            var idEmpresaParameter = idEmpresa.HasValue ?
                new ObjectParameter("IdEmpresa", idEmpresa) :
                new ObjectParameter("IdEmpresa", typeof(int));
    
            // A bool? with no value becomes a NULL bit parameter, so false and null reach the
            // procedure as different values.
            var activoParameter = activo.HasValue ?
                new ObjectParameter("Activo", activo) :
                new ObjectParameter("Activo", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spEmpresas_Consultar_Result>("spEmpresas_Consultar", idEmpresaParameter, activoParameter);
        }
    
        /// <summary>
        /// Reads estado rows for one id, or with NULL when idEstadoComprobante is null. The rows
        /// come back mapped to spEstadoComprobante_Consultar_Result.
        /// </summary>
        public virtual ObjectResult<spEstadoComprobante_Consultar_Result> spEstadoComprobante_Consultar(Nullable<int> idEstadoComprobante)
        {
            var idEstadoComprobanteParameter = idEstadoComprobante.HasValue ?
                new ObjectParameter("IdEstadoComprobante", idEstadoComprobante) :
                new ObjectParameter("IdEstadoComprobante", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spEstadoComprobante_Consultar_Result>("spEstadoComprobante_Consultar", idEstadoComprobanteParameter);
        }
    
        /// <summary>
        /// Queries facturas either by their own id or by the owning comprobante id. Both are long,
        /// so a caller can swap them by position without a compile error, which makes argument
        /// order matter.
        /// </summary>
        public virtual ObjectResult<spFacturas_Consultar_Result> spFacturas_Consultar(Nullable<long> idFactura, Nullable<long> idComprobante)
        {
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(long));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturas_Consultar_Result>("spFacturas_Consultar", idFacturaParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// Reads the additional rows of a factura. The first argument is the additional row's own
        /// id and the second the parent factura id, the same own-then-parent order used by the
        /// other factura child lookups.
        /// </summary>
        public virtual ObjectResult<spFacturasAdicional_Consultar_Result> spFacturasAdicional_Consultar(Nullable<long> idFacturaAdicional, Nullable<long> idFactura)
        {
            var idFacturaAdicionalParameter = idFacturaAdicional.HasValue ?
                new ObjectParameter("IdFacturaAdicional", idFacturaAdicional) :
                new ObjectParameter("IdFacturaAdicional", typeof(long));
    
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasAdicional_Consultar_Result>("spFacturasAdicional_Consultar", idFacturaAdicionalParameter, idFacturaParameter);
        }
    
        /// <summary>
        /// Reads factura detail lines, taking the detail's own id and then the parent factura id.
        /// Either may be null to send NULL for that filter.
        /// </summary>
        public virtual ObjectResult<spFacturasDetalle_Consultar_Result> spFacturasDetalle_Consultar(Nullable<long> idFacturaDetalle, Nullable<long> idFactura)
        {
            var idFacturaDetalleParameter = idFacturaDetalle.HasValue ?
                new ObjectParameter("IdFacturaDetalle", idFacturaDetalle) :
                new ObjectParameter("IdFacturaDetalle", typeof(long));
    
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasDetalle_Consultar_Result>("spFacturasDetalle_Consultar", idFacturaDetalleParameter, idFacturaParameter);
        }
    
        /// <summary>
        /// Takes three ids in the order tax row, detail line, then factura, and sends all three
        /// every time. A caller filtering only by factura passes (null, null, idFactura).
        /// </summary>
        public virtual ObjectResult<spFacturasDetalleImpuesto_Consultar_Result> spFacturasDetalleImpuesto_Consultar(Nullable<long> idFacturaDetalleImpuesto, Nullable<long> idFacturaDetalle, Nullable<long> idFactura)
        {
            var idFacturaDetalleImpuestoParameter = idFacturaDetalleImpuesto.HasValue ?
                new ObjectParameter("IdFacturaDetalleImpuesto", idFacturaDetalleImpuesto) :
                new ObjectParameter("IdFacturaDetalleImpuesto", typeof(long));
    
            var idFacturaDetalleParameter = idFacturaDetalle.HasValue ?
                new ObjectParameter("IdFacturaDetalle", idFacturaDetalle) :
                new ObjectParameter("IdFacturaDetalle", typeof(long));
    
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasDetalleImpuesto_Consultar_Result>("spFacturasDetalleImpuesto_Consultar", idFacturaDetalleImpuestoParameter, idFacturaDetalleParameter, idFacturaParameter);
        }
    
        /// <summary>
        /// Reads header-level tax rows of a factura by tax-row id and factura id. It is separate
        /// from the detail-level tax lookup above.
        /// </summary>
        public virtual ObjectResult<spFacturasImpuesto_Consultar_Result> spFacturasImpuesto_Consultar(Nullable<long> idFacturaImpuesto, Nullable<long> idFactura)
        {
            var idFacturaImpuestoParameter = idFacturaImpuesto.HasValue ?
                new ObjectParameter("IdFacturaImpuesto", idFacturaImpuesto) :
                new ObjectParameter("IdFacturaImpuesto", typeof(long));
    
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasImpuesto_Consultar_Result>("spFacturasImpuesto_Consultar", idFacturaImpuestoParameter, idFacturaParameter);
        }
    
        /// <summary>
        /// Reads payment rows of a factura, own id first, then factura id. Null arguments become
        /// NULL bigint parameters.
        /// </summary>
        public virtual ObjectResult<spFacturasPago_Consultar_Result> spFacturasPago_Consultar(Nullable<long> idFacturaPago, Nullable<long> idFactura)
        {
            var idFacturaPagoParameter = idFacturaPago.HasValue ?
                new ObjectParameter("IdFacturaPago", idFacturaPago) :
                new ObjectParameter("IdFacturaPago", typeof(long));
    
            var idFacturaParameter = idFactura.HasValue ?
                new ObjectParameter("IdFactura", idFactura) :
                new ObjectParameter("IdFactura", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasPago_Consultar_Result>("spFacturasPago_Consultar", idFacturaPagoParameter, idFacturaParameter);
        }
    
        /// <summary>
        /// Takes a version number and a comprobante id. Version is an int while the comprobante id
        /// is a long, matching the types declared for the procedure's parameters.
        /// </summary>
        public virtual ObjectResult<spFacturasRecibidas_Consultar_Result> spFacturasRecibidas_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasRecibidas_Consultar_Result>("spFacturasRecibidas_Consultar", versionParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// Has the same signature as the facturas recibidas lookup but calls
        /// spFacturasXML_Consultar and maps onto its own result type, so the two are not
        /// interchangeable even though their arguments match.
        /// </summary>
        public virtual ObjectResult<spFacturasXML_Consultar_Result> spFacturasXML_Consultar(Nullable<int> version, Nullable<long> idComprobante)
        {
            var versionParameter = version.HasValue ?
                new ObjectParameter("Version", version) :
                new ObjectParameter("Version", typeof(int));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFacturasXML_Consultar_Result>("spFacturasXML_Consultar", versionParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// Reads firma rows by firma id and company id, both int. This lookup sits on the int key
        /// type used for firmas and companies, not the long key used for comprobantes and facturas.
        /// </summary>
        public virtual ObjectResult<spFirmas_Consultar_Result> spFirmas_Consultar(Nullable<int> idFirma, Nullable<int> idCompania)
        {
            var idFirmaParameter = idFirma.HasValue ?
                new ObjectParameter("IdFirma", idFirma) :
                new ObjectParameter("IdFirma", typeof(int));
    
            var idCompaniaParameter = idCompania.HasValue ?
                new ObjectParameter("IdCompania", idCompania) :
                new ObjectParameter("IdCompania", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spFirmas_Consultar_Result>("spFirmas_Consultar", idFirmaParameter, idCompaniaParameter);
        }
    
        /// <summary>
        /// Reads guías de remisión by their own id or by the owning comprobante id, in that order.
        /// </summary>
        public virtual ObjectResult<spGuiasRemision_Consultar_Result> spGuiasRemision_Consultar(Nullable<long> idGuiaRemision, Nullable<long> idComprobante)
        {
            var idGuiaRemisionParameter = idGuiaRemision.HasValue ?
                new ObjectParameter("IdGuiaRemision", idGuiaRemision) :
                new ObjectParameter("IdGuiaRemision", typeof(long));
    
            var idComprobanteParameter = idComprobante.HasValue ?
                new ObjectParameter("IdComprobante", idComprobante) :
                new ObjectParameter("IdComprobante", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemision_Consultar_Result>("spGuiasRemision_Consultar", idGuiaRemisionParameter, idComprobanteParameter);
        }
    
        /// <summary>
        /// Reads additional rows for a guía, taking the additional row's id first and the parent
        /// guía id second.
        /// </summary>
        public virtual ObjectResult<spGuiasRemisionAdicional_Consultar_Result> spGuiasRemisionAdicional_Consultar(Nullable<long> idGuiaRemisionAdicional, Nullable<long> idGuiaRemision)
        {
            var idGuiaRemisionAdicionalParameter = idGuiaRemisionAdicional.HasValue ?
                new ObjectParameter("IdGuiaRemisionAdicional", idGuiaRemisionAdicional) :
                new ObjectParameter("IdGuiaRemisionAdicional", typeof(long));
    
            var idGuiaRemisionParameter = idGuiaRemision.HasValue ?
                new ObjectParameter("IdGuiaRemision", idGuiaRemision) :
                new ObjectParameter("IdGuiaRemision", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemisionAdicional_Consultar_Result>("spGuiasRemisionAdicional_Consultar", idGuiaRemisionAdicionalParameter, idGuiaRemisionParameter);
        }
    
        /// <summary>
        /// Breaks the own-id-first order used by the other lookups: the parent guía id comes first,
        /// then the destinatario id, then the detail's own id. Callers passing positional arguments
        /// must follow this order, because all three are long and a swap still compiles.
        /// </summary>
        public virtual ObjectResult<spGuiasRemisionDetalle_Consultar_Result> spGuiasRemisionDetalle_Consultar(Nullable<long> idGuiaRemision, Nullable<long> idGuiaRemisionDestinatario, Nullable<long> idGuiaRemisionDetalle)
        {
            var idGuiaRemisionParameter = idGuiaRemision.HasValue ?
                new ObjectParameter("IdGuiaRemision", idGuiaRemision) :
                new ObjectParameter("IdGuiaRemision", typeof(long));
    
            var idGuiaRemisionDestinatarioParameter = idGuiaRemisionDestinatario.HasValue ?
                new ObjectParameter("IdGuiaRemisionDestinatario", idGuiaRemisionDestinatario) :
                new ObjectParameter("IdGuiaRemisionDestinatario", typeof(long));
    
            var idGuiaRemisionDetalleParameter = idGuiaRemisionDetalle.HasValue ?
                new ObjectParameter("IdGuiaRemisionDetalle", idGuiaRemisionDetalle) :
                new ObjectParameter("IdGuiaRemisionDetalle", typeof(long));
    
            // The parameters are passed in the same order as the method's arguments; the names
            // carry the mapping to the function import.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemisionDetalle_Consultar_Result>("spGuiasRemisionDetalle_Consultar", idGuiaRemisionParameter, idGuiaRemisionDestinatarioParameter, idGuiaRemisionDetalleParameter);
        }
    
        /// <summary>
        /// Reads additional rows of a guía detail line, own id first and then the detail id.
        /// </summary>
        public virtual ObjectResult<spGuiasRemisionDetalleAdicional_Consultar_Result> spGuiasRemisionDetalleAdicional_Consultar(Nullable<long> idGuiaRemisionDetalleAdicional, Nullable<long> idGuiaRemisionDetalle)
        {
            var idGuiaRemisionDetalleAdicionalParameter = idGuiaRemisionDetalleAdicional.HasValue ?
                new ObjectParameter("IdGuiaRemisionDetalleAdicional", idGuiaRemisionDetalleAdicional) :
                new ObjectParameter("IdGuiaRemisionDetalleAdicional", typeof(long));
    
            var idGuiaRemisionDetalleParameter = idGuiaRemisionDetalle.HasValue ?
                new ObjectParameter("IdGuiaRemisionDetalle", idGuiaRemisionDetalle) :
                new ObjectParameter("IdGuiaRemisionDetalle", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGuiasRemisionDetalleAdicional_Consultar_Result>("spGuiasRemisionDetalleAdicional_Consultar", idGuiaRemisionDetalleAdicionalParameter, idGuiaRemisionDetalleParameter);
        }
    
        /// <summary>
        /// Forwards user, password, token, IP address and browser to spLogin unchanged; no hashing
        /// or trimming happens here. Whether a login succeeds is expressed only through the rows
        /// the procedure returns as spLogin_Result, and an empty result is possible.
        /// </summary>
        public virtual ObjectResult<spLogin_Result> spLogin(string usuario, string clave, string token, string iP, string navegador)
        {
            var usuarioParameter = usuario != null ?
                new ObjectParameter("Usuario", usuario) :
                new ObjectParameter("Usuario", typeof(string));
    
            var claveParameter = clave != null ?
                new ObjectParameter("Clave", clave) :
                new ObjectParameter("Clave", typeof(string));
    
            var tokenParameter = token != null ?
                new ObjectParameter("Token", token) :
                new ObjectParameter("Token", typeof(string));
    
            // The parameter is named IP, matching the procedure, while the C# argument is iP; only
            // the ObjectParameter name reaches the database.
            var iPParameter = iP != null ?
                new ObjectParameter("IP", iP) :
                new ObjectParameter("IP", typeof(string));
    
            var navegadorParameter = navegador != null ?
                new ObjectParameter("Navegador", navegador) :
                new ObjectParameter("Navegador", typeof(string));
    
            // The ObjectResult should be enumerated while this context is still alive, since rows
            // are read from the open result rather than copied up front.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLogin_Result>("spLogin", usuarioParameter, claveParameter, tokenParameter, iPParameter, navegadorParameter);
        }
    
        /// <summary>
        /// Sends a user id and a new password string to spLoginActualizarPass and returns its rows
        /// as spLoginActualizarPass_Result. A null idUsuario reaches the procedure as a NULL int.
        /// </summary>
        public virtual ObjectResult<spLoginActualizarPass_Result> spLoginActualizarPass(Nullable<int> idUsuario, string password)
        {
            var idUsuarioParameter = idUsuario.HasValue ?
                new ObjectParameter("IdUsuario", idUsuario) :
                new ObjectParameter("IdUsuario", typeof(int));
    
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));
    
            // Like the other generic calls, the result is single-pass; a caller that only checks
            // for a row should still enumerate it at least once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spLoginActualizarPass_Result>("spLoginActualizarPass", idUsuarioParameter, passwordParameter);
        }
    }
}
