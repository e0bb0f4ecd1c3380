/*
 * Defines plain data carriers, each a set of auto-implemented properties with no logic, marked
 * [Serializable] so formatters that check for that attribute accept instances. Every class is
 * partial, so other declarations of the same class in this namespace and assembly can add members
 * without editing these. Nullable<T> properties can tell "no value" apart from a default value,
 * while unset int, long, bool and DateTime properties read as 0, false or DateTime.MinValue.
 * Nothing here validates or copies data; objects relate only through matching Id values that
 * callers set.
 */
namespace CALLEMEX.DLL
{
    using System;
    
    [System.Serializable()]
    public partial class spRetencionesAdicional_Consultar_Result
    {
        /// <summary>
        /// Both ids are long, so they hold values beyond the int range. IdRetencion has the same
        /// name and type as the property on spRetencionesRecibidas_Consultar_Result, which lets
        /// callers match the two without casting.
        /// </summary>
        public long IdRetencionAdicional { get; set; }
        public long IdRetencion { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// Valor is a string, so any numeric or date meaning must be parsed by the caller; null and
        /// an empty string stay distinct values.
        /// </summary>
        public string Valor { get; set; }
    }
    [System.Serializable()]
    public partial class spRetencionesRecibidas_Consultar_Result
    {
        public int IdCompania { get; set; }
        public long IdComprobante { get; set; }
        public long IdRetencion { get; set; }
        /// <summary>
        /// ClaveAcceso and XmlFirmado are raw strings, and assigning them does no parsing or
        /// checking, so the XML text is kept exactly as given.
        /// </summary>
        public string ClaveAcceso { get; set; }
        public string XmlFirmado { get; set; }
    }
    [System.Serializable()]
    public partial class spRetencionesXML_Consultar_Result
    {
    }
    [System.Serializable()]
    public partial class spRetencion_Crear_Result
    {
        /// <summary>
        /// IDRETENCION is nullable, so an instance can carry MENSAJE with no id. Test HasValue
        /// before reading Value, because Value throws InvalidOperationException when it is null.
        /// </summary>
        public Nullable<int> IDRETENCION { get; set; }
        public string MENSAJE { get; set; }
    }
    [System.Serializable()]
    public partial class spTipoProducto_Consultar_Result
    {
        public int IdTipoProducto { get; set; }
        public string TipoProducto { get; set; }
        public string Descripcion { get; set; }
    }
    [System.Serializable()]
    public partial class spUsuarios_ConsultarRoles_Result
    {
        public int IdRol { get; set; }
        public string Pagina { get; set; }
        public string Nombre { get; set; }
        public string Opcion { get; set; }
        public string Identificador { get; set; }
        /// <summary>
        /// EnMenu is a non-nullable bool, so an instance that never sets it reads as false.
        /// </summary>
        public bool EnMenu { get; set; }
    }
    [System.Serializable()]
    public partial class spUsuarios_Consultar_Result
    {
        public int IdUsuario { get; set; }
        public string Cedula { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
        public string Email { get; set; }
        public string Celular { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// IdPerfil, IdCompania and ChkCambioPass are nullable, while IdEstado and PerfilEstado are
        /// plain ints. An unset plain int reads as 0, which looks the same as a stored zero.
        /// </summary>
        public Nullable<int> IdPerfil { get; set; }
        public string Compania { get; set; }
        public Nullable<int> IdCompania { get; set; }
        public string PerfilNombre { get; set; }
        public Nullable<int> ChkCambioPass { get; set; }
        public bool Activo { get; set; }
        public int IdEstado { get; set; }
        public string NombreEstado { get; set; }
        public int PerfilEstado { get; set; }
        public string NombrePerfilEstado { get; set; }
        /// <summary>
        /// FechaCreacion is non-nullable, so an instance that never assigns it holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime FechaCreacion { get; set; }
    }
    [System.Serializable()]
    public partial class spUsuarios_Crear_Result
    {
        /// <summary>
        /// This has the same nullable-id-plus-message shape as spRetencion_Crear_Result. In
        /// spUsuarios_Modificar_Result below, IdUsuario is a plain int, so a missing id there reads
        /// as 0 instead of null.
        /// </summary>
        public Nullable<int> IDUSUARIO { get; set; }
        public string MENSAJE { get; set; }
    }
    [System.Serializable()]
    public partial class spUsuarios_Modificar_Result
    {
        public int IdUsuario { get; set; }
        public string Mensaje { get; set; }
    }
    [System.Serializable()]
    public partial class spUsuarios_VerificaSesion_Result
    {
        /// <summary>
        /// resp is the only member here; because it is Nullable&lt;int&gt;, a missing value stays
        /// distinguishable from 0.
        /// </summary>
        public Nullable<int> resp { get; set; }
    }
    [System.Serializable()]
    public partial class spUsuario_CambiarPassword_Result
    {
        /// <summary>
        /// This has the same members as spUsuarios_Crear_Result in reverse order. Declaration order
        /// does not change how the properties are accessed.
        /// </summary>
        public string MENSAJE { get; set; }
        public Nullable<int> IDUSUARIO { get; set; }
    }
    [System.Serializable()]
    public partial class spXmlComprobantes_Consultar_Result
    {
        /// <summary>
        /// This class and spXmlRecepcion_Consultar_Result each wrap one XmlAutorizado string and
        /// have no other member.
        /// </summary>
        public string XmlAutorizado { get; set; }
    }
    [System.Serializable()]
    public partial class spXmlRecepcion_Consultar_Result
    {
        public string XmlAutorizado { get; set; }
    }
    [System.Serializable()]
    public partial class tblBanners
    {
        public int IdBanner { get; set; }
        public string Descripcion { get; set; }
        public string Html { get; set; }
        /// <summary>
        /// Retraso and Activo are nullable. For a null Activo, `Activo == true` evaluates to false,
        /// so such a banner fails an equality check for true.
        /// </summary>
        public Nullable<int> Retraso { get; set; }
        public Nullable<bool> Activo { get; set; }
        public Nullable<int> IdEstado { get; set; }
        public Nullable<System.DateTime> FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
    }
    [System.Serializable()]
    public partial class tblTorbeVex
    {
        public int IdTorbeVex { get; set; }
        public int IdTipoDocumento { get; set; }
        /// <summary>
        /// Each header, detail, payment and recipient section is held as its own string, and
        /// nothing joins or checks them when they are assigned.
        /// </summary>
        public string Cabecera { get; set; }
        public string CabeceraImp { get; set; }
        public string CabeceraAdic { get; set; }
        public string Detalle { get; set; }
        public string DetalleImp { get; set; }
        public string DetalleAdic { get; set; }
        public string Exportacion { get; set; }
        public string FormaPago { get; set; }
        public string Destinatario { get; set; }
        public string ClaveAcceso { get; set; }
        public int IdEstado { get; set; }
        /// <summary>
        /// FechaSincronizacion and FechaCreacion are required DateTime values, while
        /// FechaModificacion is nullable, so only the modification stays empty until it is set.
        /// </summary>
        public System.DateTime FechaSincronizacion { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
        public bool Activo { get; set; }
    }
    [System.Serializable()]
    public partial class tblCompaniaCredenciales
    {
        public int IdCompaniaCredencial { get; set; }
        public Nullable<int> IdCompania { get; set; }
        public Nullable<int> IdUsuario { get; set; }
        public string Ruc { get; set; }
        public string CedulaAdicional { get; set; }
        /// <summary>
        /// Contrasena and ClaveFirmaElectronica are ordinary string properties. Serializing an
        /// instance with a field-based formatter includes the backing field of every property here,
        /// these two among them.
        /// </summary>
        public string Contrasena { get; set; }
        public string ImagenLogo { get; set; }
        public string RucPdf { get; set; }
        public string CedulaPdf { get; set; }
        public string FirmaElectronica { get; set; }
        public string ClaveFirmaElectronica { get; set; }
        public bool Activo { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
        /// <summary>
        /// FechaInicioFirma and FechaCaducidadFirma are nullable. Lifted comparisons such as
        /// `FechaCaducidadFirma &lt; DateTime.Now` return false when the value is null.
        /// </summary>
        public Nullable<System.DateTime> FechaInicioFirma { get; set; }
        public Nullable<System.DateTime> FechaCaducidadFirma { get; set; }
    }
    [System.Serializable()]
    public partial class tblCompaniaRecepcionParametros
    {
        public int idCompaniaRecepcionParametro { get; set; }
        /// <summary>
        /// idCompania is written in lower case here but as IdCompania elsewhere. C# names are
        /// case-sensitive, so code that matches properties by name must use this casing.
        /// </summary>
        public int idCompania { get; set; }
        public string Parametro { get; set; }
        public string Valor1 { get; set; }
        public string Valor2 { get; set; }
        public bool Activo { get; set; }
    }
    [System.Serializable()]
    public partial class tblComprobante
    {
        /// <summary>
        /// IdComprobante is long here but int on tblDashboardEstadoComprobante. Copying it across
        /// needs an explicit cast, and in an unchecked context a value above int.MaxValue wraps to
        /// a negative number.
        /// </summary>
        public long IdComprobante { get; set; }
        public int IdTipoComprobante { get; set; }
        public string Token { get; set; }
        public System.DateTime Fecha { get; set; }
        public System.DateTime FechaEnviado { get; set; }
        public string RucCompania { get; set; }
        public Nullable<int> Formato { get; set; }
        public string XmlCabecera { get; set; }
        public string XmlCabeceraAdicionales { get; set; }
        public string XmlCabeceraImpuestos { get; set; }
        public string XmlPagos { get; set; }
        public string XmlDetalle { get; set; }
        public string XmlDetalleAdicionales { get; set; }
        public string XmlDetalleImpuestos { get; set; }
        public Nullable<int> Version { get; set; }
        /// <summary>
        /// EstadoComprobante is a required int, while Formato and Version are nullable, so only the
        /// state defaults to 0 when unset.
        /// </summary>
        public int EstadoComprobante { get; set; }
        public bool Activo { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string XmlDatosGenerales { get; set; }
        public string XmlFirmado { get; set; }
        public string XmlAutorizado { get; set; }
        /// <summary>
        /// ValorTotal is Nullable&lt;decimal&gt;. LINQ Sum over Nullable&lt;decimal&gt; skips
        /// nulls, so { 10.5, null, 4 } sums to 14.5.
        /// </summary>
        public Nullable<decimal> ValorTotal { get; set; }
        public string IdentificacionComprador { get; set; }
        public string RazonSocialComprador { get; set; }
        public Nullable<int> IdCompania { get; set; }
        public string ImagenCodigoBarra { get; set; }
        public string RutaRide { get; set; }
        public string RutaXml { get; set; }
        public string CorreoComprador { get; set; }
        public Nullable<System.DateTime> FechaRecepcion { get; set; }
        public Nullable<System.DateTime> FechaAutorizacion { get; set; }
        public string NumeroAutorizacion { get; set; }
        public string Observacion { get; set; }
        public string TokenComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public Nullable<int> CorreoEnviado { get; set; }
        public Nullable<System.DateTime> FechaCorreoEnviado { get; set; }
        /// <summary>
        /// IntentoSRI is nullable, so incrementing with `IntentoSRI++` while it is null leaves it
        /// null instead of making it 1.
        /// </summary>
        public Nullable<int> IntentoSRI { get; set; }
        /// <summary>
        /// The five display fields are independent strings, and none of them is required or derived
        /// from another property.
        /// </summary>
        public string CampoVisualizacion1 { get; set; }
        public string CampoVisualizacion2 { get; set; }
        public string CampoVisualizacion3 { get; set; }
        public string CampoVisualizacion4 { get; set; }
        public string CampoVisualizacion5 { get; set; }
    }
    [System.Serializable()]
    public partial class tblDashboardEstadoComprobante
    {
        public int IdDashboard { get; set; }
        public int IdComprobante { get; set; }
        public int IdCompania { get; set; }
        public string Comprobante { get; set; }
        /// <summary>
        /// The status counters are plain ints, so an instance that never sets them shows 0 in every
        /// counter.
        /// </summary>
        public int Pendiente { get; set; }
        public int Distribuidos { get; set; }
        public int Recepcionados { get; set; }
        public int Erroneos { get; set; }
        public int Autorizados { get; set; }
        public string Identificacion { get; set; }
    }
    [System.Serializable()]
    public partial class tblEstablecimiento
    {
        public int IdEstablecimiento { get; set; }
        /// <summary>
        /// IdConfiguracionCredenciales can be null, while IdCompania is a required int that reads
        /// as 0 when unset.
        /// </summary>
        public Nullable<int> IdConfiguracionCredenciales { get; set; }
        public int IdCompania { get; set; }
        public string Establecimiento { get; set; }
        public string Descripcion { get; set; }
        public Nullable<int> IdEstado { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public Nullable<System.DateTime> FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
        public bool Activo { get; set; }
    }
}
