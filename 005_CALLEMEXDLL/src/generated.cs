/*
 * Declares record classes, one per result shape. Each is a Serializable partial class with only
 * public auto-properties and no logic, so an instance holds just the values of one row. Several
 * shapes repeat: most _Crear_ and _Modificar_ classes carry a nullable id and a message, and the
 * two comprobantes listing classes share twenty properties in the same order. Warning 1591, which
 * flags public members without XML comments, is turned off before the namespace and restored after
 * it.
 */
#pragma warning disable 1591

namespace CALLEMEX.DLL {
    using System;
    
    
    [System.Serializable()]
    public partial class spAnexoTransaccionalXML_Consultar_Result {
        
        /// <summary>
        /// This class holds only this one string, so each record carries a single text value.
        /// </summary>
        public string ATS {get; set;}
    }
    
    [System.Serializable()]
    public partial class spTorbeVex_Crear_Result {
        
        /// <summary>
        /// Codigo is a plain int and reads 0 when never set. In
        /// spComprobantes_TokenConsultar_Result it is Nullable&lt;int&gt; instead.
        /// </summary>
        public int Codigo {get; set;}
        
        public string Mensaje {get; set;}
        
        public int IdTorbeVex {get; set;}
        
        public int IdComprobante {get; set;}
    }
    
    [System.Serializable()]
    public partial class spTorbeVex_Distribuir_Result {
        
        public int Codigo {get; set;}
        
        public string Mensaje {get; set;}

        /// <summary>
        /// IdComprobante is int here but long in the listing classes, so copying from a listing row
        /// needs an explicit cast. Unchecked, that cast wraps any value above 2,147,483,647.
        /// </summary>
        public int IdComprobante { get; set; }
    }
    
    [System.Serializable()]
    public partial class spCliente_Crear_Result {
        
        /// <summary>
        /// Nullable, so read it through HasValue or ?? before using Value; Value throws
        /// InvalidOperationException when it is null.
        /// </summary>
        public Nullable<int> IDCLIENTE {get; set;}
        
        /// <summary>
        /// Upper-case MENSAJE here and Mensaje in other classes are different identifiers to C#, so
        /// code reading these results must match each class's casing.
        /// </summary>
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCliente_Modificar_Result {
        
        public Nullable<int> IDCLIENTE {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompaniasCredenciales_Consultar_Result {
        
        /// <summary>
        /// IdCompaniaCredencial is a plain int, while IdCompania in the same class is nullable.
        /// </summary>
        public int IdCompaniaCredencial {get; set;}
        
        public Nullable<int> IdCompania {get; set;}
        
        public string ImagenLogo {get; set;}
        
        public string FirmaElectronica {get; set;}
        
        public string Ruc {get; set;}
        
        public string RucPdf {get; set;}
        
        public string CedulaPdf {get; set;}
        
        public string CedulaAdicional {get; set;}
        
        public string Contrasena {get; set;}
        
        public string ClaveFirmaElectronica {get; set;}
        
        public bool Activo {get; set;}
        
        public Nullable<System.DateTime> FechaInicioFirma {get; set;}
        
        /// <summary>
        /// Comparisons with these nullable dates return false when the value is null. For example,
        /// FechaCaducidadFirma &lt; DateTime.Now is false for a null date, so an empty date never
        /// counts as past.
        /// </summary>
        public Nullable<System.DateTime> FechaCaducidadFirma {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompaniasCredenciales_Crear_Result {
        
        public Nullable<int> IDCOMPANIACREDENCIAL {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompaniasCredenciales_Modificar_Result {
        
        public Nullable<int> IDCOMPANIACREDENCIAL {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompaniasTipoComprobante_Consultar_Result {
        
        public int IdCompaniaTipoComprobante {get; set;}
        
        public int IdCompania {get; set;}
        
        public int IdTipoComprobante {get; set;}
        
        public string TipoComprobante {get; set;}
        
        public bool ChkRidePersonalizado {get; set;}
        
        /// <summary>
        /// The flag and the string are independent properties; nothing in the class stops
        /// RidePersonalizado from being set while ChkRidePersonalizado is false.
        /// </summary>
        public string RidePersonalizado {get; set;}
        
        public bool Activo {get; set;}
        
        public string RideDefault { get; set; }
    }
    
    [System.Serializable()]
    public partial class spCompaniasTipoComprobante_Crear_Result {
        
        public Nullable<int> IDCOMPANIACOMPROBANTE {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompaniasTipoComprobante_Modificar_Result {
        
        public Nullable<int> IDCOMPANIATIPOCOMPROBANTE {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompaniasTipoComprobante_TokenConsultar_Result {
        
        public int CodigoRespuesta {get; set;}
        
        public string MensajeRespuesta {get; set;}
        
        /// <summary>
        /// TipoComprobantes is a single string despite the plural name, so any list it holds
        /// arrives packed in one value.
        /// </summary>
        public string TipoComprobantes {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompanias_Crear_Result {
        
        public Nullable<int> IDCOMPANIA {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCompanias_Modificar_Result {
        
        /// <summary>
        /// Unlike the other _Modificar_ classes, this id is a non-nullable int, so an unset value
        /// reads 0 instead of null.
        /// </summary>
        public int IdCompania {get; set;}
        
        public string Mensaje {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantesCliente_Consultar_Result {
        
        /// <summary>
        /// Ids of comprobantes are long in both listing classes and in the reports' IdComprobante
        /// filter.
        /// </summary>
        public long IdComprobante {get; set;}
        
        public int IdTipoComprobante {get; set;}
        
        public string TipoComprobante {get; set;}
        
        public System.DateTime Fecha {get; set;}
        
        /// <summary>
        /// Non-nullable DateTime, so an unset value reads default(DateTime) rather than null.
        /// </summary>
        public System.DateTime FechaEnviado {get; set;}
        
        public string RucCompania {get; set;}
        
        public string Compania {get; set;}
        
        public string NumeroComprobante {get; set;}
        
        /// <summary>
        /// decimal keeps amounts exact, so totals summed from these rows have no binary rounding.
        /// </summary>
        public decimal ValorTotal {get; set;}
        
        public string IdentificacionComprador {get; set;}
        
        public string RazonSocialComprador {get; set;}
        
        public string CorreoComprador {get; set;}
        
        public string RutaRide {get; set;}
        
        public string RutaXml {get; set;}
        
        /// <summary>
        /// In the listing classes the state comes as IdEstadoComprobante (int) plus
        /// EstadoComprobante (string). The two status classes reuse the name EstadoComprobante for
        /// an int.
        /// </summary>
        public int IdEstadoComprobante {get; set;}
        
        public string EstadoComprobante {get; set;}
        
        public int IdCompania {get; set;}
        
        public string TokenComprobante {get; set;}
        
        public string Token {get; set;}
        
        public string NumeroAutorizacion { get; set; }

    }
    
    [System.Serializable()]
    public partial class spComprobantesCorreosPendientes_Consultar_Result {
        
        /// <summary>
        /// Carries three of the listing columns with the same names and types.
        /// </summary>
        public long IdComprobante {get; set;}
        
        public string TokenComprobante {get; set;}
        
        public string CorreoComprador {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantesResumen_Consultar_Result {
        
        public string Compania {get; set;}
        
        public string TipoComprobante {get; set;}
        
        public string Estado {get; set;}
        
        /// <summary>
        /// CONTEO is nullable; LINQ Sum over int? skips nulls, so counts of 3, null and 5 sum to 8.
        /// </summary>
        public Nullable<int> CONTEO {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantesRutas_Consultar_Result {
        
        public string RutaRide {get; set;}
        
        public string RutaXml {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantes_Consultar_Result {
        
        public long IdComprobante {get; set;}
        
        public int IdTipoComprobante {get; set;}
        
        public string TipoComprobante {get; set;}
        
        public System.DateTime Fecha {get; set;}
        
        public System.DateTime FechaEnviado {get; set;}
        
        public string RucCompania {get; set;}
        
        public string Compania {get; set;}
        
        public string NumeroComprobante {get; set;}
        
        public decimal ValorTotal {get; set;}
        
        public string IdentificacionComprador {get; set;}
        
        public string RazonSocialComprador {get; set;}
        
        public string CorreoComprador {get; set;}
        
        public string RutaRide {get; set;}
        
        public string RutaXml {get; set;}
        
        public int IdEstadoComprobante {get; set;}
        
        public string EstadoComprobante {get; set;}
        
        public int IdCompania {get; set;}
        
        public string TokenComprobante {get; set;}
        
        public string Token {get; set;}
        
        public string NumeroAutorizacion {get; set;}
        
        /// <summary>
        /// The first twenty properties match spComprobantesCliente_Consultar_Result in name, type
        /// and order. ClaveAcceso and ImagenCompania are the only additions.
        /// </summary>
        public string ClaveAcceso {get; set;}
        
        public string ImagenCompania {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantes_Distribuir_Result {
        
        /// <summary>
        /// All four numeric members of this class are nullable, so each needs its own null check.
        /// </summary>
        public Nullable<int> NumeroError {get; set;}
        
        public Nullable<int> SeveridadError {get; set;}
        
        public Nullable<int> EstadoErrorNumero {get; set;}
        
        public string NombreProcedimientoError {get; set;}
        
        public Nullable<int> LineaError {get; set;}
        
        public string MensajeError {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantes_Registrar_Result {
        
        public int Codigo {get; set;}
        
        public string Mensaje {get; set;}
        
        /// <summary>
        /// The id is nullable here even though Codigo is not, so a record can carry a code with no
        /// id.
        /// </summary>
        public Nullable<int> IdComprobante {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantes_StatusClaveAcceso_Result {
        
        public int EstadoComprobante {get; set;}
        
        public string Observacion {get; set;}
        
        /// <summary>
        /// FechaAutorizacion is non-nullable, so a record with no date still holds
        /// default(DateTime).
        /// </summary>
        public System.DateTime FechaAutorizacion {get; set;}
        
        public string NumeroAutorizacion {get; set;}
        
        /// <summary>
        /// Matches spComprobantes_Status_Result member for member and adds only IdComprobante.
        /// </summary>
        public int IdComprobante {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantes_Status_Result {
        
        public int EstadoComprobante {get; set;}
        
        public string Observacion {get; set;}
        
        public System.DateTime FechaAutorizacion {get; set;}
        
        public string NumeroAutorizacion {get; set;}
    }
    
    [System.Serializable()]
    public partial class spComprobantes_TokenConsultar_Result {
        
        public Nullable<int> Codigo {get; set;}
        
        public string Respuesta {get; set;}
        
        public Nullable<int> IdTipoComprobante {get; set;}
        
        public Nullable<int> IdComprobante {get; set;}
        
        public Nullable<int> IdDocumento {get; set;}
        
        public string ClaveAcceso {get; set;}
        
        /// <summary>
        /// IdCompania is the only non-nullable numeric member of this class; the other four numbers
        /// are Nullable&lt;int&gt;.
        /// </summary>
        public int IdCompania {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCondicionTipoComprobante_Consultar_Result {
        
        public int IdCondicionTipoComprobante {get; set;}
        
        public string CondicionTipoComprobante {get; set;}
        
        public string Descripcion {get; set;}
        
        public int IdEstado {get; set;}
        
        /// <summary>
        /// IdEstado and Activo are separate values, so a record can have either without the other
        /// agreeing.
        /// </summary>
        public bool Activo {get; set;}
        
        public System.DateTime FechaCreacion {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCondicionTipoComprobante_Crear_Result {
        
        public Nullable<int> IDCONDICIONTIPOCOMPROBANTE {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCondicionTipoComprobante_Modificar_Result {
        
        public Nullable<int> IDCONDICIONTIPOCOMPROBANTE {get; set;}
        
        public string MENSAJE {get; set;}
    }
    
    [System.Serializable()]
    public partial class spCorreoEstablecimiento_Cambiar_Result {
        
        /// <summary>
        /// The only member of this class is a nullable int, so a record may carry no value at all.
        /// </summary>
        public Nullable<int> MAILRESPUESTA {get; set;}
    }
}
#pragma warning restore 1591
