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
        public int IdCanton { get; set; }
        public int IdProvincia { get; set; }
        public string Nombre { get; set; }
    }

    [Serializable]
    public partial class spCliente_Consultar_Result
    {
        public int IdCliente { get; set; }
        public int IdCompania { get; set; }
        public int IdTipoDocumento { get; set; }
        public string TipoDocumento { get; set; }
        public string Documento { get; set; }
        public string RazonSocial { get; set; }
        public string Direccion { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
        public int IdEstado { get; set; }
    }

    [Serializable]
    public partial class spCompanias_Consultar_Result
    {
        public int IdCompania { get; set; }
        public int IdEmpresa { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string Direccion { get; set; }
        public string Responsable { get; set; }
        public string Ruc { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Correo { get; set; }
        public string Token { get; set; }
        public int IdProvincia { get; set; }
        public int IdCanton { get; set; }
        public short EsContribuyente { get; set; }
        public short EnviaCorreo { get; set; }
        public int IdEstado { get; set; }
    }

    [Serializable]
    public partial class spEmpresas_Consultar_Result
    {
        public int IdEmpresa { get; set; }
        public string Nombre { get; set; }
    }

    [Serializable]
    public partial class spFacturasDetalleImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spFacturasDetalle_Consultar_Result
    {
    }

    [Serializable]
    public partial class spFacturasPago_Consultar_Result
    {
    }

    [Serializable]
    public partial class spFacturas_Consultar_Result
    {
    }

    [Serializable]
    public partial class spGuiasRemision_Consultar_Result
    {
    }

    [Serializable]
    public partial class spLiquidacionComprasDetalleImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spLiquidacionComprasDetalle_Consultar_Result
    {
    }

    [Serializable]
    public partial class spLiquidacionComprasImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spLiquidacionComprasPago_Consultar_Result
    {
    }

    [Serializable]
    public partial class spNotasCreditoDetalleImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spNotasCreditoDetalle_Consultar_Result
    {
    }

    [Serializable]
    public partial class spNotasCreditoImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spNotasCredito_Consultar_Result
    {
    }

    [Serializable]
    public partial class spNotasDebitoImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spNotasDebitoPago_Consultar_Result
    {
    }

    [Serializable]
    public partial class spNotasDebito_Consultar_Result
    {
    }

    [Serializable]
    public partial class spParametros_Consultar_Result
    {
        public int IdParametro { get; set; }
        public int IdTipoParametro { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string Valor1 { get; set; }
        public string Valor2 { get; set; }
        public int IdEstado { get; set; }
    }

    [Serializable]
    public partial class spPerfiles_Consultar_Result
    {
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
        public decimal Precio { get; set; }
        public decimal Costo { get; set; }
        public int IdTipoProducto { get; set; }
        public int IdIva { get; set; }
        public int IdEstado { get; set; }
        public decimal Tarifa { get; set; }
        public int CodigoPorcentaje { get; set; }
    }

    [Serializable]
    public partial class spRecepcionFacturasDetalleImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionFacturasDetalle_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionFacturasPago_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionFacturas_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionGuiasRemision_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasCreditoDetalleImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasCreditoDetalle_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasCreditoImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasCredito_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoAdicional_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoMotivo_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasDebitoPago_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionNotasDebito_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionRechazarComprobantes_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionRetencionesAdicional_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionRetencionesImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRecepcionRetenciones_Consultar_Result
    {
    }

    [Serializable]
    public partial class spReporteEstadoComprobante_Consultar_Result
    {
    }

    [Serializable]
    public partial class spReporteFactura_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteGuiaRemision_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteLiquidacionCompras_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteNotaCredito_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteNotaDebito_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteRecepcionFactura_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteRecepcionGuiaRemision_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteRecepcionNotaCredito_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteRecepcionNotaDebito_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteRecepcionRetencion_Excel_Result
    {
    }

    [Serializable]
    public partial class spReporteRetencion_Excel_Result
    {
    }

    [Serializable]
    public partial class spRetencionesImpuesto_Consultar_Result
    {
    }

    [Serializable]
    public partial class spRetenciones_Consultar_Result
    {
    }

    [Serializable]
    public partial class spTipoComprobante_Consultar_Result
    {
        public int IdTipoComprobante { get; set; }
        public string Nombre { get; set; }
        public string Codigo { get; set; }
    }

    [Serializable]
    public partial class spTipoDocumentoConsultar_Result
    {
        public int IdTipoDocumento { get; set; }
        public string Nombre { get; set; }
    }

    [Serializable]
    public partial class spTipoParametro_Consultar_Result
    {
        public int IdTipoParametro { get; set; }
        public string Nombre { get; set; }
    }
}
