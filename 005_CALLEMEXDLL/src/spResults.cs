/*
 * Plain data-carrying rows with no logic: every class here is a [Serializable] partial class made
 * only of public get/set auto-properties, so whatever reads a result fills one instance per row
 * and callers only read the values back. No state is shared and no call order is needed; the
 * classes are independent of one another. Several repeat the same column set (document header,
 * line detail, line tax, document tax, payment, flat report row), but with small differences in
 * names and nullability that matter when values are copied between them. Property types carry the
 * rules: long ids for document rows, int ids for catalog rows, decimal amounts, DateTime? where a
 * date may be absent.
 */
using System;

namespace CALLEMEX.DLL
{
    // Result classes of the procedures that the first commit calls but does not declare; each
    // holds the columns its procedure returns.
    [Serializable]
    public partial class spAnexoTransaccional_Consultar_Result
    {
    }

    [Serializable]
    public partial class spCantones_Consultar_Result
    {
        /// <summary>
        /// IdCanton and IdProvincia are plain ints with no check, so a new instance holds 0 in both
        /// until set. IdProvincia has the same type as IdProvincia on spCompanias_Consultar_Result,
        /// so values from the two classes compare directly without conversion.
        /// </summary>
        public int IdCanton { get; set; }
        public int IdProvincia { get; set; }
        public string Nombre { get; set; }
    }

    [Serializable]
    public partial class spCliente_Consultar_Result
    {
        /// <summary>
        /// Both this row's ids are int, so they compare directly with the int IdCompania on the
        /// company and product rows. Unlike the document-row ids further down, which are long, they
        /// need no cast.
        /// </summary>
        public int IdCliente { get; set; }
        public int IdCompania { get; set; }
        /// <summary>
        /// The row carries the numeric IdTipoDocumento and the text TipoDocumento as two separate
        /// properties. Nothing in the class ties them together, so setting one leaves the other
        /// unchanged and the two can disagree.
        /// </summary>
        public int IdTipoDocumento { get; set; }
        public string TipoDocumento { get; set; }
        /// <summary>
        /// Documento is a string, not a number, so leading zeros survive: "0123" stays "0123",
        /// whereas int.Parse would give 123. A 13-digit value would also exceed int's maximum of
        /// 2,147,483,647, which a string avoids.
        /// </summary>
        public string Documento { get; set; }
        public string RazonSocial { get; set; }
        public string Direccion { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
        /// <summary>
        /// IdEstado is an ordinary int with no range check or meaning attached here, so any int
        /// that a row supplies is accepted as is.
        /// </summary>
        public int IdEstado { get; set; }
    }

    [Serializable]
    public partial class spCompanias_Consultar_Result
    {
        /// <summary>
        /// IdEmpresa has the same int type as IdEmpresa on spEmpresas_Consultar_Result, so the two
        /// can be compared or joined in memory without conversion.
        /// </summary>
        public int IdCompania { get; set; }
        public int IdEmpresa { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string Direccion { get; set; }
        public string Responsable { get; set; }
        /// <summary>
        /// Ruc, the phone numbers and Correo are strings, so formatting characters and leading
        /// zeros are kept exactly as the row delivers them.
        /// </summary>
        public string Ruc { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Correo { get; set; }
        public string Token { get; set; }
        public int IdProvincia { get; set; }
        public int IdCanton { get; set; }
        /// <summary>
        /// EsContribuyente and EnviaCorreo are short (16-bit, range -32,768 to 32,767), not bool.
        /// Callers must test them numerically, for example EnviaCorreo == 1. A value such as 2 is
        /// representable and would not count as 1.
        /// </summary>
        public short EsContribuyente { get; set; }
        public short EnviaCorreo { get; set; }
        public int IdEstado { get; set; }
    }

    [Serializable]
    public partial class spEmpresas_Consultar_Result
    {
        /// <summary>
        /// A two-column catalog row: an int id and its Nombre string.
        /// </summary>
        public int IdEmpresa { get; set; }
        public string Nombre { get; set; }
    }

    [Serializable]
    public partial class spFacturasDetalleImpuesto_Consultar_Result
    {
        /// <summary>
        /// These ids are long (64-bit). Assigning one to an int needs an explicit cast. In an
        /// unchecked context, 3,000,000,000 cast to int wraps to -1,294,967,296, so narrowing can
        /// silently corrupt an id.
        /// </summary>
        public long IdFacturaDetalleImpuesto { get; set; }
        public long IdFacturaDetalle { get; set; }
        /// <summary>
        /// Codigo and CodigoPorcentaje are ints here, while Codigo on
        /// spTipoComprobante_Consultar_Result is a string. Matching across the two needs
        /// conversion: 1.ToString() gives "1", not "01".
        /// </summary>
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        /// <summary>
        /// Tarifa, BaseImponible and Valor are decimal, which holds base-10 fractions exactly: 0.1m
        /// + 0.2m equals 0.3m, whereas the same sum in double is 0.30000000000000004. Nothing in
        /// the class derives Valor from the other two; each is set independently.
        /// </summary>
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spFacturasDetalle_Consultar_Result
    {
        /// <summary>
        /// This detail row carries only its own id and no header id. The link to the line's taxes
        /// runs the other way, through IdFacturaDetalle on
        /// spFacturasDetalleImpuesto_Consultar_Result.
        /// </summary>
        public long IdFacturaDetalle { get; set; }
        public string CodigoPrincipal { get; set; }
        public string CodigoAuxiliar { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Cantidad, PrecioUnitario, Descuento and PrecioTotalSinImpuesto are independent decimals
        /// with no computed property. A row with 2, 10.50, 1.00 and 20.00 keeps exactly those
        /// values and is never recalculated here.
        /// </summary>
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        public decimal PrecioTotalSinImpuesto { get; set; }
    }

    [Serializable]
    public partial class spFacturasPago_Consultar_Result
    {
        public long IdFacturaPago { get; set; }
        /// <summary>
        /// FormaPago is a string and Total a decimal. Plazo is an int kept apart from UnidadTiempo,
        /// so the number carries no unit of its own; the two are read as a pair.
        /// </summary>
        public string FormaPago { get; set; }
        public decimal Total { get; set; }
        public int Plazo { get; set; }
        public string UnidadTiempo { get; set; }
    }

    [Serializable]
    public partial class spFacturas_Consultar_Result
    {
        /// <summary>
        /// IdFactura and IdComprobante are two separate long ids on one row. Neither is derived
        /// from the other, so code that needs the comprobante id must read IdComprobante, not
        /// IdFactura.
        /// </summary>
        public long IdFactura { get; set; }
        public long IdComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        /// <summary>
        /// FechaAutorizacion is DateTime?, so a row may leave it null. Reading .Value on a null
        /// throws InvalidOperationException; HasValue or GetValueOrDefault avoid that.
        /// </summary>
        public DateTime? FechaAutorizacion { get; set; }
        /// <summary>
        /// Ambiente and TipoEmision are plain ints with no range check here.
        /// </summary>
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        /// <summary>
        /// Establecimiento, PuntoEmision and Secuencial are strings, so zero padding survives.
        /// "001", "002" and "000000123" joined with "-" give "001-002-000000123", whereas ints
        /// would collapse to 1, 2 and 123.
        /// </summary>
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        /// <summary>
        /// FechaEmision is a non-nullable DateTime. A new instance holds DateTime.MinValue until it
        /// is set, and the property cannot represent a missing date.
        /// </summary>
        public DateTime FechaEmision { get; set; }
        /// <summary>
        /// ContribuyenteEspecial and ObligadoContabilidad are strings here, unlike the short flags
        /// on the company row, so they compare as text, not numbers.
        /// </summary>
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionComprador { get; set; }
        public string IdentificacionComprador { get; set; }
        public string RazonSocialComprador { get; set; }
        public string DireccionComprador { get; set; }
        public string GuiaRemision { get; set; }
        /// <summary>
        /// The four totals are separate decimals. ImporteTotal is not computed from
        /// TotalSinImpuestos, TotalDescuento or Propina inside this class.
        /// </summary>
        public decimal TotalSinImpuestos { get; set; }
        public decimal TotalDescuento { get; set; }
        public decimal Propina { get; set; }
        public decimal ImporteTotal { get; set; }
        public string Moneda { get; set; }
    }

    [Serializable]
    public partial class spGuiasRemision_Consultar_Result
    {
        /// <summary>
        /// Same header columns as the invoice up to ObligadoContabilidad. After that come transport
        /// columns instead of buyer columns and totals, so code shared across headers must stop at
        /// the common prefix.
        /// </summary>
        public long IdGuiaRemision { get; set; }
        public long IdComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string DireccionPartida { get; set; }
        public string RazonSocialTransportista { get; set; }
        public string TipoIdentificacionTransportista { get; set; }
        public string RucTransportista { get; set; }
        /// <summary>
        /// FechaInicioTransporte and FechaFinTransporte are non-nullable here but DateTime? on
        /// spRecepcionGuiasRemision_Consultar_Result. Copying from that class into this one must
        /// handle null first, or .Value throws.
        /// </summary>
        public DateTime FechaInicioTransporte { get; set; }
        public DateTime FechaFinTransporte { get; set; }
        public string Placa { get; set; }
    }

    [Serializable]
    public partial class spLiquidacionComprasDetalleImpuesto_Consultar_Result
    {
        /// <summary>
        /// Same shape and property types as the invoice line-tax row, with Liquidacion-named ids.
        /// Copying between the two matches every property except the two id names.
        /// </summary>
        public long IdLiquidacionComprasDetalleImpuesto { get; set; }
        public long IdLiquidacionComprasDetalle { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spLiquidacionComprasDetalle_Consultar_Result
    {
        /// <summary>
        /// Same columns as the invoice detail row, including CodigoPrincipal and CodigoAuxiliar,
        /// with only the id renamed.
        /// </summary>
        public long IdLiquidacionComprasDetalle { get; set; }
        public string CodigoPrincipal { get; set; }
        public string CodigoAuxiliar { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        public decimal PrecioTotalSinImpuesto { get; set; }
    }

    [Serializable]
    public partial class spLiquidacionComprasImpuesto_Consultar_Result
    {
        /// <summary>
        /// Document-level tax row: it has no detail id and no Tarifa, unlike
        /// spLiquidacionComprasDetalleImpuesto_Consultar_Result, so a rate must come from elsewhere
        /// if needed.
        /// </summary>
        public long IdLiquidacionComprasImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spLiquidacionComprasPago_Consultar_Result
    {
        /// <summary>
        /// Payment row with the same five-property shape as the invoice payment row; only the id
        /// name differs.
        /// </summary>
        public long IdLiquidacionComprasPago { get; set; }
        public string FormaPago { get; set; }
        public decimal Total { get; set; }
        public int Plazo { get; set; }
        public string UnidadTiempo { get; set; }
    }

    [Serializable]
    public partial class spNotasCreditoDetalleImpuesto_Consultar_Result
    {
        /// <summary>
        /// Credit-note line tax with the same shape as the invoice line tax; IdNotaCreditoDetalle
        /// links it to the detail row's id.
        /// </summary>
        public long IdNotaCreditoDetalleImpuesto { get; set; }
        public long IdNotaCreditoDetalle { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spNotasCreditoDetalle_Consultar_Result
    {
        public long IdNotaCreditoDetalle { get; set; }
        /// <summary>
        /// The codes here are CodigoInterno and CodigoAdicional, not CodigoPrincipal and
        /// CodigoAuxiliar as on invoice details. Any name-based copy between the two detail shapes
        /// will leave these unset.
        /// </summary>
        public string CodigoInterno { get; set; }
        public string CodigoAdicional { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        public decimal PrecioTotalSinImpuesto { get; set; }
    }

    [Serializable]
    public partial class spNotasCreditoImpuesto_Consultar_Result
    {
        /// <summary>
        /// Like the other document-level tax rows, this one has no Tarifa property.
        /// </summary>
        public long IdNotaCreditoImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spNotasCredito_Consultar_Result
    {
        public long IdNotaCredito { get; set; }
        public long IdComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionComprador { get; set; }
        public string IdentificacionComprador { get; set; }
        public string RazonSocialComprador { get; set; }
        /// <summary>
        /// CodigoDocumentoModificado and NumeroDocumentoModificado are strings that keep padding.
        /// The matching date is named FechaEmisionDocSustento here, while the debit-note rows spell
        /// it FechaEmisionDocumentoSustento, so the two do not match by name.
        /// </summary>
        public string CodigoDocumentoModificado { get; set; }
        public string NumeroDocumentoModificado { get; set; }
        public DateTime? FechaEmisionDocSustento { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        /// <summary>
        /// The amount here is ValorModificacion; the debit-note header uses ValorTotal instead, so
        /// code reading either header must pick the right one.
        /// </summary>
        public decimal ValorModificacion { get; set; }
        public string Moneda { get; set; }
        /// <summary>
        /// Motivo exists only on credit-note headers; the debit-note header has no such column.
        /// </summary>
        public string Motivo { get; set; }
    }

    [Serializable]
    public partial class spNotasDebitoImpuesto_Consultar_Result
    {
        public long IdNotaDebitoImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        /// <summary>
        /// This document-level tax row includes Tarifa, unlike the credit-note and
        /// purchase-settlement document tax rows, which lack it.
        /// </summary>
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spNotasDebitoPago_Consultar_Result
    {
        /// <summary>
        /// Payment row with the same five-property shape as the other payment rows.
        /// </summary>
        public long IdNotaDebitoPago { get; set; }
        public string FormaPago { get; set; }
        public decimal Total { get; set; }
        public int Plazo { get; set; }
        public string UnidadTiempo { get; set; }
    }

    [Serializable]
    public partial class spNotasDebito_Consultar_Result
    {
        public long IdNotaDebito { get; set; }
        public long IdComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionComprador { get; set; }
        public string IdentificacionComprador { get; set; }
        public string RazonSocialComprador { get; set; }
        public string CodigoDocumentoModificado { get; set; }
        public string NumeroDocumentoModificado { get; set; }
        /// <summary>
        /// Spelled FechaEmisionDocumentoSustento on this row, unlike the credit-note rows, and
        /// nullable like them.
        /// </summary>
        public DateTime? FechaEmisionDocumentoSustento { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal ValorTotal { get; set; }
    }

    [Serializable]
    public partial class spParametros_Consultar_Result
    {
        public int IdParametro { get; set; }
        public int IdTipoParametro { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Valor1 and Valor2 are strings, so numeric settings need parsing. Parsing is
        /// culture-sensitive: decimal.Parse("12.5", CultureInfo.InvariantCulture) gives 12.5, while
        /// a culture using a comma separator reads "12.5" differently.
        /// </summary>
        public string Valor1 { get; set; }
        public string Valor2 { get; set; }
        public int IdEstado { get; set; }
    }

    [Serializable]
    public partial class spPerfiles_Consultar_Result
    {
        /// <summary>
        /// Profile catalog row with an int id, text fields and an int IdEstado.
        /// </summary>
        public int IdPerfil { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public int IdEstado { get; set; }
    }

    [Serializable]
    public partial class spProducto_Consultar_Result
    {
        public int IdProducto { get; set; }
        public int IdCompania { get; set; }
        public string CodigoProducto { get; set; }
        public string CodigoAuxiliar { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Precio and Costo are independent decimals; nothing here requires Precio to be at least
        /// Costo.
        /// </summary>
        public decimal Precio { get; set; }
        public decimal Costo { get; set; }
        public int IdTipoProducto { get; set; }
        /// <summary>
        /// IdIva, Tarifa and CodigoPorcentaje are carried side by side as separate values. The
        /// class does not keep them consistent, so changing one leaves the others as they were.
        /// </summary>
        public int IdIva { get; set; }
        public int IdEstado { get; set; }
        public decimal Tarifa { get; set; }
        public int CodigoPorcentaje { get; set; }
    }

    [Serializable]
    public partial class spRecepcionFacturasDetalleImpuesto_Consultar_Result
    {
        /// <summary>
        /// Received-invoice line tax, with the same shape as the emitted one.
        /// </summary>
        public long IdRecepcionFacturaDetalleImpuesto { get; set; }
        public long IdRecepcionFacturaDetalle { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spRecepcionFacturasDetalle_Consultar_Result
    {
        /// <summary>
        /// Same columns as the emitted invoice detail row, with a reception-named id.
        /// </summary>
        public long IdRecepcionFacturaDetalle { get; set; }
        public string CodigoPrincipal { get; set; }
        public string CodigoAuxiliar { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        public decimal PrecioTotalSinImpuesto { get; set; }
    }

    [Serializable]
    public partial class spRecepcionFacturasPago_Consultar_Result
    {
        /// <summary>
        /// Payment row with the same shape as the other payment rows.
        /// </summary>
        public long IdRecepcionFacturaPago { get; set; }
        public string FormaPago { get; set; }
        public decimal Total { get; set; }
        public int Plazo { get; set; }
        public string UnidadTiempo { get; set; }
    }

    [Serializable]
    public partial class spRecepcionFacturas_Consultar_Result
    {
        public long IdRecepcionFactura { get; set; }
        /// <summary>
        /// Received documents use IdRecepcionComprobante where emitted ones use IdComprobante. Code
        /// handling both must read the property by its own name; there is no shared property.
        /// </summary>
        public long IdRecepcionComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionComprador { get; set; }
        public string IdentificacionComprador { get; set; }
        public string RazonSocialComprador { get; set; }
        /// <summary>
        /// Unlike the emitted invoice header, this header has no GuiaRemision property.
        /// </summary>
        public string DireccionComprador { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal TotalDescuento { get; set; }
        public decimal Propina { get; set; }
        public decimal ImporteTotal { get; set; }
        public string Moneda { get; set; }
    }

    [Serializable]
    public partial class spRecepcionGuiasRemision_Consultar_Result
    {
        public long IdRecepcionGuiaRemision { get; set; }
        public long IdRecepcionComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string DireccionPartida { get; set; }
        public string RazonSocialTransportista { get; set; }
        public string TipoIdentificacionTransportista { get; set; }
        public string RucTransportista { get; set; }
        /// <summary>
        /// Transport dates are nullable on this received row, though not on the emitted guide.
        /// </summary>
        public DateTime? FechaInicioTransporte { get; set; }
        public DateTime? FechaFinTransporte { get; set; }
        public string Placa { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result
    {
        public long IdRecepcionNotaCreditoDetalleImpuesto { get; set; }
        public long IdRecepcionNotaCreditoDetalle { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasCreditoDetalle_Consultar_Result
    {
        public long IdRecepcionNotaCreditoDetalle { get; set; }
        /// <summary>
        /// The received credit-note detail also uses CodigoInterno and CodigoAdicional, matching
        /// the emitted credit-note detail rather than the invoice detail.
        /// </summary>
        public string CodigoInterno { get; set; }
        public string CodigoAdicional { get; set; }
        public string Descripcion { get; set; }
        public decimal Cantidad { get; set; }
        public decimal PrecioUnitario { get; set; }
        public decimal Descuento { get; set; }
        public decimal PrecioTotalSinImpuesto { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasCreditoImpuesto_Consultar_Result
    {
        /// <summary>
        /// Document-level tax without Tarifa, as on the emitted credit-note tax row.
        /// </summary>
        public long IdRecepcionNotaCreditoImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasCredito_Consultar_Result
    {
        public long IdRecepcionNotaCredito { get; set; }
        public long IdRecepcionComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionComprador { get; set; }
        public string IdentificacionComprador { get; set; }
        public string RazonSocialComprador { get; set; }
        public string CodigoDocumentoModificado { get; set; }
        public string NumeroDocumentoModificado { get; set; }
        /// <summary>
        /// Nullable date with the short FechaEmisionDocSustento spelling, as on the emitted credit
        /// note.
        /// </summary>
        public DateTime? FechaEmisionDocSustento { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal ValorModificacion { get; set; }
        public string Moneda { get; set; }
        public string Motivo { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoAdicional_Consultar_Result
    {
        public long IdRecepcionNotaDebitoAdicional { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// Here Valor is a string paired with Nombre, whereas the Motivo row below has a decimal
        /// Valor. Same name, different types, so they cannot be assigned to each other.
        /// </summary>
        public string Valor { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoImpuesto_Consultar_Result
    {
        public long IdRecepcionNotaDebitoImpuesto { get; set; }
        public int Codigo { get; set; }
        public int CodigoPorcentaje { get; set; }
        public decimal Tarifa { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoMotivo_Consultar_Result
    {
        public long IdRecepcionNotaDebitoMotivo { get; set; }
        /// <summary>
        /// Razon is text and Valor a decimal amount.
        /// </summary>
        public string Razon { get; set; }
        public decimal Valor { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoPago_Consultar_Result
    {
        /// <summary>
        /// Payment row with the same shape as the other payment rows.
        /// </summary>
        public long IdRecepcionNotaDebitoPago { get; set; }
        public string FormaPago { get; set; }
        public decimal Total { get; set; }
        public int Plazo { get; set; }
        public string UnidadTiempo { get; set; }
    }

    [Serializable]
    public partial class spRecepcionNotasDebito_Consultar_Result
    {
        public long IdRecepcionNotaDebito { get; set; }
        public long IdRecepcionComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionComprador { get; set; }
        public string IdentificacionComprador { get; set; }
        public string RazonSocialComprador { get; set; }
        public string CodigoDocumentoModificado { get; set; }
        public string NumeroDocumentoModificado { get; set; }
        /// <summary>
        /// Nullable and spelled FechaEmisionDocumentoSustento, as on the emitted debit-note header.
        /// </summary>
        public DateTime? FechaEmisionDocumentoSustento { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal ValorTotal { get; set; }
    }

    [Serializable]
    public partial class spRecepcionRechazarComprobantes_Consultar_Result
    {
        public long IdRecepcionComprobante { get; set; }
        public int IdTipoComprobante { get; set; }
        public string TipoComprobante { get; set; }
        /// <summary>
        /// Fecha is DateTime? but FechaEnviado is a non-nullable DateTime, so only FechaEnviado is
        /// guaranteed to hold a value; a new instance holds DateTime.MinValue there.
        /// </summary>
        public DateTime? Fecha { get; set; }
        public DateTime FechaEnviado { get; set; }
        public string RucCompania { get; set; }
        public string Compania { get; set; }
        public string NumeroComprobante { get; set; }
        public decimal ValorTotal { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public string Correo { get; set; }
        /// <summary>
        /// XmlAutorizado holds the whole text in one string, so the whole text is in memory and is
        /// included when the instance is serialized.
        /// </summary>
        public string XmlAutorizado { get; set; }
        /// <summary>
        /// IdEstadoComprobante and EstadoComprobante are separate values, and nothing here keeps
        /// them in sync.
        /// </summary>
        public int IdEstadoComprobante { get; set; }
        public string EstadoComprobante { get; set; }
        public int IdCompania { get; set; }
        /// <summary>
        /// Token and TokenComprobante are two distinct string properties; neither is derived from
        /// the other.
        /// </summary>
        public string Token { get; set; }
        public string TokenComprobante { get; set; }
        public string NumeroAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spRecepcionRetencionesAdicional_Consultar_Result
    {
        public long IdRecepcionRetencionAdicional { get; set; }
        public string Nombre { get; set; }
        public string Valor { get; set; }
    }

    [Serializable]
    public partial class spRecepcionRetencionesImpuesto_Consultar_Result
    {
        public long IdRecepcionRetencionImpuesto { get; set; }
        public int Codigo { get; set; }
        /// <summary>
        /// CodigoRetencion is a string while Codigo is an int, so the two cannot be compared
        /// without converting one of them.
        /// </summary>
        public string CodigoRetencion { get; set; }
        public decimal BaseImponible { get; set; }
        /// <summary>
        /// PorcentajeRetener and ValorRetenido are separate decimals; the class does not compute
        /// one from the other.
        /// </summary>
        public decimal PorcentajeRetener { get; set; }
        public decimal ValorRetenido { get; set; }
        public string CodigoDocumentoSustento { get; set; }
        public string NumeroDocumentoSustento { get; set; }
        public DateTime? FechaEmisionDocumentoSustento { get; set; }
    }

    [Serializable]
    public partial class spRecepcionRetenciones_Consultar_Result
    {
        public long IdRecepcionRetencion { get; set; }
        public long IdRecepcionComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionSujetoRetenido { get; set; }
        public string IdentificacionSujetoRetenido { get; set; }
        public string RazonSocialSujetoRetenido { get; set; }
        /// <summary>
        /// PeriodoFiscal is a string, not a date, so it is compared and sorted as text.
        /// </summary>
        public string PeriodoFiscal { get; set; }
    }

    [Serializable]
    public partial class spReporteEstadoComprobante_Consultar_Result
    {
    }

    [Serializable]
    public partial class spReporteFactura_Excel_Result
    {
        public long IdComprobante { get; set; }
        /// <summary>
        /// Emitted-document report rows use a non-nullable DateTime Fecha; the reception report
        /// rows below use DateTime?.
        /// </summary>
        public DateTime Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public decimal TotalSinImpuestos { get; set; }
        public decimal TotalDescuento { get; set; }
        /// <summary>
        /// ValorTotal is a single decimal, stored alongside the two totals and not computed from
        /// them.
        /// </summary>
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteGuiaRemision_Excel_Result
    {
        public long IdComprobante { get; set; }
        public DateTime Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        /// <summary>
        /// This row adds transporter name and Placa, but keeps ValorTotal like the other report
        /// rows.
        /// </summary>
        public string RazonSocialTransportista { get; set; }
        public string Placa { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteLiquidacionCompras_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteNotaCredito_Excel_Result
    {
        public long IdComprobante { get; set; }
        public DateTime Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        /// <summary>
        /// DocumentoModificado is a single string here, not the separate code and number of the
        /// credit-note header.
        /// </summary>
        public string DocumentoModificado { get; set; }
        public string Motivo { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteNotaDebito_Excel_Result
    {
        public long IdComprobante { get; set; }
        public DateTime Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        /// <summary>
        /// Same shape as the credit-note report row, minus Motivo.
        /// </summary>
        public string DocumentoModificado { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteRecepcionFactura_Excel_Result
    {
        public long IdRecepcionComprobante { get; set; }
        /// <summary>
        /// Fecha is nullable on reception report rows, so sorting or formatting must handle null.
        /// </summary>
        public DateTime? Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        /// <summary>
        /// Aprobacion is a string and appears only on reception report rows.
        /// </summary>
        public string Aprobacion { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteRecepcionGuiaRemision_Excel_Result
    {
        public long IdRecepcionComprobante { get; set; }
        /// <summary>
        /// Same eleven properties as the received-invoice report row.
        /// </summary>
        public DateTime? Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string Aprobacion { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteRecepcionNotaCredito_Excel_Result
    {
        public long IdRecepcionComprobante { get; set; }
        /// <summary>
        /// Same eleven properties as the received-invoice report row.
        /// </summary>
        public DateTime? Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string Aprobacion { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteRecepcionNotaDebito_Excel_Result
    {
        public long IdRecepcionComprobante { get; set; }
        /// <summary>
        /// Same eleven properties as the received-invoice report row.
        /// </summary>
        public DateTime? Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string Aprobacion { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteRecepcionRetencion_Excel_Result
    {
        public long IdRecepcionComprobante { get; set; }
        /// <summary>
        /// Same eleven properties as the received-invoice report row.
        /// </summary>
        public DateTime? Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string Aprobacion { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spReporteRetencion_Excel_Result
    {
        public long IdComprobante { get; set; }
        public DateTime Fecha { get; set; }
        public string NumeroComprobante { get; set; }
        public string ClaveAcceso { get; set; }
        public string Identificacion { get; set; }
        public string RazonSocial { get; set; }
        /// <summary>
        /// PeriodoFiscal replaces the buyer totals of the invoice report and is text.
        /// </summary>
        public string PeriodoFiscal { get; set; }
        public decimal ValorTotal { get; set; }
        public string EstadoComprobante { get; set; }
        public string NumeroAutorizacion { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
    }

    [Serializable]
    public partial class spRetencionesImpuesto_Consultar_Result
    {
        public long IdRetencionImpuesto { get; set; }
        public int Codigo { get; set; }
        /// <summary>
        /// Same shape as the received withholding-tax row: Codigo is an int, CodigoRetencion a
        /// string, and the sustento date is nullable.
        /// </summary>
        public string CodigoRetencion { get; set; }
        public decimal BaseImponible { get; set; }
        public decimal PorcentajeRetener { get; set; }
        public decimal ValorRetenido { get; set; }
        public string CodigoDocumentoSustento { get; set; }
        public string NumeroDocumentoSustento { get; set; }
        public DateTime? FechaEmisionDocumentoSustento { get; set; }
    }

    [Serializable]
    public partial class spRetenciones_Consultar_Result
    {
        /// <summary>
        /// Withholding header: it shares the common header prefix and ends with the retained
        /// party's fields and PeriodoFiscal.
        /// </summary>
        public long IdRetencion { get; set; }
        public long IdComprobante { get; set; }
        public string AutorizacionSRI { get; set; }
        public DateTime? FechaAutorizacion { get; set; }
        public int Ambiente { get; set; }
        public int TipoEmision { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Ruc { get; set; }
        public string ClaveAcceso { get; set; }
        public string CodigoDocumento { get; set; }
        public string Establecimiento { get; set; }
        public string PuntoEmision { get; set; }
        public string Secuencial { get; set; }
        public string DireccionMatriz { get; set; }
        public string DireccionEstablecimiento { get; set; }
        public DateTime FechaEmision { get; set; }
        public string ContribuyenteEspecial { get; set; }
        public string ObligadoContabilidad { get; set; }
        public string TipoIdentificacionSujetoRetenido { get; set; }
        public string IdentificacionSujetoRetenido { get; set; }
        public string RazonSocialSujetoRetenido { get; set; }
        public string PeriodoFiscal { get; set; }
    }

    [Serializable]
    public partial class spTipoComprobante_Consultar_Result
    {
        public int IdTipoComprobante { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// Codigo is a string here, so "01" and "1" are different values. int.Parse("01") gives 1,
        /// but 1.ToString() gives "1", so converting an int code back to text can lose its padding.
        /// </summary>
        public string Codigo { get; set; }
    }

    [Serializable]
    public partial class spTipoDocumentoConsultar_Result
    {
        /// <summary>
        /// Document-type catalog row: an int id and a Nombre string.
        /// </summary>
        public int IdTipoDocumento { get; set; }
        public string Nombre { get; set; }
    }

    [Serializable]
    public partial class spTipoParametro_Consultar_Result
    {
        /// <summary>
        /// Parameter-type catalog row whose int id matches the type of IdTipoParametro on
        /// spParametros_Consultar_Result.
        /// </summary>
        public int IdTipoParametro { get; set; }
        public string Nombre { get; set; }
    }
}
