-- Reportes y recepción: the RIDE data of issued and received vouchers (VisorComprobante, GenerarArchivo),
-- the voucher look-ups by token, the ATS, the Excel reports, and the loading, listing and approval of
-- received vouchers. Columns are qualified with their table alias, since a parameter of the same name
-- would otherwise shadow the column. fnXmlValor is in sp_administracion.sql.
-- A received voucher is one tblRecepcionComprobante row: its header columns for the lists, and in
-- XmlAutorizado the authorized XML, from which the RIDE procedures read its parts (seq_1_to_N numbers
-- the repeated elements).
DELIMITER $$

-- The voucher inside an SRI authorization (<autorizacion><comprobante><![CDATA[...]]>), or the XML itself.
DROP FUNCTION IF EXISTS fnRecepcionXml $$
CREATE FUNCTION fnRecepcionXml(Xml LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
BEGIN
  RETURN IF(ExtractValue(Xml, 'count(/autorizacion)') > 0, ExtractValue(Xml, '/autorizacion/comprobante'), Xml);
END $$

-- An SRI date (dd/mm/aaaa), NULL when there is none.
DROP FUNCTION IF EXISTS fnFechaSri $$
CREATE FUNCTION fnFechaSri(Fecha VARCHAR(30)) RETURNS DATE DETERMINISTIC
BEGIN
  RETURN IF(Fecha REGEXP '^[0-9]{2}/[0-9]{2}/[0-9]{4}$', STR_TO_DATE(Fecha, '%d/%m/%Y'), NULL);
END $$

-- The company a user sees (0: every company).
DROP FUNCTION IF EXISTS fnUsuarioCompania $$
CREATE FUNCTION fnUsuarioCompania(Usuario VARCHAR(100)) RETURNS INT READS SQL DATA
BEGIN
  RETURN IFNULL((SELECT u.IdCompania FROM tblUsuario u WHERE u.Usuario = Usuario LIMIT 1), 0);
END $$

-- Issued vouchers -----------------------------------------------------------------------------------

-- What every issued RIDE shows of the voucher and its company; ambiente is the access key's digit 24.
CREATE OR REPLACE VIEW vwComprobanteRide AS
SELECT c.IdComprobante, c.NumeroAutorizacion AS AutorizacionSRI, c.FechaAutorizacion,
       IFNULL(CAST(SUBSTRING(c.ClaveAcceso, 24, 1) AS INT), 1) AS Ambiente, 1 AS TipoEmision, co.RazonSocial,
       co.Nombre AS NombreComercial, co.Ruc, c.ClaveAcceso, c.PuntoEmision, c.Secuencial, co.Direccion AS DireccionMatriz,
       c.ImagenCodigoBarra, co.ImagenLogo, co.EnviaCorreo
  FROM tblComprobante c
  JOIN tblCompania co ON co.IdCompania = c.IdCompania $$

-- IdDocumento is the id of the voucher in its type's table (tblFactura, tblNotaCredito, ...).
DROP PROCEDURE IF EXISTS spComprobantes_TokenConsultar $$
CREATE PROCEDURE spComprobantes_TokenConsultar(IN TokenComprobante VARCHAR(100))
BEGIN
  IF EXISTS (SELECT 1 FROM tblComprobante c WHERE c.TokenComprobante = TokenComprobante AND c.Activo = 1) THEN
    SELECT 0 AS Codigo, 'OK' AS Respuesta, c.IdTipoComprobante, c.IdComprobante,
           COALESCE(f.IdFactura, nc.IdNotaCredito, nd.IdNotaDebito, g.IdGuiaRemision, r.IdRetencion, l.IdLiquidacionCompras) AS IdDocumento,
           c.ClaveAcceso, c.IdCompania
      FROM tblComprobante c
      LEFT JOIN tblFactura f ON f.IdComprobante = c.IdComprobante AND c.IdTipoComprobante = 1
      LEFT JOIN tblNotaCredito nc ON nc.IdComprobante = c.IdComprobante AND c.IdTipoComprobante = 2
      LEFT JOIN tblNotaDebito nd ON nd.IdComprobante = c.IdComprobante AND c.IdTipoComprobante = 3
      LEFT JOIN tblGuiaRemision g ON g.IdComprobante = c.IdComprobante AND c.IdTipoComprobante = 4
      LEFT JOIN tblRetencion r ON r.IdComprobante = c.IdComprobante AND c.IdTipoComprobante = 5
      LEFT JOIN tblLiquidacionCompras l ON l.IdComprobante = c.IdComprobante AND c.IdTipoComprobante = 6
     WHERE c.TokenComprobante = TokenComprobante AND c.Activo = 1
     LIMIT 1;
  ELSE
    SELECT 1 AS Codigo, 'El comprobante no existe' AS Respuesta, NULL AS IdTipoComprobante, NULL AS IdComprobante,
           NULL AS IdDocumento, NULL AS ClaveAcceso, 0 AS IdCompania;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spXmlComprobantes_Consultar $$
CREATE PROCEDURE spXmlComprobantes_Consultar(IN TokenComprobante VARCHAR(100))
BEGIN
  SELECT c.XmlAutorizado FROM tblComprobante c WHERE c.TokenComprobante = TokenComprobante LIMIT 1;
END $$

DROP PROCEDURE IF EXISTS spFacturas_Consultar $$
CREATE PROCEDURE spFacturas_Consultar(IN IdFactura BIGINT, IN IdComprobante BIGINT)
BEGIN
  SELECT f.IdFactura, v.*, f.CodigoDocumento, f.Establecimiento, f.DireccionEstablecimiento, f.FechaEmision,
         f.ContribuyenteEspecial, f.ObligadoContabilidad, f.TipoIdentificacionComprador, f.IdentificacionComprador,
         f.RazonSocialComprador, f.DireccionComprador, f.GuiaRemision, f.TotalSinImpuestos, f.TotalDescuento, f.Propina,
         f.ImporteTotal, f.Moneda
    FROM tblFactura f JOIN vwComprobanteRide v ON v.IdComprobante = f.IdComprobante
   WHERE (IFNULL(IdFactura, 0) = 0 OR f.IdFactura = IdFactura) AND (IFNULL(IdComprobante, 0) = 0 OR f.IdComprobante = IdComprobante);
END $$

DROP PROCEDURE IF EXISTS spFacturasPago_Consultar $$
CREATE PROCEDURE spFacturasPago_Consultar(IN IdFacturaPago BIGINT, IN IdFactura BIGINT)
BEGIN
  SELECT p.IdFacturaPago, p.FormaPago, p.Total, p.Plazo, p.UnidadTiempo
    FROM tblFacturaPago p
   WHERE p.Activo = 1 AND (IFNULL(IdFacturaPago, 0) = 0 OR p.IdFacturaPago = IdFacturaPago) AND p.IdFactura = IdFactura;
END $$

DROP PROCEDURE IF EXISTS spFacturasAdicional_Consultar $$
CREATE PROCEDURE spFacturasAdicional_Consultar(IN IdFacturaAdicional BIGINT, IN IdFactura BIGINT)
BEGIN
  SELECT a.IdFacturaAdicional, a.Nombre, a.Valor
    FROM tblFacturaAdicional a
   WHERE a.Activo = 1 AND (IFNULL(IdFacturaAdicional, 0) = 0 OR a.IdFacturaAdicional = IdFacturaAdicional) AND a.IdFactura = IdFactura;
END $$

DROP PROCEDURE IF EXISTS spFacturasImpuesto_Consultar $$
CREATE PROCEDURE spFacturasImpuesto_Consultar(IN IdFacturaImpuesto BIGINT, IN IdFactura BIGINT)
BEGIN
  SELECT i.IdFacturaImpuesto, i.Codigo, i.CodigoPorcentaje, i.DescuentoAdicional, i.BaseImponible, i.Valor
    FROM tblFacturaImpuesto i
   WHERE i.Activo = 1 AND (IFNULL(IdFacturaImpuesto, 0) = 0 OR i.IdFacturaImpuesto = IdFacturaImpuesto) AND i.IdFactura = IdFactura;
END $$

DROP PROCEDURE IF EXISTS spFacturasDetalle_Consultar $$
CREATE PROCEDURE spFacturasDetalle_Consultar(IN IdFacturaDetalle BIGINT, IN IdFactura BIGINT)
BEGIN
  SELECT d.IdFacturaDetalle, d.CodigoPrincipal, d.CodigoAuxiliar, d.Descripcion, d.Cantidad, d.PrecioUnitario, d.Descuento,
         d.PrecioTotalSinImpuesto
    FROM tblFacturaDetalle d
   WHERE d.Activo = 1 AND (IFNULL(IdFacturaDetalle, 0) = 0 OR d.IdFacturaDetalle = IdFacturaDetalle) AND d.IdFactura = IdFactura;
END $$

DROP PROCEDURE IF EXISTS spFacturasDetalleImpuesto_Consultar $$
CREATE PROCEDURE spFacturasDetalleImpuesto_Consultar(IN IdFacturaDetalleImpuesto BIGINT, IN IdFacturaDetalle BIGINT, IN IdFactura BIGINT)
BEGIN
  SELECT i.IdFacturaDetalleImpuesto, i.IdFacturaDetalle, i.Codigo, i.CodigoPorcentaje, i.Tarifa, i.BaseImponible, i.Valor
    FROM tblFacturaDetalleImpuesto i JOIN tblFacturaDetalle d ON d.IdFacturaDetalle = i.IdFacturaDetalle
   WHERE i.Activo = 1 AND (IFNULL(IdFacturaDetalleImpuesto, 0) = 0 OR i.IdFacturaDetalleImpuesto = IdFacturaDetalleImpuesto)
     AND (IFNULL(IdFacturaDetalle, 0) = 0 OR i.IdFacturaDetalle = IdFacturaDetalle) AND (IFNULL(IdFactura, 0) = 0 OR d.IdFactura = IdFactura);
END $$

-- Invoice lines carry no additional fields here (the manual invoice has none): no rows.
DROP PROCEDURE IF EXISTS spFacturasDetalleAdicional_Consultar $$
CREATE PROCEDURE spFacturasDetalleAdicional_Consultar(IN IdFacturaDetalleAdicional BIGINT, IN IdFacturaDetalle BIGINT, IN IdFactura BIGINT)
BEGIN
  SELECT CAST(0 AS SIGNED) AS IdFacturaDetalleAdicional, CAST(0 AS SIGNED) AS IdFacturaDetalle, '' AS Nombre, '' AS Valor FROM DUAL WHERE FALSE;
END $$

DROP PROCEDURE IF EXISTS spNotasCredito_Consultar $$
CREATE PROCEDURE spNotasCredito_Consultar(IN IdNotaCredito BIGINT, IN IdComprobante BIGINT)
BEGIN
  SELECT n.IdNotaCredito, v.*, n.CodigoDocumento, n.Establecimiento, n.DireccionEstablecimiento, n.FechaEmision,
         n.ContribuyenteEspecial, n.ObligadoContabilidad, n.TipoIdentificacionComprador, n.IdentificacionComprador,
         n.RazonSocialComprador, n.CodigoDocumentoModificado, n.NumeroDocumentoModificado, n.FechaEmisionDocSustento,
         n.TotalSinImpuestos, n.ValorModificacion, n.Moneda, n.Motivo
    FROM tblNotaCredito n JOIN vwComprobanteRide v ON v.IdComprobante = n.IdComprobante
   WHERE (IFNULL(IdNotaCredito, 0) = 0 OR n.IdNotaCredito = IdNotaCredito) AND (IFNULL(IdComprobante, 0) = 0 OR n.IdComprobante = IdComprobante);
END $$

DROP PROCEDURE IF EXISTS spNotasCreditoImpuesto_Consultar $$
CREATE PROCEDURE spNotasCreditoImpuesto_Consultar(IN IdNotaCreditoImpuesto BIGINT, IN IdNotaCredito BIGINT)
BEGIN
  SELECT i.IdNotaCreditoImpuesto, i.Codigo, i.CodigoPorcentaje, i.BaseImponible, i.Valor
    FROM tblNotaCreditoImpuesto i
   WHERE i.Activo = 1 AND (IFNULL(IdNotaCreditoImpuesto, 0) = 0 OR i.IdNotaCreditoImpuesto = IdNotaCreditoImpuesto) AND i.IdNotaCredito = IdNotaCredito;
END $$

DROP PROCEDURE IF EXISTS spNotasCreditoAdicional_Consultar $$
CREATE PROCEDURE spNotasCreditoAdicional_Consultar(IN IdNotaCreditoAdicional BIGINT, IN IdNotaCredito BIGINT)
BEGIN
  SELECT a.IdNotaCreditoAdicional AS IdnotaCreditoAdicional, a.IdNotaCredito, a.Nombre, a.Valor
    FROM tblNotaCreditoAdicional a
   WHERE a.Activo = 1 AND (IFNULL(IdNotaCreditoAdicional, 0) = 0 OR a.IdNotaCreditoAdicional = IdNotaCreditoAdicional) AND a.IdNotaCredito = IdNotaCredito;
END $$

DROP PROCEDURE IF EXISTS spNotasCreditoDetalle_Consultar $$
CREATE PROCEDURE spNotasCreditoDetalle_Consultar(IN IdNotaCreditoDetalle BIGINT, IN IdNotaCredito BIGINT)
BEGIN
  SELECT d.IdNotaCreditoDetalle, d.CodigoInterno, d.CodigoAdicional, d.Descripcion, d.Cantidad, d.PrecioUnitario, d.Descuento,
         d.PrecioTotalSinImpuesto
    FROM tblNotaCreditoDetalle d
   WHERE d.Activo = 1 AND (IFNULL(IdNotaCreditoDetalle, 0) = 0 OR d.IdNotaCreditoDetalle = IdNotaCreditoDetalle) AND d.IdNotaCredito = IdNotaCredito;
END $$

DROP PROCEDURE IF EXISTS spNotasCreditoDetalleImpuesto_Consultar $$
CREATE PROCEDURE spNotasCreditoDetalleImpuesto_Consultar(IN IdNotaCreditoDetalleImpuesto BIGINT, IN IdNotaCreditoDetalle BIGINT, IN IdNotaCredito BIGINT)
BEGIN
  SELECT i.IdNotaCreditoDetalleImpuesto, i.IdNotaCreditoDetalle, i.Codigo, i.CodigoPorcentaje, i.Tarifa, i.BaseImponible, i.Valor
    FROM tblNotaCreditoDetalleImpuesto i JOIN tblNotaCreditoDetalle d ON d.IdNotaCreditoDetalle = i.IdNotaCreditoDetalle
   WHERE i.Activo = 1 AND (IFNULL(IdNotaCreditoDetalleImpuesto, 0) = 0 OR i.IdNotaCreditoDetalleImpuesto = IdNotaCreditoDetalleImpuesto)
     AND (IFNULL(IdNotaCreditoDetalle, 0) = 0 OR i.IdNotaCreditoDetalle = IdNotaCreditoDetalle) AND (IFNULL(IdNotaCredito, 0) = 0 OR d.IdNotaCredito = IdNotaCredito);
END $$

DROP PROCEDURE IF EXISTS spNotasDebito_Consultar $$
CREATE PROCEDURE spNotasDebito_Consultar(IN IdNotaDebito BIGINT, IN IdComprobante BIGINT)
BEGIN
  SELECT n.IdNotaDebito, v.*, n.CodigoDocumento, n.Establecimiento, n.DireccionEstablecimiento, n.FechaEmision,
         n.ContribuyenteEspecial, n.ObligadoContabilidad, n.TipoIdentificacionComprador, n.IdentificacionComprador,
         n.RazonSocialComprador, n.CodigoDocumentoModificado, n.NumeroDocumentoModificado, n.FechaEmisionDocumentoSustento,
         n.TotalSinImpuestos, n.ValorTotal
    FROM tblNotaDebito n JOIN vwComprobanteRide v ON v.IdComprobante = n.IdComprobante
   WHERE (IFNULL(IdNotaDebito, 0) = 0 OR n.IdNotaDebito = IdNotaDebito) AND (IFNULL(IdComprobante, 0) = 0 OR n.IdComprobante = IdComprobante);
END $$

DROP PROCEDURE IF EXISTS spNotasDebitoImpuesto_Consultar $$
CREATE PROCEDURE spNotasDebitoImpuesto_Consultar(IN IdNotaDebitoImpuesto BIGINT, IN IdNotaDebito BIGINT)
BEGIN
  SELECT i.IdNotaDebitoImpuesto, i.Codigo, i.CodigoPorcentaje, i.Tarifa, i.BaseImponible, i.Valor
    FROM tblNotaDebitoImpuesto i
   WHERE i.Activo = 1 AND (IFNULL(IdNotaDebitoImpuesto, 0) = 0 OR i.IdNotaDebitoImpuesto = IdNotaDebitoImpuesto) AND i.IdNotaDebito = IdNotaDebito;
END $$

DROP PROCEDURE IF EXISTS spNotasDebitoAdicional_Consultar $$
CREATE PROCEDURE spNotasDebitoAdicional_Consultar(IN IdNotaDebitoAdicional BIGINT, IN IdNotaDebito BIGINT)
BEGIN
  SELECT a.IdNotaDebitoAdicional, a.IdNotaDebito, a.Nombre, a.Valor
    FROM tblNotaDebitoAdicional a
   WHERE a.Activo = 1 AND (IFNULL(IdNotaDebitoAdicional, 0) = 0 OR a.IdNotaDebitoAdicional = IdNotaDebitoAdicional) AND a.IdNotaDebito = IdNotaDebito;
END $$

DROP PROCEDURE IF EXISTS spNotasDebitoMotivo_Consultar $$
CREATE PROCEDURE spNotasDebitoMotivo_Consultar(IN IdNotaDebitoMotivo BIGINT, IN IdNotaDebito BIGINT)
BEGIN
  SELECT m.IdNotaDebitoMotivo, m.IdNotaDebito, m.Razon, CAST(m.Valor AS CHAR) AS Valor
    FROM tblNotaDebitoMotivo m
   WHERE m.Activo = 1 AND (IFNULL(IdNotaDebitoMotivo, 0) = 0 OR m.IdNotaDebitoMotivo = IdNotaDebitoMotivo) AND m.IdNotaDebito = IdNotaDebito;
END $$

DROP PROCEDURE IF EXISTS spNotasDebitoPago_Consultar $$
CREATE PROCEDURE spNotasDebitoPago_Consultar(IN IdNotaDebitoPago BIGINT, IN IdNotaDebito BIGINT)
BEGIN
  SELECT p.IdNotaDebitoPago, p.FormaPago, p.Total, p.Plazo, p.UnidadTiempo
    FROM tblNotaDebitoPago p
   WHERE p.Activo = 1 AND (IFNULL(IdNotaDebitoPago, 0) = 0 OR p.IdNotaDebitoPago = IdNotaDebitoPago) AND p.IdNotaDebito = IdNotaDebito;
END $$

DROP PROCEDURE IF EXISTS spGuiasRemision_Consultar $$
CREATE PROCEDURE spGuiasRemision_Consultar(IN IdGuiaRemision BIGINT, IN IdComprobante BIGINT)
BEGIN
  SELECT g.IdGuiaRemision, v.*, g.CodigoDocumento, g.Establecimiento, g.DireccionEstablecimiento, g.FechaEmision,
         g.ContribuyenteEspecial, g.ObligadoContabilidad, g.DireccionPartida, g.RazonSocialTransportista,
         g.TipoIdentificacionTransportista, g.RucTransportista, g.FechaInicioTransporte, g.FechaFinTransporte, g.Placa
    FROM tblGuiaRemision g JOIN vwComprobanteRide v ON v.IdComprobante = g.IdComprobante
   WHERE (IFNULL(IdGuiaRemision, 0) = 0 OR g.IdGuiaRemision = IdGuiaRemision) AND (IFNULL(IdComprobante, 0) = 0 OR g.IdComprobante = IdComprobante);
END $$

-- One row per item line with its recipient.
DROP PROCEDURE IF EXISTS spGuiasRemisionDetalle_Consultar $$
CREATE PROCEDURE spGuiasRemisionDetalle_Consultar(IN IdGuiaRemision BIGINT, IN IdGuiaRemisionDestinatario BIGINT, IN IdGuiaRemisionDetalle BIGINT)
BEGIN
  SELECT IFNULL(t.IdGuiaRemisionDestinatario, 0) AS IdGuiaRemisionDestinatario, t.IdentificacionDestinatario, t.RazonSocialDestinatario,
         t.DireccionDestinatario, t.MotivoTraslado, t.DocumentoAduaneroUnico, t.CodigoEstablecimientoDestino, t.Ruta,
         t.CodigoDocumentoSustento, tc.Nombre AS TipoDocumentoSustento, t.NumeroDocumentoSustento, t.NumeroAutorizacionDocumentoSustento,
         IFNULL(t.FechaEmisionDocumentoSustento, g.FechaEmision) AS FechaEmisionDocumentoSustento, d.IdGuiaRemisionDetalle,
         d.CodigoInterno, d.CodigoAdicional, d.Descripcion, d.Cantidad, d.IdProducto
    FROM tblGuiaRemisionDetalle d
    JOIN tblGuiaRemision g ON g.IdGuiaRemision = d.IdGuiaRemision
    LEFT JOIN tblGuiaRemisionDestinatario t ON t.IdGuiaRemisionDestinatario = d.IdGuiaRemisionDestinatario
    LEFT JOIN tblTipoComprobante tc ON tc.Codigo = t.CodigoDocumentoSustento
   WHERE d.Activo = 1 AND (IFNULL(IdGuiaRemision, 0) = 0 OR d.IdGuiaRemision = IdGuiaRemision)
     AND (IFNULL(IdGuiaRemisionDestinatario, 0) = 0 OR d.IdGuiaRemisionDestinatario = IdGuiaRemisionDestinatario)
     AND (IFNULL(IdGuiaRemisionDetalle, 0) = 0 OR d.IdGuiaRemisionDetalle = IdGuiaRemisionDetalle);
END $$

DROP PROCEDURE IF EXISTS spGuiasRemisionAdicional_Consultar $$
CREATE PROCEDURE spGuiasRemisionAdicional_Consultar(IN IdGuiaRemisionAdicional BIGINT, IN IdGuiaRemision BIGINT)
BEGIN
  SELECT a.IdGuiaRemisionAdicional, a.Nombre, a.Valor, a.IdGuiaRemision
    FROM tblGuiaRemisionAdicional a
   WHERE a.Activo = 1 AND (IFNULL(IdGuiaRemisionAdicional, 0) = 0 OR a.IdGuiaRemisionAdicional = IdGuiaRemisionAdicional) AND a.IdGuiaRemision = IdGuiaRemision;
END $$

DROP PROCEDURE IF EXISTS spGuiasRemisionDetalleAdicional_Consultar $$
CREATE PROCEDURE spGuiasRemisionDetalleAdicional_Consultar(IN IdGuiaRemisionDetalleAdicional BIGINT, IN IdGuiaRemisionDetalle BIGINT)
BEGIN
  SELECT a.IdGuiaRemisionDetalleAdicional, a.Nombre, a.Valor
    FROM tblGuiaRemisionDetalleAdicional a
   WHERE a.Activo = 1 AND (IFNULL(IdGuiaRemisionDetalleAdicional, 0) = 0 OR a.IdGuiaRemisionDetalleAdicional = IdGuiaRemisionDetalleAdicional)
     AND a.IdGuiaRemisionDetalle = IdGuiaRemisionDetalle;
END $$

DROP PROCEDURE IF EXISTS spRetenciones_Consultar $$
CREATE PROCEDURE spRetenciones_Consultar(IN IdRetencion BIGINT, IN IdComprobante BIGINT)
BEGIN
  SELECT r.IdRetencion, v.*, r.CodigoDocumento, r.Establecimiento, r.DireccionEstablecimiento, r.FechaEmision,
         r.ContribuyenteEspecial, r.ObligadoContabilidad, r.TipoIdentificacionSujetoRetenido, r.IdentificacionSujetoRetenido,
         r.RazonSocialSujetoRetenido, r.PeriodoFiscal
    FROM tblRetencion r JOIN vwComprobanteRide v ON v.IdComprobante = r.IdComprobante
   WHERE (IFNULL(IdRetencion, 0) = 0 OR r.IdRetencion = IdRetencion) AND (IFNULL(IdComprobante, 0) = 0 OR r.IdComprobante = IdComprobante);
END $$

DROP PROCEDURE IF EXISTS spRetencionesImpuesto_Consultar $$
CREATE PROCEDURE spRetencionesImpuesto_Consultar(IN IdRetencionImpuesto BIGINT, IN IdRetencion BIGINT)
BEGIN
  SELECT i.IdRetencionImpuesto, i.Codigo, i.CodigoRetencion, i.BaseImponible, i.PorcentajeRetener, i.ValorRetenido,
         i.CodigoDocumentoSustento, i.NumeroDocumentoSustento, i.FechaEmisionDocumentoSustento
    FROM tblRetencionImpuesto i
   WHERE i.Activo = 1 AND (IFNULL(IdRetencionImpuesto, 0) = 0 OR i.IdRetencionImpuesto = IdRetencionImpuesto) AND i.IdRetencion = IdRetencion;
END $$

DROP PROCEDURE IF EXISTS spRetencionesAdicional_Consultar $$
CREATE PROCEDURE spRetencionesAdicional_Consultar(IN IdRetencionAdicional BIGINT, IN IdRetencion BIGINT)
BEGIN
  SELECT a.IdRetencionAdicional, a.IdRetencion, a.Nombre, a.Valor
    FROM tblRetencionAdicional a
   WHERE a.Activo = 1 AND (IFNULL(IdRetencionAdicional, 0) = 0 OR a.IdRetencionAdicional = IdRetencionAdicional) AND a.IdRetencion = IdRetencion;
END $$

DROP PROCEDURE IF EXISTS spLiquidacionCompras_Consultar $$
CREATE PROCEDURE spLiquidacionCompras_Consultar(IN IdLiquidacionCompras INT, IN IdComprobante INT)
BEGIN
  SELECT l.IdLiquidacionCompras, v.*, l.CodigoDocumento, l.Establecimiento, l.DireccionEstablecimiento, l.FechaEmision,
         l.ContribuyenteEspecial, l.ObligadoContabilidad, l.TipoIdentificacionProveedor, l.IdentificacionProveedor,
         l.RazonSocialProveedor, l.DireccionProveedor, l.TotalSinImpuestos, l.TotalDescuento, NULL AS CodigoDocumentoReembolso,
         CAST(0 AS DECIMAL(18,2)) AS TotalComprobanteReembolso, l.TotalBaseImponibleReembolso, l.TotalImpuestoReembolso,
         l.ImporteTotal, l.Moneda, NULL AS ImagenAmbiente, c.CorreoComprador AS CorreoProveedor
    FROM tblLiquidacionCompras l
    JOIN vwComprobanteRide v ON v.IdComprobante = l.IdComprobante
    JOIN tblComprobante c ON c.IdComprobante = l.IdComprobante
   WHERE (IFNULL(IdLiquidacionCompras, 0) = 0 OR l.IdLiquidacionCompras = IdLiquidacionCompras)
     AND (IFNULL(IdComprobante, 0) = 0 OR l.IdComprobante = IdComprobante);
END $$

DROP PROCEDURE IF EXISTS spLiquidacionComprasPago_Consultar $$
CREATE PROCEDURE spLiquidacionComprasPago_Consultar(IN IdLiquidacionComprasPago INT, IN IdLiquidacionCompras INT)
BEGIN
  SELECT p.IdLiquidacionComprasPago, p.FormaPago, p.Total, p.Plazo, p.UnidadTiempo
    FROM tblLiquidacionComprasPago p
   WHERE p.Activo = 1 AND (IFNULL(IdLiquidacionComprasPago, 0) = 0 OR p.IdLiquidacionComprasPago = IdLiquidacionComprasPago)
     AND p.IdLiquidacionCompras = IdLiquidacionCompras;
END $$

DROP PROCEDURE IF EXISTS spLiquidacionComprasAdicional_Consultar $$
CREATE PROCEDURE spLiquidacionComprasAdicional_Consultar(IN IdLiquidacionComprasAdicional INT, IN IdLiquidacionCompras INT)
BEGIN
  SELECT a.IdLiquidacionComprasAdicional, a.Nombre, a.Valor
    FROM tblLiquidacionComprasAdicional a
   WHERE a.Activo = 1 AND (IFNULL(IdLiquidacionComprasAdicional, 0) = 0 OR a.IdLiquidacionComprasAdicional = IdLiquidacionComprasAdicional)
     AND a.IdLiquidacionCompras = IdLiquidacionCompras;
END $$

DROP PROCEDURE IF EXISTS spLiquidacionComprasImpuesto_Consultar $$
CREATE PROCEDURE spLiquidacionComprasImpuesto_Consultar(IN IdLiquidacionComprasImpuesto INT, IN IdLiquidacionCompras INT)
BEGIN
  SELECT i.IdLiquidacionComprasImpuesto, i.Codigo, i.CodigoPorcentaje, i.BaseImponible, i.Valor
    FROM tblLiquidacionComprasImpuesto i
   WHERE i.Activo = 1 AND (IFNULL(IdLiquidacionComprasImpuesto, 0) = 0 OR i.IdLiquidacionComprasImpuesto = IdLiquidacionComprasImpuesto)
     AND i.IdLiquidacionCompras = IdLiquidacionCompras;
END $$

DROP PROCEDURE IF EXISTS spLiquidacionComprasDetalle_Consultar $$
CREATE PROCEDURE spLiquidacionComprasDetalle_Consultar(IN IdLiquidacionComprasDetalle INT, IN IdLiquidacionCompras INT)
BEGIN
  SELECT d.IdLiquidacionComprasDetalle, d.CodigoPrincipal, d.CodigoAuxiliar, d.Descripcion, d.Cantidad, d.PrecioUnitario, d.Descuento,
         d.PrecioTotalSinImpuesto
    FROM tblLiquidacionComprasDetalle d
   WHERE d.Activo = 1 AND (IFNULL(IdLiquidacionComprasDetalle, 0) = 0 OR d.IdLiquidacionComprasDetalle = IdLiquidacionComprasDetalle)
     AND d.IdLiquidacionCompras = IdLiquidacionCompras;
END $$

DROP PROCEDURE IF EXISTS spLiquidacionComprasDetalleImpuesto_Consultar $$
CREATE PROCEDURE spLiquidacionComprasDetalleImpuesto_Consultar(IN IdLiquidacionComprasDetalleImpuesto INT, IN IdLiquidacionComprasDetalle INT,
  IN IdLiquidacionCompras INT)
BEGIN
  SELECT i.IdLiquidacionComprasDetalleImpuesto, i.IdLiquidacionComprasDetalle, i.Codigo, i.CodigoPorcentaje, i.Tarifa, i.BaseImponible, i.Valor
    FROM tblLiquidacionComprasDetalleImpuesto i
    JOIN tblLiquidacionComprasDetalle d ON d.IdLiquidacionComprasDetalle = i.IdLiquidacionComprasDetalle
   WHERE i.Activo = 1 AND (IFNULL(IdLiquidacionComprasDetalleImpuesto, 0) = 0 OR i.IdLiquidacionComprasDetalleImpuesto = IdLiquidacionComprasDetalleImpuesto)
     AND (IFNULL(IdLiquidacionComprasDetalle, 0) = 0 OR i.IdLiquidacionComprasDetalle = IdLiquidacionComprasDetalle)
     AND (IFNULL(IdLiquidacionCompras, 0) = 0 OR d.IdLiquidacionCompras = IdLiquidacionCompras);
END $$

-- Anexo transaccional (ATS) of a company and month: its issued invoices (18), credit notes (04) and debit
-- notes (05) by client and type, with their bases by VAT rate code (0: 0 %, 6: no objeto, 7 exento,
-- others gravada) and, for invoices, each payment form of the group's invoices once, and the sales of each
-- establishment (credit notes subtract). No row for a month without such vouchers.
DROP PROCEDURE IF EXISTS spAnexoTransaccionalXML_Consultar $$
CREATE PROCEDURE spAnexoTransaccionalXML_Consultar(IN IdCompania INT, IN Anio INT, IN Mes INT)
BEGIN
  CREATE OR REPLACE TEMPORARY TABLE tmpAts AS
  SELECT c.IdComprobante, c.IdTipoComprobante, c.Establecimiento, f.TipoIdentificacionComprador AS TipoId,
         f.IdentificacionComprador AS Identificacion, i.CodigoPorcentaje, i.BaseImponible, i.Valor
    FROM tblComprobante c JOIN tblFactura f ON f.IdComprobante = c.IdComprobante
    LEFT JOIN tblFacturaImpuesto i ON i.IdFactura = f.IdFactura AND i.Activo = 1
   WHERE c.IdCompania = IdCompania AND c.IdTipoComprobante = 1 AND c.Activo = 1 AND YEAR(c.Fecha) = Anio AND MONTH(c.Fecha) = Mes
  UNION ALL
  SELECT c.IdComprobante, c.IdTipoComprobante, c.Establecimiento, n.TipoIdentificacionComprador, n.IdentificacionComprador,
         i.CodigoPorcentaje, i.BaseImponible, i.Valor
    FROM tblComprobante c JOIN tblNotaCredito n ON n.IdComprobante = c.IdComprobante
    LEFT JOIN tblNotaCreditoImpuesto i ON i.IdNotaCredito = n.IdNotaCredito AND i.Activo = 1
   WHERE c.IdCompania = IdCompania AND c.IdTipoComprobante = 2 AND c.Activo = 1 AND YEAR(c.Fecha) = Anio AND MONTH(c.Fecha) = Mes
  UNION ALL
  SELECT c.IdComprobante, c.IdTipoComprobante, c.Establecimiento, n.TipoIdentificacionComprador, n.IdentificacionComprador,
         i.CodigoPorcentaje, i.BaseImponible, i.Valor
    FROM tblComprobante c JOIN tblNotaDebito n ON n.IdComprobante = c.IdComprobante
    LEFT JOIN tblNotaDebitoImpuesto i ON i.IdNotaDebito = n.IdNotaDebito AND i.Activo = 1
   WHERE c.IdCompania = IdCompania AND c.IdTipoComprobante = 3 AND c.Activo = 1 AND YEAR(c.Fecha) = Anio AND MONTH(c.Fecha) = Mes;

  SELECT CONCAT('<?xml version="1.0" encoding="UTF-8"?><iva><TipoIDInformante>R</TipoIDInformante><IdInformante>', co.Ruc,
         '</IdInformante><razonSocial>', fnXmlTexto(co.RazonSocial), '</razonSocial><Anio>', Anio, '</Anio><Mes>', LPAD(Mes, 2, '0'),
         '</Mes><numEstabRuc>', LPAD((SELECT COUNT(*) FROM tblEstablecimiento e WHERE e.IdCompania = co.IdCompania AND e.Activo = 1), 3, '0'),
         '</numEstabRuc><totalVentas>', (SELECT CAST(IFNULL(SUM(IF(t.IdTipoComprobante = 2, -1, 1) * t.BaseImponible), 0) AS DECIMAL(18,2)) FROM tmpAts t),
         '</totalVentas><codigoOperativo>IVA</codigoOperativo><ventas>',
         (SELECT GROUP_CONCAT(CONCAT('<detalleVentas><tpIdCliente>', IFNULL(v.TipoId, ''), '</tpIdCliente><idCliente>', IFNULL(v.Identificacion, ''),
                 '</idCliente><parteRelVtas>NO</parteRelVtas><tipoComprobante>', ELT(v.IdTipoComprobante, '18', '04', '05'),
                 '</tipoComprobante><tipoEmision>E</tipoEmision><numeroComprobantes>', v.Numero, '</numeroComprobantes><baseNoGraIva>', v.NoGravada,
                 '</baseNoGraIva><baseImponible>', v.Cero, '</baseImponible><baseImpGrav>', v.Gravada, '</baseImpGrav><montoIva>', v.Iva,
                 '</montoIva><montoIce>0.00</montoIce><valorRetIva>0.00</valorRetIva><valorRetRenta>0.00</valorRetRenta>',
                 IF(v.IdTipoComprobante = 1, IFNULL(CONCAT('<formasDePago>', (SELECT GROUP_CONCAT(DISTINCT CONCAT('<formaPago>', p.FormaPago, '</formaPago>')
                   ORDER BY p.FormaPago SEPARATOR '') FROM tblFactura f JOIN tblFacturaPago p ON p.IdFactura = f.IdFactura AND p.Activo = 1
                   WHERE FIND_IN_SET(f.IdComprobante, v.Comprobantes)), '</formasDePago>'), ''), ''), '</detalleVentas>') SEPARATOR '')
            FROM (SELECT t.TipoId, t.Identificacion, t.IdTipoComprobante, COUNT(DISTINCT t.IdComprobante) AS Numero,
                         GROUP_CONCAT(DISTINCT t.IdComprobante) AS Comprobantes,
                         CAST(IFNULL(SUM(IF(t.CodigoPorcentaje IN (6, 7), t.BaseImponible, 0)), 0) AS DECIMAL(18,2)) AS NoGravada,
                         CAST(IFNULL(SUM(IF(t.CodigoPorcentaje = 0, t.BaseImponible, 0)), 0) AS DECIMAL(18,2)) AS Cero,
                         CAST(IFNULL(SUM(IF(t.CodigoPorcentaje NOT IN (0, 6, 7), t.BaseImponible, 0)), 0) AS DECIMAL(18,2)) AS Gravada,
                         CAST(IFNULL(SUM(t.Valor), 0) AS DECIMAL(18,2)) AS Iva
                    FROM tmpAts t GROUP BY t.TipoId, t.Identificacion, t.IdTipoComprobante) v),
         '</ventas><ventasEstablecimiento>',
         (SELECT GROUP_CONCAT(CONCAT('<ventaEst><codEstab>', s.Establecimiento, '</codEstab><ventasEstab>', s.Total,
                 '</ventasEstab><ivaComp>0.00</ivaComp></ventaEst>') SEPARATOR '')
            FROM (SELECT t.Establecimiento, CAST(IFNULL(SUM(IF(t.IdTipoComprobante = 2, -1, 1) * t.BaseImponible), 0) AS DECIMAL(18,2)) AS Total
                    FROM tmpAts t GROUP BY t.Establecimiento) s),
         '</ventasEstablecimiento></iva>') AS ATS
    FROM tblCompania co WHERE co.IdCompania = IdCompania AND EXISTS (SELECT 1 FROM tmpAts);
  DROP TEMPORARY TABLE tmpAts;
END $$

-- Text for an XML element.
DROP FUNCTION IF EXISTS fnXmlTexto $$
CREATE FUNCTION fnXmlTexto(Texto LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
BEGIN
  RETURN REPLACE(REPLACE(REPLACE(Texto, '&', '&amp;'), '<', '&lt;'), '>', '&gt;');
END $$

-- Excel reports of issued vouchers: a type's vouchers of the user's company in the date range, by voucher
-- (0: all), state (0: all), number estab-pto-secuencial ('': all) and a text found in the client's
-- identification or name or the company's RUC ('': all).
CREATE OR REPLACE VIEW vwReporteComprobante AS
SELECT c.IdComprobante, c.Fecha, CONCAT(c.Establecimiento, '-', c.PuntoEmision, '-', c.Secuencial) AS NumeroComprobante, c.ClaveAcceso,
       c.IdentificacionComprador AS Identificacion, c.RazonSocialComprador AS RazonSocial, IFNULL(c.ValorTotal, 0) AS ValorTotal,
       e.Descripcion AS EstadoComprobante, c.NumeroAutorizacion, c.FechaAutorizacion, c.IdTipoComprobante, c.IdCompania, c.RucCompania,
       c.EstadoComprobante AS IdEstadoComprobante
  FROM tblComprobante c
  LEFT JOIN tblEstadoComprobante e ON e.IdEstadoComprobante = c.EstadoComprobante
 WHERE c.Activo = 1 $$

DROP PROCEDURE IF EXISTS spReporteFactura_Excel $$
CREATE PROCEDURE spReporteFactura_Excel(IN IdFactura INT, IN Usuario VARCHAR(100), IN Identificacion VARCHAR(300), IN IdComprobante BIGINT,
  IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  SELECT v.*, f.TotalSinImpuestos, f.TotalDescuento
    FROM vwReporteComprobante v JOIN tblFactura f ON f.IdComprobante = v.IdComprobante
   WHERE v.IdTipoComprobante = 1 AND (IFNULL(IdFactura, 0) = 0 OR f.IdFactura = IdFactura) AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania)
     AND (IFNULL(IdComprobante, 0) = 0 OR v.IdComprobante = IdComprobante) AND (IFNULL(IdEstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = IdEstadoComprobante)
     AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante) AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY
     AND (IFNULL(Identificacion, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial, v.RucCompania) LIKE CONCAT('%', Identificacion, '%'))
   ORDER BY v.Fecha;
END $$

DROP PROCEDURE IF EXISTS spReporteNotaCredito_Excel $$
CREATE PROCEDURE spReporteNotaCredito_Excel(IN IdNotaCredito INT, IN Usuario VARCHAR(100), IN Identificacion VARCHAR(300), IN IdComprobante BIGINT,
  IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  SELECT v.*, n.NumeroDocumentoModificado AS DocumentoModificado, n.Motivo
    FROM vwReporteComprobante v JOIN tblNotaCredito n ON n.IdComprobante = v.IdComprobante
   WHERE v.IdTipoComprobante = 2 AND (IFNULL(IdNotaCredito, 0) = 0 OR n.IdNotaCredito = IdNotaCredito) AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania)
     AND (IFNULL(IdComprobante, 0) = 0 OR v.IdComprobante = IdComprobante) AND (IFNULL(IdEstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = IdEstadoComprobante)
     AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante) AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY
     AND (IFNULL(Identificacion, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial, v.RucCompania) LIKE CONCAT('%', Identificacion, '%'))
   ORDER BY v.Fecha;
END $$

DROP PROCEDURE IF EXISTS spReporteNotaDebito_Excel $$
CREATE PROCEDURE spReporteNotaDebito_Excel(IN IdNotaDebito INT, IN Usuario VARCHAR(100), IN Identificacion VARCHAR(300), IN IdComprobante BIGINT,
  IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  SELECT v.*, n.NumeroDocumentoModificado AS DocumentoModificado
    FROM vwReporteComprobante v JOIN tblNotaDebito n ON n.IdComprobante = v.IdComprobante
   WHERE v.IdTipoComprobante = 3 AND (IFNULL(IdNotaDebito, 0) = 0 OR n.IdNotaDebito = IdNotaDebito) AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania)
     AND (IFNULL(IdComprobante, 0) = 0 OR v.IdComprobante = IdComprobante) AND (IFNULL(IdEstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = IdEstadoComprobante)
     AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante) AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY
     AND (IFNULL(Identificacion, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial, v.RucCompania) LIKE CONCAT('%', Identificacion, '%'))
   ORDER BY v.Fecha;
END $$

DROP PROCEDURE IF EXISTS spReporteGuiaRemision_Excel $$
CREATE PROCEDURE spReporteGuiaRemision_Excel(IN IdGuiaRemision INT, IN Usuario VARCHAR(100), IN Identificacion VARCHAR(300), IN IdComprobante BIGINT,
  IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  SELECT v.*, g.RazonSocialTransportista, g.Placa
    FROM vwReporteComprobante v JOIN tblGuiaRemision g ON g.IdComprobante = v.IdComprobante
   WHERE v.IdTipoComprobante = 4 AND (IFNULL(IdGuiaRemision, 0) = 0 OR g.IdGuiaRemision = IdGuiaRemision) AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania)
     AND (IFNULL(IdComprobante, 0) = 0 OR v.IdComprobante = IdComprobante) AND (IFNULL(IdEstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = IdEstadoComprobante)
     AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante) AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY
     AND (IFNULL(Identificacion, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial, v.RucCompania) LIKE CONCAT('%', Identificacion, '%'))
   ORDER BY v.Fecha;
END $$

DROP PROCEDURE IF EXISTS spReporteRetencion_Excel $$
CREATE PROCEDURE spReporteRetencion_Excel(IN IdRetencion INT, IN Usuario VARCHAR(100), IN Identificacion VARCHAR(300), IN IdComprobante BIGINT,
  IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  SELECT v.*, r.PeriodoFiscal
    FROM vwReporteComprobante v JOIN tblRetencion r ON r.IdComprobante = v.IdComprobante
   WHERE v.IdTipoComprobante = 5 AND (IFNULL(IdRetencion, 0) = 0 OR r.IdRetencion = IdRetencion) AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania)
     AND (IFNULL(IdComprobante, 0) = 0 OR v.IdComprobante = IdComprobante) AND (IFNULL(IdEstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = IdEstadoComprobante)
     AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante) AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY
     AND (IFNULL(Identificacion, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial, v.RucCompania) LIKE CONCAT('%', Identificacion, '%'))
   ORDER BY v.Fecha;
END $$

-- Received vouchers --------------------------------------------------------------------------------

-- Loads a received voucher for the company whose Token is given: Data is the SRI authorization (or the
-- voucher XML itself), TipoComprobante its codDoc ('' reads it from the XML). The issuer goes to
-- Identificacion and RazonSocial, the company's RUC to RucCompania; it waits for approval (IdAprobacion 0).
-- Codigo 0 registered, 1 unknown company, 2 not a voucher of types 1-5, 3 already registered.
DROP PROCEDURE IF EXISTS spRecepcionComprobantes_Registrar $$
CREATE PROCEDURE spRecepcionComprobantes_Registrar(IN Token VARCHAR(100), IN Formato INT, IN TipoComprobante VARCHAR(10),
  IN NumeroAutorizacion VARCHAR(49), IN Data LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE x LONGTEXT DEFAULT fnRecepcionXml(Data);
  DECLARE vIdCompania INT DEFAULT (SELECT c.IdCompania FROM tblCompania c WHERE c.Token = Token AND c.Activo = 1 LIMIT 1);
  DECLARE vTipo INT DEFAULT (SELECT t.IdTipoComprobante FROM tblTipoComprobante t WHERE t.IdTipoComprobante <= 5
                              AND t.Codigo = IFNULL(NULLIF(TipoComprobante, ''), ExtractValue(x, '/*/infoTributaria/codDoc')) LIMIT 1);
  DECLARE vClave VARCHAR(49) DEFAULT ExtractValue(x, '/*/infoTributaria/claveAcceso');
  DECLARE vId BIGINT DEFAULT (SELECT r.IdRecepcionComprobante FROM tblRecepcionComprobante r
                               WHERE r.IdCompania = vIdCompania AND r.ClaveAcceso = vClave AND r.Activo = 1 LIMIT 1);
  IF vIdCompania IS NULL THEN
    SELECT 0 AS IdRecepcionComprobante, 1 AS Codigo, 'La compañía del token no existe' AS Mensaje;
  ELSEIF vTipo IS NULL OR vClave = '' THEN
    SELECT 0 AS IdRecepcionComprobante, 2 AS Codigo, 'No es un comprobante electrónico que se reciba' AS Mensaje;
  ELSEIF vId IS NOT NULL THEN
    SELECT vId AS IdRecepcionComprobante, 3 AS Codigo, 'El comprobante ya está registrado' AS Mensaje;
  ELSE
    INSERT INTO tblRecepcionComprobante (IdTipoComprobante, Token, Fecha, RucCompania, Formato, XmlAutorizado, Version, EstadoComprobante,
      UsuarioCreacion, Establecimiento, PuntoEmision, Secuencial, ValorTotal, Identificacion, RazonSocial, IdCompania, FechaRecepcion,
      FechaAutorizacion, NumeroAutorizacion, TokenComprobante, ClaveAcceso, IdAprobacion)
    SELECT vTipo, Token, fnFechaSri(fnXmlValor(x, IF(vTipo = 4, '/*/*[2]/fechaIniTransporte', '/*/*[2]/fechaEmision'))), c.Ruc, Formato,
           Data, ExtractValue(x, '/*/@version'), 3, Usuario, ExtractValue(x, '/*/infoTributaria/estab'),
           ExtractValue(x, '/*/infoTributaria/ptoEmi'), ExtractValue(x, '/*/infoTributaria/secuencial'),
           CAST(ELT(vTipo, ExtractValue(x, '/*/*[2]/importeTotal'), ExtractValue(x, '/*/*[2]/valorModificacion'),
                ExtractValue(x, '/*/*[2]/valorTotal'), '0', ExtractValue(x, 'sum(/*/impuestos/impuesto/valorRetenido)')) AS DECIMAL(18,2)),
           ExtractValue(x, '/*/infoTributaria/ruc'), fnXmlValor(x, '/*/infoTributaria/razonSocial'), vIdCompania, NOW(),
           IF(ExtractValue(Data, '/autorizacion/fechaAutorizacion') REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2}T[0-9:]{8}',
              STR_TO_DATE(LEFT(ExtractValue(Data, '/autorizacion/fechaAutorizacion'), 19), '%Y-%m-%dT%H:%i:%s'), NULL),
           IFNULL(NULLIF(NumeroAutorizacion, ''), vClave), UUID(), vClave, 0
      FROM tblCompania c WHERE c.IdCompania = vIdCompania;
    SELECT CAST(LAST_INSERT_ID() AS INT) AS IdRecepcionComprobante, 0 AS Codigo, 'Comprobante registrado' AS Mensaje;
  END IF;
END $$

-- Of the access keys in Comprobantes (separated by commas), those the company of Token has not loaded yet.
DROP PROCEDURE IF EXISTS spRecepcionComprobantes_ValidarNuevos $$
CREATE PROCEDURE spRecepcionComprobantes_ValidarNuevos(IN Token VARCHAR(100), IN Formato INT, IN Comprobantes LONGTEXT,
  IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vIdCompania INT DEFAULT (SELECT c.IdCompania FROM tblCompania c WHERE c.Token = Token AND c.Activo = 1 LIMIT 1);
  DECLARE vNuevos LONGTEXT DEFAULT '';
  DECLARE vClave VARCHAR(100);
  DECLARE i INT DEFAULT 1;
  IF vIdCompania IS NULL THEN
    SELECT 1 AS Codigo, 'La compañía del token no existe' AS Mensaje, '' AS Comprobantes;
  ELSE
    WHILE i <= 1 + CHAR_LENGTH(Comprobantes) - CHAR_LENGTH(REPLACE(Comprobantes, ',', '')) DO
      SET vClave = TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(Comprobantes, ',', i), ',', -1));
      IF vClave <> '' AND NOT EXISTS (SELECT 1 FROM tblRecepcionComprobante r WHERE r.IdCompania = vIdCompania AND r.ClaveAcceso = vClave AND r.Activo = 1) THEN
        SET vNuevos = CONCAT_WS(',', NULLIF(vNuevos, ''), vClave);
      END IF;
      SET i = i + 1;
    END WHILE;
    SELECT 0 AS Codigo, 'OK' AS Mensaje, vNuevos AS Comprobantes;
  END IF;
END $$

-- What every received RIDE shows, read from the voucher's XML (Xml: the voucher, for its other parts).
CREATE OR REPLACE VIEW vwRecepcionRide AS
SELECT r.IdRecepcionComprobante, r.NumeroAutorizacion AS AutorizacionSRI, r.FechaAutorizacion,
       CAST(ExtractValue(fnRecepcionXml(r.XmlAutorizado), '/*/infoTributaria/ambiente') AS INT) AS Ambiente,
       CAST(ExtractValue(fnRecepcionXml(r.XmlAutorizado), '/*/infoTributaria/tipoEmision') AS INT) AS TipoEmision, r.RazonSocial,
       fnXmlValor(fnRecepcionXml(r.XmlAutorizado), '/*/infoTributaria/nombreComercial') AS NombreComercial, r.Identificacion AS Ruc,
       r.ClaveAcceso, ExtractValue(fnRecepcionXml(r.XmlAutorizado), '/*/infoTributaria/codDoc') AS CodigoDocumento, r.Establecimiento,
       r.PuntoEmision, r.Secuencial, fnXmlValor(fnRecepcionXml(r.XmlAutorizado), '/*/infoTributaria/dirMatriz') AS DireccionMatriz,
       fnXmlValor(fnRecepcionXml(r.XmlAutorizado), '/*/*[2]/dirEstablecimiento') AS DireccionEstablecimiento,
       IFNULL(r.Fecha, r.FechaCreacion) AS FechaEmision,
       ExtractValue(fnRecepcionXml(r.XmlAutorizado), '/*/*[2]/contribuyenteEspecial') AS ContribuyenteEspecial,
       ExtractValue(fnRecepcionXml(r.XmlAutorizado), '/*/*[2]/obligadoContabilidad') AS ObligadoContabilidad,
       fnRecepcionXml(r.XmlAutorizado) AS Xml
  FROM tblRecepcionComprobante r $$

-- IdDocumento is the received voucher's own id (the RIDE procedures take it as the document id).
DROP PROCEDURE IF EXISTS spRecepcionComprobantes_TokenConsultar $$
CREATE PROCEDURE spRecepcionComprobantes_TokenConsultar(IN TokenComprobante VARCHAR(100))
BEGIN
  IF EXISTS (SELECT 1 FROM tblRecepcionComprobante r WHERE r.TokenComprobante = TokenComprobante AND r.Activo = 1) THEN
    SELECT 0 AS Codigo, 'OK' AS Respuesta, r.IdTipoComprobante, r.IdRecepcionComprobante, r.IdRecepcionComprobante AS IdDocumento, r.ClaveAcceso
      FROM tblRecepcionComprobante r WHERE r.TokenComprobante = TokenComprobante AND r.Activo = 1 LIMIT 1;
  ELSE
    SELECT 1 AS Codigo, 'El comprobante no existe' AS Respuesta, NULL AS IdTipoComprobante, NULL AS IdRecepcionComprobante,
           NULL AS IdDocumento, NULL AS ClaveAcceso;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spXmlRecepcion_Consultar $$
CREATE PROCEDURE spXmlRecepcion_Consultar(IN TokenComprobante VARCHAR(100))
BEGIN
  SELECT r.XmlAutorizado FROM tblRecepcionComprobante r WHERE r.TokenComprobante = TokenComprobante LIMIT 1;
END $$

DROP PROCEDURE IF EXISTS spRecepcionFacturas_Consultar $$
CREATE PROCEDURE spRecepcionFacturas_Consultar(IN IdRecepcionFactura BIGINT, IN IdRecepcionComprobante BIGINT)
BEGIN
  SELECT v.IdRecepcionComprobante AS IdRecepcionFactura, v.*,
         ExtractValue(v.Xml, '/factura/infoFactura/tipoIdentificacionComprador') AS TipoIdentificacionComprador,
         ExtractValue(v.Xml, '/factura/infoFactura/identificacionComprador') AS IdentificacionComprador,
         fnXmlValor(v.Xml, '/factura/infoFactura/razonSocialComprador') AS RazonSocialComprador,
         fnXmlValor(v.Xml, '/factura/infoFactura/direccionComprador') AS DireccionComprador,
         CAST(ExtractValue(v.Xml, '/factura/infoFactura/totalSinImpuestos') AS DECIMAL(18,2)) AS TotalSinImpuestos,
         CAST(ExtractValue(v.Xml, '/factura/infoFactura/totalDescuento') AS DECIMAL(18,2)) AS TotalDescuento,
         CAST(ExtractValue(v.Xml, '/factura/infoFactura/propina') AS DECIMAL(18,2)) AS Propina,
         CAST(ExtractValue(v.Xml, '/factura/infoFactura/importeTotal') AS DECIMAL(18,2)) AS ImporteTotal,
         ExtractValue(v.Xml, '/factura/infoFactura/moneda') AS Moneda
    FROM vwRecepcionRide v
   WHERE v.IdRecepcionComprobante = IF(IFNULL(IdRecepcionFactura, 0) = 0, IdRecepcionComprobante, IdRecepcionFactura);
END $$

DROP PROCEDURE IF EXISTS spRecepcionFacturasPago_Consultar $$
CREATE PROCEDURE spRecepcionFacturasPago_Consultar(IN IdRecepcionFacturaPago BIGINT, IN IdRecepcionFactura BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionFactura);
  DECLARE p VARCHAR(100) DEFAULT '/factura/infoFactura/pagos/pago[';
  SELECT n.seq AS IdRecepcionFacturaPago, fnXmlValor(x, CONCAT(p, n.seq, ']/formaPago')) AS FormaPago,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/total')) AS DECIMAL(18,2)) AS Total, CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/plazo')) AS INT) AS Plazo,
         fnXmlValor(x, CONCAT(p, n.seq, ']/unidadTiempo')) AS UnidadTiempo
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/factura/infoFactura/pagos/pago)') AND (IFNULL(IdRecepcionFacturaPago, 0) = 0 OR n.seq = IdRecepcionFacturaPago);
END $$

DROP PROCEDURE IF EXISTS spRecepcionFacturasAdicional_Consultar $$
CREATE PROCEDURE spRecepcionFacturasAdicional_Consultar(IN IdRecepcionFacturaAdicional BIGINT, IN IdRecepcionFactura BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionFactura);
  SELECT n.seq AS IdRecepcionFacturaAdicional, fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']/@nombre')) AS Nombre,
         fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']')) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/*/infoAdicional/campoAdicional)') AND (IFNULL(IdRecepcionFacturaAdicional, 0) = 0 OR n.seq = IdRecepcionFacturaAdicional);
END $$

DROP PROCEDURE IF EXISTS spRecepcionFacturasImpuesto_Consultar $$
CREATE PROCEDURE spRecepcionFacturasImpuesto_Consultar(IN IdRecepcionFacturaImpuesto BIGINT, IN IdRecepcionFactura BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionFactura);
  DECLARE p VARCHAR(100) DEFAULT '/factura/infoFactura/totalConImpuestos/totalImpuesto[';
  SELECT n.seq AS IdRecepcionFacturaImpuesto, CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/codigo')) AS INT) AS Codigo,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/codigoPorcentaje')) AS INT) AS CodigoPorcentaje,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/descuentoAdicional')) AS DECIMAL(18,2)) AS DescuentoAdicional,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/baseImponible')) AS DECIMAL(18,2)) AS BaseImponible,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/valor')) AS DECIMAL(18,2)) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/factura/infoFactura/totalConImpuestos/totalImpuesto)')
     AND (IFNULL(IdRecepcionFacturaImpuesto, 0) = 0 OR n.seq = IdRecepcionFacturaImpuesto);
END $$

DROP PROCEDURE IF EXISTS spRecepcionFacturasDetalle_Consultar $$
CREATE PROCEDURE spRecepcionFacturasDetalle_Consultar(IN IdRecepcionFacturaDetalle BIGINT, IN IdRecepcionFactura BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionFactura);
  DECLARE p VARCHAR(100) DEFAULT '/factura/detalles/detalle[';
  SELECT n.seq AS IdRecepcionFacturaDetalle, fnXmlValor(x, CONCAT(p, n.seq, ']/codigoPrincipal')) AS CodigoPrincipal,
         fnXmlValor(x, CONCAT(p, n.seq, ']/codigoAuxiliar')) AS CodigoAuxiliar, fnXmlValor(x, CONCAT(p, n.seq, ']/descripcion')) AS Descripcion,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/cantidad')) AS DECIMAL(18,6)) AS Cantidad,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/precioUnitario')) AS DECIMAL(18,6)) AS PrecioUnitario,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/descuento')) AS DECIMAL(18,2)) AS Descuento,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/precioTotalSinImpuesto')) AS DECIMAL(18,2)) AS PrecioTotalSinImpuesto
    FROM seq_1_to_1000 n
   WHERE n.seq <= ExtractValue(x, 'count(/factura/detalles/detalle)') AND (IFNULL(IdRecepcionFacturaDetalle, 0) = 0 OR n.seq = IdRecepcionFacturaDetalle);
END $$

-- Ids: line number * 100 + tax number.
DROP PROCEDURE IF EXISTS spRecepcionFacturasDetalleImpuesto_Consultar $$
CREATE PROCEDURE spRecepcionFacturasDetalleImpuesto_Consultar(IN IdRecepcionFacturaDetalleImpuesto BIGINT, IN IdRecepcionFacturaDetalle BIGINT,
  IN IdRecepcionFactura BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionFactura);
  DECLARE p VARCHAR(100) DEFAULT '/factura/detalles/detalle[';
  SELECT d.seq * 100 + m.seq AS IdRecepcionFacturaDetalleImpuesto, d.seq AS IdRecepcionFacturaDetalle,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/codigo')) AS INT) AS Codigo,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/codigoPorcentaje')) AS INT) AS CodigoPorcentaje,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/tarifa')) AS DECIMAL(6,2)) AS Tarifa,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/baseImponible')) AS DECIMAL(18,2)) AS BaseImponible,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/valor')) AS DECIMAL(18,2)) AS Valor
    FROM seq_1_to_1000 d
    JOIN seq_1_to_10 m ON m.seq <= fnXmlValor(x, CONCAT('count(', p, d.seq, ']/impuestos/impuesto)'))
   WHERE d.seq <= ExtractValue(x, 'count(/factura/detalles/detalle)') AND (IFNULL(IdRecepcionFacturaDetalle, 0) = 0 OR d.seq = IdRecepcionFacturaDetalle)
     AND (IFNULL(IdRecepcionFacturaDetalleImpuesto, 0) = 0 OR d.seq * 100 + m.seq = IdRecepcionFacturaDetalleImpuesto);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasCredito_Consultar $$
CREATE PROCEDURE spRecepcionNotasCredito_Consultar(IN IdRecepcionNotaCredito BIGINT, IN IdRecepcionComprobante BIGINT)
BEGIN
  SELECT v.IdRecepcionComprobante AS IdRecepcionNotaCredito, v.*,
         ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/tipoIdentificacionComprador') AS TipoIdentificacionComprador,
         ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/identificacionComprador') AS IdentificacionComprador,
         fnXmlValor(v.Xml, '/notaCredito/infoNotaCredito/razonSocialComprador') AS RazonSocialComprador,
         ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/codDocModificado') AS CodigoDocumentoModificado,
         ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/numDocModificado') AS NumeroDocumentoModificado,
         fnFechaSri(ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/fechaEmisionDocSustento')) AS FechaEmisionDocSustento,
         CAST(ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/totalSinImpuestos') AS DECIMAL(18,2)) AS TotalSinImpuestos,
         CAST(ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/valorModificacion') AS DECIMAL(18,2)) AS ValorModificacion,
         ExtractValue(v.Xml, '/notaCredito/infoNotaCredito/moneda') AS Moneda, fnXmlValor(v.Xml, '/notaCredito/infoNotaCredito/motivo') AS Motivo
    FROM vwRecepcionRide v
   WHERE v.IdRecepcionComprobante = IF(IFNULL(IdRecepcionNotaCredito, 0) = 0, IdRecepcionComprobante, IdRecepcionNotaCredito);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasCreditoImpuesto_Consultar $$
CREATE PROCEDURE spRecepcionNotasCreditoImpuesto_Consultar(IN IdRecepcionNotaCreditoImpuesto BIGINT, IN IdRecepcionNotaCredito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaCredito);
  DECLARE p VARCHAR(100) DEFAULT '/notaCredito/infoNotaCredito/totalConImpuestos/totalImpuesto[';
  SELECT n.seq AS IdRecepcionNotaCreditoImpuesto, CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/codigo')) AS INT) AS Codigo,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/codigoPorcentaje')) AS INT) AS CodigoPorcentaje,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/baseImponible')) AS DECIMAL(18,2)) AS BaseImponible,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/valor')) AS DECIMAL(18,2)) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/notaCredito/infoNotaCredito/totalConImpuestos/totalImpuesto)')
     AND (IFNULL(IdRecepcionNotaCreditoImpuesto, 0) = 0 OR n.seq = IdRecepcionNotaCreditoImpuesto);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasCreditoAdicional_Consultar $$
CREATE PROCEDURE spRecepcionNotasCreditoAdicional_Consultar(IN IdRecepcionNotaCreditoAdicional BIGINT, IN IdRecepcionNotaCredito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaCredito);
  SELECT n.seq AS IdRecepcionNotaCreditoAdicional, IdRecepcionNotaCredito AS IdRecepcionNotaCredito,
         fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']/@nombre')) AS Nombre,
         fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']')) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/*/infoAdicional/campoAdicional)')
     AND (IFNULL(IdRecepcionNotaCreditoAdicional, 0) = 0 OR n.seq = IdRecepcionNotaCreditoAdicional);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasCreditoDetalle_Consultar $$
CREATE PROCEDURE spRecepcionNotasCreditoDetalle_Consultar(IN IdRecepcionNotaCreditoDetalle BIGINT, IN IdRecepcionNotaCredito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaCredito);
  DECLARE p VARCHAR(100) DEFAULT '/notaCredito/detalles/detalle[';
  SELECT n.seq AS IdRecepcionNotaCreditoDetalle, fnXmlValor(x, CONCAT(p, n.seq, ']/codigoInterno')) AS CodigoInterno,
         fnXmlValor(x, CONCAT(p, n.seq, ']/codigoAdicional')) AS CodigoAdicional, fnXmlValor(x, CONCAT(p, n.seq, ']/descripcion')) AS Descripcion,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/cantidad')) AS DECIMAL(18,6)) AS Cantidad,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/precioUnitario')) AS DECIMAL(18,6)) AS PrecioUnitario,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/descuento')) AS DECIMAL(18,2)) AS Descuento,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/precioTotalSinImpuesto')) AS DECIMAL(18,2)) AS PrecioTotalSinImpuesto
    FROM seq_1_to_1000 n
   WHERE n.seq <= ExtractValue(x, 'count(/notaCredito/detalles/detalle)') AND (IFNULL(IdRecepcionNotaCreditoDetalle, 0) = 0 OR n.seq = IdRecepcionNotaCreditoDetalle);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasCreditoDetalleImpuesto_Consultar $$
CREATE PROCEDURE spRecepcionNotasCreditoDetalleImpuesto_Consultar(IN IdRecepcionNotaCreditoDetalleImpuesto BIGINT, IN IdRecepcionNotaCreditoDetalle BIGINT,
  IN IdRecepcionNotaCredito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaCredito);
  DECLARE p VARCHAR(100) DEFAULT '/notaCredito/detalles/detalle[';
  SELECT d.seq * 100 + m.seq AS IdRecepcionNotaCreditoDetalleImpuesto, d.seq AS IdRecepcionNotaCreditoDetalle,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/codigo')) AS INT) AS Codigo,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/codigoPorcentaje')) AS INT) AS CodigoPorcentaje,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/tarifa')) AS DECIMAL(6,2)) AS Tarifa,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/baseImponible')) AS DECIMAL(18,2)) AS BaseImponible,
         CAST(fnXmlValor(x, CONCAT(p, d.seq, ']/impuestos/impuesto[', m.seq, ']/valor')) AS DECIMAL(18,2)) AS Valor
    FROM seq_1_to_1000 d
    JOIN seq_1_to_10 m ON m.seq <= fnXmlValor(x, CONCAT('count(', p, d.seq, ']/impuestos/impuesto)'))
   WHERE d.seq <= ExtractValue(x, 'count(/notaCredito/detalles/detalle)') AND (IFNULL(IdRecepcionNotaCreditoDetalle, 0) = 0 OR d.seq = IdRecepcionNotaCreditoDetalle)
     AND (IFNULL(IdRecepcionNotaCreditoDetalleImpuesto, 0) = 0 OR d.seq * 100 + m.seq = IdRecepcionNotaCreditoDetalleImpuesto);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasDebito_Consultar $$
CREATE PROCEDURE spRecepcionNotasDebito_Consultar(IN IdRecepcionNotaDebito BIGINT, IN IdRecepcionComprobante BIGINT)
BEGIN
  SELECT v.IdRecepcionComprobante AS IdRecepcionNotaDebito, v.*,
         ExtractValue(v.Xml, '/notaDebito/infoNotaDebito/tipoIdentificacionComprador') AS TipoIdentificacionComprador,
         ExtractValue(v.Xml, '/notaDebito/infoNotaDebito/identificacionComprador') AS IdentificacionComprador,
         fnXmlValor(v.Xml, '/notaDebito/infoNotaDebito/razonSocialComprador') AS RazonSocialComprador,
         ExtractValue(v.Xml, '/notaDebito/infoNotaDebito/codDocModificado') AS CodigoDocumentoModificado,
         ExtractValue(v.Xml, '/notaDebito/infoNotaDebito/numDocModificado') AS NumeroDocumentoModificado,
         fnFechaSri(ExtractValue(v.Xml, '/notaDebito/infoNotaDebito/fechaEmisionDocSustento')) AS FechaEmisionDocumentoSustento,
         CAST(ExtractValue(v.Xml, '/notaDebito/infoNotaDebito/totalSinImpuestos') AS DECIMAL(18,2)) AS TotalSinImpuestos,
         CAST(ExtractValue(v.Xml, '/notaDebito/infoNotaDebito/valorTotal') AS DECIMAL(18,2)) AS ValorTotal
    FROM vwRecepcionRide v
   WHERE v.IdRecepcionComprobante = IF(IFNULL(IdRecepcionNotaDebito, 0) = 0, IdRecepcionComprobante, IdRecepcionNotaDebito);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasDebitoAdicional_Consultar $$
CREATE PROCEDURE spRecepcionNotasDebitoAdicional_Consultar(IN IdRecepcionNotaDebitoAdicional BIGINT, IN IdRecepcionNotaDebito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaDebito);
  SELECT n.seq AS IdRecepcionNotaDebitoAdicional, fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']/@nombre')) AS Nombre,
         fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']')) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/*/infoAdicional/campoAdicional)')
     AND (IFNULL(IdRecepcionNotaDebitoAdicional, 0) = 0 OR n.seq = IdRecepcionNotaDebitoAdicional);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasDebitoImpuesto_Consultar $$
CREATE PROCEDURE spRecepcionNotasDebitoImpuesto_Consultar(IN IdRecepcionNotaDebitoImpuesto BIGINT, IN IdRecepcionNotaDebito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaDebito);
  DECLARE p VARCHAR(100) DEFAULT '/notaDebito/infoNotaDebito/impuestos/impuesto[';
  SELECT n.seq AS IdRecepcionNotaDebitoImpuesto, CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/codigo')) AS INT) AS Codigo,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/codigoPorcentaje')) AS INT) AS CodigoPorcentaje,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/tarifa')) AS DECIMAL(6,2)) AS Tarifa,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/baseImponible')) AS DECIMAL(18,2)) AS BaseImponible,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/valor')) AS DECIMAL(18,2)) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/notaDebito/infoNotaDebito/impuestos/impuesto)')
     AND (IFNULL(IdRecepcionNotaDebitoImpuesto, 0) = 0 OR n.seq = IdRecepcionNotaDebitoImpuesto);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasDebitoMotivo_Consultar $$
CREATE PROCEDURE spRecepcionNotasDebitoMotivo_Consultar(IN IdRecepcionNotaDebitoMotivo BIGINT, IN IdRecepcionNotaDebito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaDebito);
  SELECT n.seq AS IdRecepcionNotaDebitoMotivo, fnXmlValor(x, CONCAT('/notaDebito/motivos/motivo[', n.seq, ']/razon')) AS Razon,
         CAST(fnXmlValor(x, CONCAT('/notaDebito/motivos/motivo[', n.seq, ']/valor')) AS DECIMAL(18,2)) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/notaDebito/motivos/motivo)') AND (IFNULL(IdRecepcionNotaDebitoMotivo, 0) = 0 OR n.seq = IdRecepcionNotaDebitoMotivo);
END $$

DROP PROCEDURE IF EXISTS spRecepcionNotasDebitoPago_Consultar $$
CREATE PROCEDURE spRecepcionNotasDebitoPago_Consultar(IN IdRecepcionNotaDebitoPago BIGINT, IN IdRecepcionNotaDebito BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionNotaDebito);
  DECLARE p VARCHAR(100) DEFAULT '/notaDebito/infoNotaDebito/pagos/pago[';
  SELECT n.seq AS IdRecepcionNotaDebitoPago, fnXmlValor(x, CONCAT(p, n.seq, ']/formaPago')) AS FormaPago,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/total')) AS DECIMAL(18,2)) AS Total, CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/plazo')) AS INT) AS Plazo,
         fnXmlValor(x, CONCAT(p, n.seq, ']/unidadTiempo')) AS UnidadTiempo
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/notaDebito/infoNotaDebito/pagos/pago)') AND (IFNULL(IdRecepcionNotaDebitoPago, 0) = 0 OR n.seq = IdRecepcionNotaDebitoPago);
END $$

DROP PROCEDURE IF EXISTS spRecepcionGuiasRemision_Consultar $$
CREATE PROCEDURE spRecepcionGuiasRemision_Consultar(IN IdRecepcionGuiaRemision BIGINT, IN IdRecepcionComprobante BIGINT)
BEGIN
  SELECT v.IdRecepcionComprobante AS IdRecepcionGuiaRemision, v.*,
         fnXmlValor(v.Xml, '/guiaRemision/infoGuiaRemision/dirPartida') AS DireccionPartida,
         fnXmlValor(v.Xml, '/guiaRemision/infoGuiaRemision/razonSocialTransportista') AS RazonSocialTransportista,
         ExtractValue(v.Xml, '/guiaRemision/infoGuiaRemision/tipoIdentificacionTransportista') AS TipoIdentificacionTransportista,
         ExtractValue(v.Xml, '/guiaRemision/infoGuiaRemision/rucTransportista') AS RucTransportista,
         fnFechaSri(ExtractValue(v.Xml, '/guiaRemision/infoGuiaRemision/fechaIniTransporte')) AS FechaInicioTransporte,
         fnFechaSri(ExtractValue(v.Xml, '/guiaRemision/infoGuiaRemision/fechaFinTransporte')) AS FechaFinTransporte,
         ExtractValue(v.Xml, '/guiaRemision/infoGuiaRemision/placa') AS Placa
    FROM vwRecepcionRide v
   WHERE v.IdRecepcionComprobante = IF(IFNULL(IdRecepcionGuiaRemision, 0) = 0, IdRecepcionComprobante, IdRecepcionGuiaRemision);
END $$

-- One row per item line with its recipient; ids: recipient number * 1000 + line number.
DROP PROCEDURE IF EXISTS spRecepcionGuiasRemisionDetalle_Consultar $$
CREATE PROCEDURE spRecepcionGuiasRemisionDetalle_Consultar(IN IdRecepcionGuiaRemisionDetalle BIGINT, IN IdRecepcionGuiaRemisionDestinatario BIGINT,
  IN IdRecepcionGuiaRemision BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionGuiaRemision);
  DECLARE vFecha DATETIME DEFAULT (SELECT r.Fecha FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionGuiaRemision);
  DECLARE p VARCHAR(100) DEFAULT '/guiaRemision/destinatarios/destinatario[';
  SELECT t.seq AS IdRecepcionGuiaRemisionDestinatario, fnXmlValor(x, CONCAT(p, t.seq, ']/identificacionDestinatario')) AS IdentificacionDestinatario,
         fnXmlValor(x, CONCAT(p, t.seq, ']/razonSocialDestinatario')) AS RazonSocialDestinatario,
         fnXmlValor(x, CONCAT(p, t.seq, ']/dirDestinatario')) AS DireccionDestinatario, fnXmlValor(x, CONCAT(p, t.seq, ']/motivoTraslado')) AS MotivoTraslado,
         fnXmlValor(x, CONCAT(p, t.seq, ']/docAduaneroUnico')) AS DocumentoAduaneroUnico,
         fnXmlValor(x, CONCAT(p, t.seq, ']/codEstabDestino')) AS CodigoEstablecimientoDestino, fnXmlValor(x, CONCAT(p, t.seq, ']/ruta')) AS Ruta,
         fnXmlValor(x, CONCAT(p, t.seq, ']/codDocSustento')) AS CodigoDocumentoSustento, tc.Nombre AS TipoDocumentoSustento,
         fnXmlValor(x, CONCAT(p, t.seq, ']/numDocSustento')) AS NumeroDocumentoSustento,
         fnXmlValor(x, CONCAT(p, t.seq, ']/numAutDocSustento')) AS NumeroAutorizacionDocumentoSustento,
         IFNULL(fnFechaSri(fnXmlValor(x, CONCAT(p, t.seq, ']/fechaEmisionDocSustento'))), vFecha) AS FechaEmisionDocumentoSustento,
         t.seq * 1000 + d.seq AS IdRecepcionGuiaRemisionDetalle,
         fnXmlValor(x, CONCAT(p, t.seq, ']/detalles/detalle[', d.seq, ']/codigoInterno')) AS CodigoInterno,
         fnXmlValor(x, CONCAT(p, t.seq, ']/detalles/detalle[', d.seq, ']/codigoAdicional')) AS CodigoAdicional,
         fnXmlValor(x, CONCAT(p, t.seq, ']/detalles/detalle[', d.seq, ']/descripcion')) AS Descripcion,
         CAST(fnXmlValor(x, CONCAT(p, t.seq, ']/detalles/detalle[', d.seq, ']/cantidad')) AS DECIMAL(18,6)) AS Cantidad
    FROM seq_1_to_100 t
    JOIN seq_1_to_500 d ON d.seq <= fnXmlValor(x, CONCAT('count(', p, t.seq, ']/detalles/detalle)'))
    LEFT JOIN tblTipoComprobante tc ON tc.Codigo = fnXmlValor(x, CONCAT(p, t.seq, ']/codDocSustento'))
   WHERE t.seq <= ExtractValue(x, 'count(/guiaRemision/destinatarios/destinatario)')
     AND (IFNULL(IdRecepcionGuiaRemisionDestinatario, 0) = 0 OR t.seq = IdRecepcionGuiaRemisionDestinatario)
     AND (IFNULL(IdRecepcionGuiaRemisionDetalle, 0) = 0 OR t.seq * 1000 + d.seq = IdRecepcionGuiaRemisionDetalle);
END $$

DROP PROCEDURE IF EXISTS spRecepcionGuiasRemisionAdicional_Consultar $$
CREATE PROCEDURE spRecepcionGuiasRemisionAdicional_Consultar(IN IdRecepcionGuiaRemisionAdicional BIGINT, IN IdRecepcionGuiaRemision BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionGuiaRemision);
  SELECT n.seq AS IdRecepcionGuiaRemisionAdicional, fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']/@nombre')) AS Nombre,
         fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']')) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/*/infoAdicional/campoAdicional)')
     AND (IFNULL(IdRecepcionGuiaRemisionAdicional, 0) = 0 OR n.seq = IdRecepcionGuiaRemisionAdicional);
END $$

-- The detAdicional of the guide's item lines; ids: line id (as in spRecepcionGuiasRemisionDetalle_Consultar) * 100 + number.
DROP PROCEDURE IF EXISTS spRecepcionGuiasRemisionDetalleAdicional_Consultar $$
CREATE PROCEDURE spRecepcionGuiasRemisionDetalleAdicional_Consultar(IN IdRecepcionGuiaRemisionDetalleAdicional BIGINT,
  IN IdRecepcionGuiaRemisionDetalle BIGINT, IN IdRecepcionGuiaRemision BIGINT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionGuiaRemision);
  SELECT (l.Id * 100 + a.seq) AS IdRecepcionGuiaRemisionDetalleAdicional, fnXmlValor(x, CONCAT(l.Ruta, a.seq, ']/@nombre')) AS Nombre,
         fnXmlValor(x, CONCAT(l.Ruta, a.seq, ']/@valor')) AS Valor
    FROM (SELECT t.seq * 1000 + d.seq AS Id,
                 CONCAT('/guiaRemision/destinatarios/destinatario[', t.seq, ']/detalles/detalle[', d.seq, ']/detallesAdicionales/detAdicional[') AS Ruta
            FROM seq_1_to_100 t
            JOIN seq_1_to_500 d ON d.seq <= fnXmlValor(x, CONCAT('count(/guiaRemision/destinatarios/destinatario[', t.seq, ']/detalles/detalle)'))
           WHERE t.seq <= ExtractValue(x, 'count(/guiaRemision/destinatarios/destinatario)')) l
    JOIN seq_1_to_10 a ON a.seq <= fnXmlValor(x, CONCAT('count(', LEFT(l.Ruta, CHAR_LENGTH(l.Ruta) - 1), ')'))
   WHERE (IFNULL(IdRecepcionGuiaRemisionDetalle, 0) = 0 OR l.Id = IdRecepcionGuiaRemisionDetalle)
     AND (IFNULL(IdRecepcionGuiaRemisionDetalleAdicional, 0) = 0 OR l.Id * 100 + a.seq = IdRecepcionGuiaRemisionDetalleAdicional);
END $$

DROP PROCEDURE IF EXISTS spRecepcionRetenciones_Consultar $$
CREATE PROCEDURE spRecepcionRetenciones_Consultar(IN IdRecepcionRetenciones INT, IN IdRecepcionComprobante INT)
BEGIN
  SELECT v.IdRecepcionComprobante AS IdRecepcionRetencion, v.*,
         ExtractValue(v.Xml, '/comprobanteRetencion/infoCompRetencion/tipoIdentificacionSujetoRetenido') AS TipoIdentificacionSujetoRetenido,
         ExtractValue(v.Xml, '/comprobanteRetencion/infoCompRetencion/identificacionSujetoRetenido') AS IdentificacionSujetoRetenido,
         fnXmlValor(v.Xml, '/comprobanteRetencion/infoCompRetencion/razonSocialSujetoRetenido') AS RazonSocialSujetoRetenido,
         ExtractValue(v.Xml, '/comprobanteRetencion/infoCompRetencion/periodoFiscal') AS PeriodoFiscal
    FROM vwRecepcionRide v
   WHERE v.IdRecepcionComprobante = IF(IFNULL(IdRecepcionRetenciones, 0) = 0, IdRecepcionComprobante, IdRecepcionRetenciones);
END $$

DROP PROCEDURE IF EXISTS spRecepcionRetencionesImpuesto_Consultar $$
CREATE PROCEDURE spRecepcionRetencionesImpuesto_Consultar(IN IdRecepcionRetencionImpuesto INT, IN IdRecepcionRetencion INT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionRetencion);
  DECLARE p VARCHAR(100) DEFAULT '/comprobanteRetencion/impuestos/impuesto[';
  SELECT n.seq AS IdRecepcionRetencionImpuesto, CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/codigo')) AS INT) AS Codigo,
         fnXmlValor(x, CONCAT(p, n.seq, ']/codigoRetencion')) AS CodigoRetencion,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/baseImponible')) AS DECIMAL(18,2)) AS BaseImponible,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/porcentajeRetener')) AS DECIMAL(6,2)) AS PorcentajeRetener,
         CAST(fnXmlValor(x, CONCAT(p, n.seq, ']/valorRetenido')) AS DECIMAL(18,2)) AS ValorRetenido,
         fnXmlValor(x, CONCAT(p, n.seq, ']/codDocSustento')) AS CodigoDocumentoSustento,
         fnXmlValor(x, CONCAT(p, n.seq, ']/numDocSustento')) AS NumeroDocumentoSustento,
         fnFechaSri(fnXmlValor(x, CONCAT(p, n.seq, ']/fechaEmisionDocSustento'))) AS FechaEmisionDocumentoSustento
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/comprobanteRetencion/impuestos/impuesto)')
     AND (IFNULL(IdRecepcionRetencionImpuesto, 0) = 0 OR n.seq = IdRecepcionRetencionImpuesto);
END $$

DROP PROCEDURE IF EXISTS spRecepcionRetencionesAdicional_Consultar $$
CREATE PROCEDURE spRecepcionRetencionesAdicional_Consultar(IN IdRecepcionRetencionesAdicional INT, IN IdRecepcionRetenciones INT)
BEGIN
  DECLARE x LONGTEXT DEFAULT (SELECT fnRecepcionXml(r.XmlAutorizado) FROM tblRecepcionComprobante r WHERE r.IdRecepcionComprobante = IdRecepcionRetenciones);
  SELECT n.seq AS IdRecepcionRetencionAdicional, fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']/@nombre')) AS Nombre,
         fnXmlValor(x, CONCAT('/*/infoAdicional/campoAdicional[', n.seq, ']')) AS Valor
    FROM seq_1_to_100 n
   WHERE n.seq <= ExtractValue(x, 'count(/*/infoAdicional/campoAdicional)')
     AND (IFNULL(IdRecepcionRetencionesAdicional, 0) = 0 OR n.seq = IdRecepcionRetencionesAdicional);
END $$

-- Received vouchers as the lists and Excel reports show them; IdAprobacion 0 (or NULL) waits for approval,
-- 1 approved, 2 rejected.
CREATE OR REPLACE VIEW vwReporteRecepcion AS
SELECT r.IdRecepcionComprobante, r.IdTipoComprobante, t.Nombre AS TipoComprobante, r.Fecha, r.FechaEnviado, r.RucCompania,
       co.Nombre AS Compania, CONCAT(r.Establecimiento, '-', r.PuntoEmision, '-', r.Secuencial) AS NumeroComprobante,
       IFNULL(r.ValorTotal, 0) AS ValorTotal, r.Identificacion, r.RazonSocial, r.Correo, r.XmlAutorizado,
       r.EstadoComprobante AS IdEstadoComprobante, e.Descripcion AS EstadoComprobante, IFNULL(r.IdCompania, 0) AS IdCompania, r.Token,
       r.TokenComprobante, r.NumeroAutorizacion, r.FechaAutorizacion, r.ClaveAcceso, IFNULL(r.IdAprobacion, 0) AS IdAprobacion,
       ELT(IFNULL(r.IdAprobacion, 0) + 1, 'Por aprobar', 'Aprobado', 'Rechazado') AS Aprobacion
  FROM tblRecepcionComprobante r
  JOIN tblTipoComprobante t ON t.IdTipoComprobante = r.IdTipoComprobante
  LEFT JOIN tblCompania co ON co.IdCompania = r.IdCompania
  LEFT JOIN tblEstadoComprobante e ON e.IdEstadoComprobante = r.EstadoComprobante
 WHERE r.Activo = 1 $$

-- Received vouchers waiting for approval (Aprobar) or rejected (Rechazar), of the user's company, by
-- date range, type (0: all), RUC or name of the issuer ('': all), state (0: all) and number ('': all).
DROP PROCEDURE IF EXISTS spRecepcionAprobarComprobantes_Consultar $$
CREATE PROCEDURE spRecepcionAprobarComprobantes_Consultar(IN Usuario VARCHAR(100), IN IdComprobante INT, IN FechaDesde DATETIME,
  IN FechaHasta DATETIME, IN IdTipoComprobante INT, IN RucCompania VARCHAR(300), IN EstadoComprobante INT, IN Comprobante VARCHAR(20))
BEGIN
  SELECT v.* FROM vwReporteRecepcion v
   WHERE v.IdAprobacion = 0 AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania) AND (IFNULL(IdComprobante, 0) = 0 OR v.IdRecepcionComprobante = IdComprobante)
     AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY AND (IFNULL(IdTipoComprobante, 0) = 0 OR v.IdTipoComprobante = IdTipoComprobante)
     AND (IFNULL(RucCompania, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial) LIKE CONCAT('%', RucCompania, '%'))
     AND (IFNULL(EstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = EstadoComprobante) AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante)
   ORDER BY v.Fecha;
END $$

DROP PROCEDURE IF EXISTS spRecepcionRechazarComprobantes_Consultar $$
CREATE PROCEDURE spRecepcionRechazarComprobantes_Consultar(IN Usuario VARCHAR(100), IN IdComprobante INT, IN FechaDesde DATETIME,
  IN FechaHasta DATETIME, IN IdTipoComprobante INT, IN RucCompania VARCHAR(300), IN EstadoComprobante INT, IN Comprobante VARCHAR(20))
BEGIN
  SELECT v.* FROM vwReporteRecepcion v
   WHERE v.IdAprobacion = 2 AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania) AND (IFNULL(IdComprobante, 0) = 0 OR v.IdRecepcionComprobante = IdComprobante)
     AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY AND (IFNULL(IdTipoComprobante, 0) = 0 OR v.IdTipoComprobante = IdTipoComprobante)
     AND (IFNULL(RucCompania, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial) LIKE CONCAT('%', RucCompania, '%'))
     AND (IFNULL(EstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = EstadoComprobante) AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante)
   ORDER BY v.Fecha;
END $$

-- Approve (1), reject (2) or restore to waiting (0) a received voucher, by token or by id (_Mejorado).
DROP PROCEDURE IF EXISTS spRecepcionComprobante_Aprobar $$
CREATE PROCEDURE spRecepcionComprobante_Aprobar(IN TokenComprobante VARCHAR(100), IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblRecepcionComprobante r SET r.IdAprobacion = 1, r.FechaModificacion = NOW(), r.UsuarioModificacion = Usuario
   WHERE r.TokenComprobante = TokenComprobante;
END $$

DROP PROCEDURE IF EXISTS spRecepcionComprobante_Rechazar $$
CREATE PROCEDURE spRecepcionComprobante_Rechazar(IN TokenComprobante VARCHAR(100), IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblRecepcionComprobante r SET r.IdAprobacion = 2, r.FechaModificacion = NOW(), r.UsuarioModificacion = Usuario
   WHERE r.TokenComprobante = TokenComprobante;
END $$

DROP PROCEDURE IF EXISTS spRecepcionComprobante_Restaurar $$
CREATE PROCEDURE spRecepcionComprobante_Restaurar(IN TokenComprobante VARCHAR(100), IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblRecepcionComprobante r SET r.IdAprobacion = 0, r.FechaModificacion = NOW(), r.UsuarioModificacion = Usuario
   WHERE r.TokenComprobante = TokenComprobante;
END $$

DROP PROCEDURE IF EXISTS spRecepcionComprobante_Aprobar_Mejorado $$
CREATE PROCEDURE spRecepcionComprobante_Aprobar_Mejorado(IN IdComprobante BIGINT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblRecepcionComprobante r SET r.IdAprobacion = 1, r.FechaModificacion = NOW(), r.UsuarioModificacion = Usuario
   WHERE r.IdRecepcionComprobante = IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spRecepcionComprobante_Rechazar_Mejorado $$
CREATE PROCEDURE spRecepcionComprobante_Rechazar_Mejorado(IN IdComprobante BIGINT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblRecepcionComprobante r SET r.IdAprobacion = 2, r.FechaModificacion = NOW(), r.UsuarioModificacion = Usuario
   WHERE r.IdRecepcionComprobante = IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spRecepcionComprobante_Restaurar_Mejorado $$
CREATE PROCEDURE spRecepcionComprobante_Restaurar_Mejorado(IN IdComprobante BIGINT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblRecepcionComprobante r SET r.IdAprobacion = 0, r.FechaModificacion = NOW(), r.UsuarioModificacion = Usuario
   WHERE r.IdRecepcionComprobante = IdComprobante;
END $$

-- Excel reports of received vouchers, with the filters of the issued ones; RucCompania is a text found in
-- the issuer's RUC or name.
DROP PROCEDURE IF EXISTS spReporteRecepcionFactura_Excel $$
CREATE PROCEDURE spReporteRecepcionFactura_Excel(IN IdRecepcionFactura INT, IN Usuario VARCHAR(100), IN RucCompania VARCHAR(300),
  IN IdComprobante BIGINT, IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  CALL spReporteRecepcion_Excel(1, IdRecepcionFactura, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta);
END $$

DROP PROCEDURE IF EXISTS spReporteRecepcionNotaCredito_Excel $$
CREATE PROCEDURE spReporteRecepcionNotaCredito_Excel(IN IdRecepcionNotaCredito INT, IN Usuario VARCHAR(100), IN RucCompania VARCHAR(300),
  IN IdComprobante BIGINT, IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  CALL spReporteRecepcion_Excel(2, IdRecepcionNotaCredito, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta);
END $$

DROP PROCEDURE IF EXISTS spReporteRecepcionNotaDebito_Excel $$
CREATE PROCEDURE spReporteRecepcionNotaDebito_Excel(IN IdRecepcionNotaDebito INT, IN Usuario VARCHAR(100), IN RucCompania VARCHAR(300),
  IN IdComprobante BIGINT, IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  CALL spReporteRecepcion_Excel(3, IdRecepcionNotaDebito, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta);
END $$

DROP PROCEDURE IF EXISTS spReporteRecepcionGuiaRemision_Excel $$
CREATE PROCEDURE spReporteRecepcionGuiaRemision_Excel(IN IdRecepcionGuiaRemision INT, IN Usuario VARCHAR(100), IN RucCompania VARCHAR(300),
  IN IdComprobante BIGINT, IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  CALL spReporteRecepcion_Excel(4, IdRecepcionGuiaRemision, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta);
END $$

DROP PROCEDURE IF EXISTS spReporteRecepcionRetencion_Excel $$
CREATE PROCEDURE spReporteRecepcionRetencion_Excel(IN IdRecepcionRetencion INT, IN Usuario VARCHAR(100), IN RucCompania VARCHAR(300),
  IN IdComprobante BIGINT, IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  CALL spReporteRecepcion_Excel(5, IdRecepcionRetencion, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta);
END $$

-- The received vouchers of a type for the Excel reports above (IdRecepcion, like IdComprobante, is the voucher's id).
DROP PROCEDURE IF EXISTS spReporteRecepcion_Excel $$
CREATE PROCEDURE spReporteRecepcion_Excel(IN pTipo INT, IN IdRecepcion BIGINT, IN Usuario VARCHAR(100), IN RucCompania VARCHAR(300),
  IN IdComprobante BIGINT, IN IdEstadoComprobante INT, IN Comprobante VARCHAR(20), IN FechaDesde DATETIME, IN FechaHasta DATETIME)
BEGIN
  SELECT v.IdRecepcionComprobante, v.Fecha, v.NumeroComprobante, v.ClaveAcceso, v.Identificacion, v.RazonSocial, v.ValorTotal,
         v.EstadoComprobante, v.Aprobacion, v.NumeroAutorizacion, v.FechaAutorizacion
    FROM vwReporteRecepcion v
   WHERE v.IdTipoComprobante = pTipo AND fnUsuarioCompania(Usuario) IN (0, v.IdCompania)
     AND (IFNULL(IdRecepcion, 0) = 0 OR v.IdRecepcionComprobante = IdRecepcion) AND (IFNULL(IdComprobante, 0) = 0 OR v.IdRecepcionComprobante = IdComprobante)
     AND (IFNULL(IdEstadoComprobante, 0) = 0 OR v.IdEstadoComprobante = IdEstadoComprobante) AND (IFNULL(Comprobante, '') = '' OR v.NumeroComprobante = Comprobante)
     AND v.Fecha >= DATE(FechaDesde) AND v.Fecha < DATE(FechaHasta) + INTERVAL 1 DAY
     AND (IFNULL(RucCompania, '') = '' OR CONCAT_WS(' ', v.Identificacion, v.RazonSocial) LIKE CONCAT('%', RucCompania, '%'))
   ORDER BY v.Fecha;
END $$

DELIMITER ;
