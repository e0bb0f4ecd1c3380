/*
 * Declares plain data classes, each a set of auto-implemented get/set properties with no logic,
 * constructors or validation. The six classes that carry IdComprobante (tblFactura,
 * tblNotaCredito, tblNotaDebito, tblRetencion, tblGuiaRemision, tblLiquidacionCompras) pair a long
 * key of their own with an int IdCompania and a string Ruc. tblUsuario, tblProducto, tblCompania
 * and the classes around them use int keys, and the int ids that point at them (IdCompania,
 * IdPerfil, IdProducto) have the same type. Every class is [Serializable] and partial. A new
 * instance starts with null strings, zero numbers, false bools, null for the Nullable properties
 * and DateTime.MinValue for the other dates until a caller fills it.
 */
using System;

namespace CALLEMEX.DLL
{
    // Entity classes of the model that the first commit names but does not hold; the properties
    // are those the code and the procedures use. Types that are only the element type of a DbSet
    // carry their key alone.
    [Serializable]
    public partial class tblFactura
    {
        /// <summary>
        /// The key is a long, so it can hold up to 9,223,372,036,854,775,807, compared with
        /// 2,147,483,647 for the int keys further down. Nothing here generates key values; they are
        /// whatever the caller assigns.
        /// </summary>
        public long IdFactura { get; set; }
        /// <summary>
        /// IdComprobante is a second long id next to IdFactura. Nothing in this class ties the two
        /// values together, so neither can stand in for the other.
        /// </summary>
        public long IdComprobante { get; set; }
        /// <summary>
        /// A string beside the long IdFactura, so it can keep values a long cannot, such as "0042"
        /// with its leading zeros or text with letters. It is null on a new instance.
        /// </summary>
        public string IdFacturaCliente { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        /// <summary>
        /// Not nullable. An instance whose FechaEmision was never set reads DateTime.MinValue with
        /// Kind Unspecified, which cannot be told apart from a stored value of that same date.
        /// </summary>
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string GuiaRemision { get; set; }
        /// <summary>
        /// The amounts are decimal, which keeps base-ten fractions exact: 0.10m + 0.20m equals
        /// 0.30m, while the same sum in double gives 0.30000000000000004. Decimal arithmetic that
        /// goes past about 7.9e28 throws OverflowException instead of wrapping.
        /// </summary>
        public decimal TotalSinImpuestos { get; set; }
        public decimal TotalDescuento { get; set; }
        public decimal Propina { get; set; }
        public decimal ImporteTotal { get; set; }
        public decimal ValorRetencionIva { get; set; }
        public decimal ValorRetencionRenta { get; set; }
        /// <summary>
        /// Moneda is a free string; nothing here limits its content or length.
        /// </summary>
        public string Moneda { get; set; }
        /// <summary>
        /// An int, the same type as tblCompania.IdCompania, so the two compare and assign without
        /// conversion.
        /// </summary>
        public int IdCompania { get; set; }
        public string Ruc { get; set; }
        /// <summary>
        /// Activo is false on a new instance, so an object built in code reads false until it is
        /// set explicitly.
        /// </summary>
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblFacturaDetalle
    {
        /// <summary>
        /// The key is long, while IdProducto below is int, the type of tblProducto.IdProducto.
        /// </summary>
        public long IdFacturaDetalle { get; set; }
        public string IdFacturaDetalleCliente { get; set; }
        public string CodigoPrincipal { get; set; }
        public string CodigoAuxiliar { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        /// <summary>
        /// Cantidad, PrecioUnitario, Descuento and PrecioTotalSinImpuesto are independent settable
        /// decimals. No property derives one from the others, so the stored total is whatever the
        /// filling code assigned, not a product of the other three.
        /// </summary>
        public decimal PrecioTotalSinImpuesto { get; set; }
        public int IdProducto { get; set; }
        /// <summary>
        /// A string next to the int IdProducto. The two are separate values and neither is computed
        /// from the other.
        /// </summary>
        public string IdProductoCliente { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaCredito
    {
        /// <summary>
        /// The first eight properties have the same types and order as in tblFactura. Only the key
        /// and client-id names differ (IdNotaCredito, IdNotaCreditoCliente).
        /// </summary>
        public long IdNotaCredito { get; set; }
        public long IdComprobante { get; set; }
        public string IdNotaCreditoCliente { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        /// <summary>
        /// CodigoDocumentoModificado and NumeroDocumentoModificado are strings, so their values
        /// keep any leading zeros or separators exactly as given.
        /// </summary>
        public string CodigoDocumentoModificado { get; set; }
        public string NumeroDocumentoModificado { get; set; }
        /// <summary>
        /// A second non-nullable DateTime that reads DateTime.MinValue until assigned. The matching
        /// property on tblNotaDebito is spelled FechaEmisionDocumentoSustento, so code handling
        /// both types cannot use one name for both.
        /// </summary>
        public DateTime FechaEmisionDocSustento { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        /// <summary>
        /// A stored decimal; nothing here computes it from TotalSinImpuestos or any other property.
        /// </summary>
        public decimal ValorModificacion { get; set; }
        public string Moneda { get; set; }
        public string Motivo { get; set; }
        public int IdCompania { get; set; }
        public string Ruc { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaCreditoDetalle
    {
        /// <summary>
        /// The code fields here are named CodigoInterno and CodigoAdicional, not CodigoPrincipal
        /// and CodigoAuxiliar as in tblFacturaDetalle. There is also no string product id beside
        /// IdProducto, so code handling both detail types cannot share property names for these.
        /// </summary>
        public long IdNotaCreditoDetalle { get; set; }
        public string IdNotaCreditoDetalleCliente { get; set; }
        public string CodigoInterno { get; set; }
        public string CodigoAdicional { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        public decimal PrecioTotalSinImpuesto { get; set; }
        public int IdProducto { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaCreditoAdicional
    {
        /// <summary>
        /// Nombre and Valor are both strings, so any number or date held in Valor must be parsed by
        /// its reader. tblNotaDebitoAdicional, tblRetencionAdicional, tblGuiaRemisionAdicional,
        /// tblGuiaRemisionDetalleAdicional and tblLiquidacionComprasAdicional declare the same
        /// three fields under their own key names.
        /// </summary>
        public long IdNotaCreditoAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaDebitoAdicional
    {
        public long IdNotaDebitoAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblRetencionAdicional
    {
        public long IdRetencionAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblGuiaRemisionAdicional
    {
        public long IdGuiaRemisionAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblGuiaRemisionDetalleAdicional
    {
        /// <summary>
        /// Same three fields as the other Adicional classes. No property here refers to a
        /// tblGuiaRemision key.
        /// </summary>
        public long IdGuiaRemisionDetalleAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblLiquidacionComprasAdicional
    {
        public long IdLiquidacionComprasAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaCreditoImpuesto
    {
        /// <summary>
        /// Codigo and CodigoPorcentaje are ints, so a code that arrives as text loses any leading
        /// zero: int.Parse("02") gives 2, and 2.ToString() gives "2", not "02".
        /// </summary>
        public long IdNotaCreditoImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        /// <summary>
        /// BaseImponible and Valor are separate stored decimals. This class holds no rate property,
        /// so Valor is not derived from BaseImponible here.
        /// </summary>
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaDebitoImpuesto
    {
        /// <summary>
        /// Same fields as tblNotaCreditoImpuesto, plus a decimal Tarifa between CodigoPorcentaje
        /// and BaseImponible. Nothing here checks that Valor agrees with BaseImponible and Tarifa.
        /// </summary>
        public long IdNotaDebitoImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaDebito
    {
        /// <summary>
        /// Compared with tblNotaCredito, this class has ValorTotal where that one has
        /// ValorModificacion, and it has no Moneda or Motivo property.
        /// </summary>
        public long IdNotaDebito { get; set; }
        public long IdComprobante { get; set; }
        public string IdNotaDebitoCliente { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string CodigoDocumentoModificado { get; set; }
        public string NumeroDocumentoModificado { get; set; }
        public DateTime FechaEmisionDocumentoSustento { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal ValorTotal { get; set; }
        public int IdCompania { get; set; }
        public string Ruc { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotaDebitoMotivo
    {
        public long IdNotaDebitoMotivo { get; set; }
        /// <summary>
        /// Razon and Valor are both strings. Any number held in Valor has to be parsed with an
        /// explicit culture: under a culture that uses "." as the group separator,
        /// decimal.Parse("1.50") yields 150 instead of 1.5.
        /// </summary>
        public string Razon { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblRetencion
    {
        public long IdRetencion { get; set; }
        public long IdComprobante { get; set; }
        public string IdRetencionCliente { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        /// <summary>
        /// The only class with IdComprobante that has no decimal property. PeriodoFiscal is a
        /// string, so its format is whatever the caller supplies.
        /// </summary>
        public string PeriodoFiscal { get; set; }
        public int IdCompania { get; set; }
        public string Ruc { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblRetencionImpuesto
    {
        public long IdRetencionImpuesto { get; set; }
        /// <summary>
        /// Codigo is an int, while CodigoRetencion and CodigoDocumentoSustento are strings, so
        /// comparing them needs an explicit conversion.
        /// </summary>
        public int Codigo { get; set; }
        public string CodigoRetencion { get; set; }
        public string CodigoDocumentoSustento { get; set; }
        public string NumeroDocumentoSustento { get; set; }
        public DateTime FechaEmisionDocumentoSustento { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal PorcentajeRetener { get; set; }
        /// <summary>
        /// BaseImponible, PorcentajeRetener and ValorRetenido are independent stored decimals;
        /// nothing here computes ValorRetenido from the other two.
        /// </summary>
        public decimal ValorRetenido { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblGuiaRemision
    {
        public long IdGuiaRemision { get; set; }
        public long IdComprobante { get; set; }
        public string IdGuiaRemisionCliente { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        /// <summary>
        /// This class has two DateTime properties and no FechaEmision. Both are non-nullable and
        /// set independently, so any ordering between FechaInicioTransporte and FechaFinTransporte
        /// is up to the code that fills them.
        /// </summary>
        public DateTime FechaInicioTransporte { get; set; }
        public DateTime FechaFinTransporte { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        /// <summary>
        /// Placa, RazonSocialTransportista and RucTransportista are plain strings held on the
        /// object itself, not ids of another class.
        /// </summary>
        public string Placa { get; set; }
        public string RazonSocialTransportista { get; set; }
        public string RucTransportista { get; set; }
        public string DireccionPartida { get; set; }
        public int IdCompania { get; set; }
        public string Ruc { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblLiquidacionCompras
    {
        public long IdLiquidacionCompras { get; set; }
        public long IdComprobante { get; set; }
        public string IdLiquidacionComprasCliente { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal TotalDescuento { get; set; }
        /// <summary>
        /// Shares TotalSinImpuestos, TotalDescuento and ImporteTotal with tblFactura and adds two
        /// decimals of its own. ImporteTotal is stored, not computed from the others.
        /// </summary>
        public decimal TotalImpuestoReembolso { get; set; }
        public decimal TotalBaseImponibleReembolso { get; set; }
        public decimal ImporteTotal { get; set; }
        public string Moneda { get; set; }
        public int IdCompania { get; set; }
        public string Ruc { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblLiquidacionComprasDetalle
    {
        /// <summary>
        /// There is no IdProducto property here, whereas tblFacturaDetalle and
        /// tblNotaCreditoDetalle both have one.
        /// </summary>
        public long IdLiquidacionComprasDetalle { get; set; }
        public string CodigoPrincipal { get; set; }
        public string CodigoAuxiliar { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        public decimal PrecioTotalSinImpuesto { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblUsuario
    {
        /// <summary>
        /// The key is an int. IdPerfil is an int matching tblPerfil.IdPerfil, and IdCompania is an
        /// int matching tblCompania.IdCompania.
        /// </summary>
        public int IdUsuario { get; set; }
        public string Cedula { get; set; }
        public string Nombres { get; set; }
        public string Apellidos { get; set; }
        public string Email { get; set; }
        public string Celular { get; set; }
        public string Usuario { get; set; }
        public int IdPerfil { get; set; }
        public int IdCompania { get; set; }
        public string UrlImagen { get; set; }
        /// <summary>
        /// An int rather than a bool, so it can hold anything from -2,147,483,648 to 2,147,483,647.
        /// Code that tests it has to decide which values count as set.
        /// </summary>
        public int ChkCambioPass { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblPerfil
    {
        public int IdPerfil { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblProducto
    {
        public int IdProducto { get; set; }
        public int IdCompania { get; set; }
        public string CodigoProducto { get; set; }
        public string CodigoAuxiliar { get; set; }
        public string Descripcion { get; set; }
        public decimal Precio { get; set; }
        /// <summary>
        /// Precio and Costo are independent decimals; nothing here keeps one above or below the
        /// other.
        /// </summary>
        public decimal Costo { get; set; }
        public int IdTipoProducto { get; set; }
        public int IdIva { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblCliente
    {
        public int IdCliente { get; set; }
        public int IdCompania { get; set; }
        public int IdTipoDocumento { get; set; }
        /// <summary>
        /// Documento is a string, so a value like "0912345678" keeps its leading zero, which a
        /// numeric type would drop.
        /// </summary>
        public string Documento { get; set; }
        public string RazonSocial { get; set; }
        public string Direccion { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblParametro
    {
        public int IdParametro { get; set; }
        public int IdTipoParametro { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Valor1 and Valor2 are both strings. Numbers or flags stored in them must be parsed by
        /// readers, and either one is null on a new instance.
        /// </summary>
        public string Valor1 { get; set; }
        public string Valor2 { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblCompania
    {
        public int IdCompania { get; set; }
        public int IdEmpresa { get; set; }
        public string Nombre { get; set; }
        public string RazonSocial { get; set; }
        public string Descripcion { get; set; }
        public string Direccion { get; set; }
        public string Responsable { get; set; }
        /// <summary>
        /// A string. The classes with IdComprobante carry their own Ruc string next to IdCompania,
        /// and nothing here keeps those copies in step with this value.
        /// </summary>
        public string Ruc { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Correo { get; set; }
        public int IdProvincia { get; set; }
        public int IdCanton { get; set; }
        /// <summary>
        /// EsContribuyente and EnviaCorreo are short rather than bool, so they hold -32,768 to
        /// 32,767. Nothing here limits them to 0 and 1, so readers must decide which values count
        /// as on.
        /// </summary>
        public short EsContribuyente { get; set; }
        public short EnviaCorreo { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblPuntoEmision
    {
        public int IdPuntoEmision { get; set; }
        public int IdEstablecimiento { get; set; }
        /// <summary>
        /// A string, so a value such as "001" keeps its leading zeros, which an int would reduce to
        /// 1. The Codigo strings of tblFormaPago and tblTipoComprobante behave the same way.
        /// </summary>
        public string PuntoEmision { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblFormaPago
    {
        public int IdFormaPago { get; set; }
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblCondicionTipoComprobante
    {
        public int IdCondicionTipoComprobante { get; set; }
        public string CondicionTipoComprobante { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblImpuesto
    {
        public int IdImpuesto { get; set; }
        public string Impuesto { get; set; }
        public string Descripcion { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblTipoComprobante
    {
        /// <summary>
        /// This class and tblEstadoComprobante have no Activo property, so queries that filter on
        /// Activo cannot be written against these two types.
        /// </summary>
        public int IdTipoComprobante { get; set; }
        public string Nombre { get; set; }
        public string Codigo { get; set; }
    }

    [Serializable]
    public partial class tblEstadoComprobante
    {
        public int IdEstadoComprobante { get; set; }
        public string Descripcion { get; set; }
    }

    [Serializable]
    public partial class tblTransporte
    {
        public int IdTransporte { get; set; }
        public string RazonSocialTrans { get; set; }
        public string IdentificacionTrans { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblNotificaciones
    {
        public int IdNotificacion { get; set; }
        public string Titulo { get; set; }
        public string Mensaje { get; set; }
        /// <summary>
        /// Nullable&lt;bool&gt; has three states and reads null on a new instance. A test like if
        /// (n.Activo) does not compile; code must use n.Activo == true or GetValueOrDefault(),
        /// which treats null as false.
        /// </summary>
        public Nullable<bool> Activo { get; set; }
        public int IdEstado { get; set; }
        /// <summary>
        /// FechaCreacion is non-nullable and reads DateTime.MinValue when unset. FechaModificacion
        /// is nullable, so it reads null when no value is given.
        /// </summary>
        public DateTime FechaCreacion { get; set; }
        public string UsuarioCreacion { get; set; }
        public Nullable<DateTime> FechaModificacion { get; set; }
        public string UsuarioModificacion { get; set; }
    }

    [Serializable]
    public partial class tblCompaniaTipoComprobante
    {
        public int IdCompaniaTipoComprobante { get; set; }
        public int IdCompania { get; set; }
        public int IdTipoComprobante { get; set; }
        /// <summary>
        /// A bool beside the strings RidePersonalizado and RideDefault. No property or logic here
        /// links the flag to either string. This class has no Activo.
        /// </summary>
        public bool ChkRidePersonalizado { get; set; }
        public string RidePersonalizado { get; set; }
        public string RideDefault { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionCompaniaTipoComprobante
    {
        /// <summary>
        /// Has the same IdCompania and IdTipoComprobante pair as tblCompaniaTipoComprobante, with
        /// an Activo flag instead of ChkRidePersonalizado and the two string fields.
        /// </summary>
        public int IdRecepcionCompaniaTipoComprobante { get; set; }
        public int IdCompania { get; set; }
        public int IdTipoComprobante { get; set; }
        public bool Activo { get; set; }
    }

    [Serializable]
    public partial class tblCanton
    {
        /// <summary>
        /// This and every class below holds one long property, named Id plus the class name without
        /// its tbl prefix. A long accepts an int by implicit widening, but going back needs an
        /// explicit cast such as (int)x.IdCanton, which silently wraps values above 2,147,483,647
        /// in an unchecked context.
        /// </summary>
        public long IdCanton { get; set; }
    }

    [Serializable]
    public partial class tblEmpresa
    {
        public long IdEmpresa { get; set; }
    }

    [Serializable]
    public partial class tblEstado
    {
        public long IdEstado { get; set; }
    }

    [Serializable]
    public partial class tblPais
    {
        public long IdPais { get; set; }
    }

    [Serializable]
    public partial class tblProvincia
    {
        public long IdProvincia { get; set; }
    }

    [Serializable]
    public partial class tblRol
    {
        public long IdRol { get; set; }
    }

    [Serializable]
    public partial class tblTipoDocumento
    {
        public long IdTipoDocumento { get; set; }
    }

    [Serializable]
    public partial class tblTipoParametro
    {
        public long IdTipoParametro { get; set; }
    }

    [Serializable]
    public partial class tblUsuarioSesion
    {
        public long IdUsuarioSesion { get; set; }
    }

    [Serializable]
    public partial class tblFacturaAdicional
    {
        public long IdFacturaAdicional { get; set; }
    }

    [Serializable]
    public partial class tblFacturaDetalleAdicional
    {
        public long IdFacturaDetalleAdicional { get; set; }
    }

    [Serializable]
    public partial class tblFacturaDetalleImpuesto
    {
        public long IdFacturaDetalleImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblFacturaPago
    {
        /// <summary>
        /// Because these classes are marked [Serializable], formatters that honor the attribute
        /// write every instance field, including the auto-property backing fields whose names come
        /// from the property names. Renaming a property therefore stops earlier serialized data
        /// from reading back into it.
        /// </summary>
        public long IdFacturaPago { get; set; }
    }

    [Serializable]
    public partial class tblNotaCreditoDetalleAdicional
    {
        public long IdNotaCreditoDetalleAdicional { get; set; }
    }

    [Serializable]
    public partial class tblNotaCreditoDetalleImpuesto
    {
        public long IdNotaCreditoDetalleImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblNotaDebitoPago
    {
        public long IdNotaDebitoPago { get; set; }
    }

    [Serializable]
    public partial class tblCodigoRetencion
    {
        public long IdCodigoRetencion { get; set; }
    }

    [Serializable]
    public partial class tblIva
    {
        public long IdIva { get; set; }
    }

    [Serializable]
    public partial class tblSecuencia
    {
        public long IdSecuencia { get; set; }
    }

    [Serializable]
    public partial class tblTipoComprobanteRetencion
    {
        public long IdTipoComprobanteRetencion { get; set; }
    }

    [Serializable]
    public partial class tblTipoFactura
    {
        public long IdTipoFactura { get; set; }
    }

    [Serializable]
    public partial class tblTipoProducto
    {
        public long IdTipoProducto { get; set; }
    }

    [Serializable]
    public partial class tblTipoRetencion
    {
        public long IdTipoRetencion { get; set; }
    }

    [Serializable]
    public partial class tblFirma
    {
        public long IdFirma { get; set; }
    }

    [Serializable]
    public partial class tblLiquidacionComprasDetalleAdicional
    {
        public long IdLiquidacionComprasDetalleAdicional { get; set; }
    }

    [Serializable]
    public partial class tblLiquidacionComprasDetalleImpuesto
    {
        public long IdLiquidacionComprasDetalleImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblLiquidacionComprasImpuesto
    {
        public long IdLiquidacionComprasImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblLiquidacionComprasPago
    {
        public long IdLiquidacionComprasPago { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionFactura
    {
        public long IdRecepcionFactura { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionFacturaAdicional
    {
        public long IdRecepcionFacturaAdicional { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionFacturaDetalle
    {
        public long IdRecepcionFacturaDetalle { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionFacturaDetalleAdicional
    {
        public long IdRecepcionFacturaDetalleAdicional { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionFacturaDetalleImpuesto
    {
        public long IdRecepcionFacturaDetalleImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionFacturaPago
    {
        public long IdRecepcionFacturaPago { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionGuiaRemision
    {
        public long IdRecepcionGuiaRemision { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionGuiaRemisionAdicional
    {
        public long IdRecepcionGuiaRemisionAdicional { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionGuiaRemisionDetalleAdicional
    {
        public long IdRecepcionGuiaRemisionDetalleAdicional { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaCredito
    {
        public long IdRecepcionNotaCredito { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaCreditoAdicional
    {
        public long IdRecepcionNotaCreditoAdicional { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaCreditoDetalle
    {
        public long IdRecepcionNotaCreditoDetalle { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaCreditoDetalleAdicional
    {
        public long IdRecepcionNotaCreditoDetalleAdicional { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaCreditoDetalleImpuesto
    {
        public long IdRecepcionNotaCreditoDetalleImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaCreditoImpuesto
    {
        public long IdRecepcionNotaCreditoImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaDebito
    {
        public long IdRecepcionNotaDebito { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaDebitoAdicional
    {
        public long IdRecepcionNotaDebitoAdicional { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaDebitoImpuesto
    {
        public long IdRecepcionNotaDebitoImpuesto { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaDebitoMotivo
    {
        public long IdRecepcionNotaDebitoMotivo { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionNotaDebitoPago
    {
        public long IdRecepcionNotaDebitoPago { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionRetencion
    {
        public long IdRecepcionRetencion { get; set; }
    }

    [Serializable]
    public partial class tblRecepcionRetencionAdicional
    {
        /// <summary>
        /// Every class here is partial, so another declaration with the same name in this namespace
        /// and assembly can add members. Declaring a property name that already exists in this part
        /// fails to compile.
        /// </summary>
        public long IdRecepcionRetencionAdicional { get; set; }
    }
}
