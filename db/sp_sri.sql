-- SRI sync procedures (001 ProcesoSRI, 002 TorbeVex, 005 Comprobantes.GetComprobante). Columns are
-- qualified with their table alias, since a parameter of the same name would otherwise shadow the column.
-- ProcesoSRI reads its result sets by column index, so the column order and types here are part of the
-- contract. Voucher states (tblEstadoComprobante, ProcesoSRI.Estados): 1 Pendiente, 2 Recibida,
-- 3 Autorizado, 4 Devuelta, 5 En procesamiento, 6 No autorizado.
DELIMITER $$

-- Text escaped for an XML element or attribute.
DROP FUNCTION IF EXISTS fnSriTexto $$
CREATE FUNCTION fnSriTexto(Valor LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
BEGIN
  RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(IFNULL(Valor, ''), '&', '&amp;'), '<', '&lt;'), '>', '&gt;'), '"', '&quot;'), '''', '&apos;');
END $$

-- <Nombre>Valor</Nombre>, always present.
DROP FUNCTION IF EXISTS fnSriNodo $$
CREATE FUNCTION fnSriNodo(Nombre VARCHAR(60), Valor LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
BEGIN
  RETURN CONCAT('<', Nombre, '>', fnSriTexto(Valor), '</', Nombre, '>');
END $$

-- An optional element: left out when the value is empty.
DROP FUNCTION IF EXISTS fnSriOpcional $$
CREATE FUNCTION fnSriOpcional(Nombre VARCHAR(60), Valor LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
BEGIN
  RETURN IF(IFNULL(Valor, '') = '', '', fnSriNodo(Nombre, Valor));
END $$

-- <infoTributaria> of a voucher: the issuing company, and ambiente and tipoEmision as its access key holds them.
DROP FUNCTION IF EXISTS fnSriInfoTributaria $$
CREATE FUNCTION fnSriInfoTributaria(pIdComprobante BIGINT, pCodDoc VARCHAR(2)) RETURNS LONGTEXT READS SQL DATA
BEGIN
  DECLARE vXml LONGTEXT;
  SELECT CONCAT('<infoTributaria>', fnSriNodo('ambiente', SUBSTRING(c.ClaveAcceso, 24, 1)),
         fnSriNodo('tipoEmision', SUBSTRING(c.ClaveAcceso, 48, 1)), fnSriNodo('razonSocial', IFNULL(co.RazonSocial, co.Nombre)),
         fnSriOpcional('nombreComercial', co.Nombre), fnSriNodo('ruc', c.RucCompania), fnSriNodo('claveAcceso', c.ClaveAcceso),
         fnSriNodo('codDoc', pCodDoc), fnSriNodo('estab', c.Establecimiento), fnSriNodo('ptoEmi', c.PuntoEmision),
         fnSriNodo('secuencial', c.Secuencial), fnSriNodo('dirMatriz', co.Direccion), '</infoTributaria>') INTO vXml
    FROM tblComprobante c JOIN tblCompania co ON co.IdCompania = c.IdCompania
   WHERE c.IdComprobante = pIdComprobante;
  RETURN vXml;
END $$

-- <infoAdicional> from Nombre/Valor pairs, left out when there are none.
DROP FUNCTION IF EXISTS fnSriInfoAdicional $$
CREATE FUNCTION fnSriInfoAdicional(Campos LONGTEXT) RETURNS LONGTEXT DETERMINISTIC
BEGIN
  RETURN IF(IFNULL(Campos, '') = '', '', CONCAT('<infoAdicional>', Campos, '</infoAdicional>'));
END $$

-- Pending vouchers (state 1) of each type with their unsigned SRI XML (offline schema), one row each:
-- IdCompania INT, IdComprobante BIGINT, the document id BIGINT, ClaveAcceso, the XML; by company, so
-- ProcesoSRI looks up each company's signature once. IdComprobante 0 lists them all. The invoices' rows
-- end with the error columns of spFacturasXML_Consultar_Result (none here).
DROP PROCEDURE IF EXISTS spFacturasXML_Consultar $$
CREATE PROCEDURE spFacturasXML_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SET SESSION group_concat_max_len = 16777216;
  SELECT f.IdCompania, c.IdComprobante, f.IdFactura, c.ClaveAcceso,
         CONCAT('<?xml version="1.0" encoding="UTF-8"?><factura id="comprobante" version="1.1.0">',
           fnSriInfoTributaria(c.IdComprobante, f.CodigoDocumento), '<infoFactura>',
           fnSriNodo('fechaEmision', DATE_FORMAT(f.FechaEmision, '%d/%m/%Y')), fnSriOpcional('dirEstablecimiento', f.DireccionEstablecimiento),
           fnSriOpcional('contribuyenteEspecial', f.ContribuyenteEspecial), fnSriOpcional('obligadoContabilidad', f.ObligadoContabilidad),
           fnSriNodo('tipoIdentificacionComprador', f.TipoIdentificacionComprador), fnSriOpcional('guiaRemision', f.GuiaRemision),
           fnSriNodo('razonSocialComprador', f.RazonSocialComprador), fnSriNodo('identificacionComprador', f.IdentificacionComprador),
           fnSriOpcional('direccionComprador', f.DireccionComprador), fnSriNodo('totalSinImpuestos', f.TotalSinImpuestos),
           fnSriNodo('totalDescuento', f.TotalDescuento), '<totalConImpuestos>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<totalImpuesto>', fnSriNodo('codigo', i.Codigo), fnSriNodo('codigoPorcentaje', i.CodigoPorcentaje),
                     IF(i.DescuentoAdicional > 0, fnSriNodo('descuentoAdicional', i.DescuentoAdicional), ''),
                     fnSriNodo('baseImponible', i.BaseImponible), fnSriNodo('valor', i.Valor), '</totalImpuesto>') ORDER BY i.IdFacturaImpuesto SEPARATOR '')
                     FROM tblFacturaImpuesto i WHERE i.IdFactura = f.IdFactura AND i.Activo = 1), ''),
           '</totalConImpuestos>', fnSriNodo('propina', f.Propina), fnSriNodo('importeTotal', f.ImporteTotal),
           fnSriOpcional('moneda', f.Moneda),
           IFNULL((SELECT CONCAT('<pagos>', GROUP_CONCAT(CONCAT('<pago>', fnSriNodo('formaPago', p.FormaPago), fnSriNodo('total', p.Total),
                     fnSriNodo('plazo', p.Plazo), fnSriOpcional('unidadTiempo', p.UnidadTiempo), '</pago>') ORDER BY p.IdFacturaPago SEPARATOR ''), '</pagos>')
                     FROM tblFacturaPago p WHERE p.IdFactura = f.IdFactura AND p.Activo = 1), ''),
           IF(f.ValorRetencionIva > 0, fnSriNodo('valorRetIva', f.ValorRetencionIva), ''),
           IF(f.ValorRetencionRenta > 0, fnSriNodo('valorRetRenta', f.ValorRetencionRenta), ''), '</infoFactura><detalles>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<detalle>', fnSriOpcional('codigoPrincipal', d.CodigoPrincipal),
                     fnSriOpcional('codigoAuxiliar', d.CodigoAuxiliar), fnSriNodo('descripcion', d.Descripcion), fnSriNodo('cantidad', d.Cantidad),
                     fnSriNodo('precioUnitario', d.PrecioUnitario), fnSriNodo('descuento', d.Descuento),
                     fnSriNodo('precioTotalSinImpuesto', d.PrecioTotalSinImpuesto), '<impuestos>',
                     IFNULL((SELECT GROUP_CONCAT(CONCAT('<impuesto>', fnSriNodo('codigo', di.Codigo), fnSriNodo('codigoPorcentaje', di.CodigoPorcentaje),
                               fnSriNodo('tarifa', di.Tarifa), fnSriNodo('baseImponible', di.BaseImponible), fnSriNodo('valor', di.Valor), '</impuesto>')
                               ORDER BY di.IdFacturaDetalleImpuesto SEPARATOR '')
                               FROM tblFacturaDetalleImpuesto di WHERE di.IdFacturaDetalle = d.IdFacturaDetalle AND di.Activo = 1), ''),
                     '</impuestos></detalle>') ORDER BY d.IdFacturaDetalle SEPARATOR '')
                     FROM tblFacturaDetalle d WHERE d.IdFactura = f.IdFactura AND d.Activo = 1), ''), '</detalles>',
           fnSriInfoAdicional((SELECT GROUP_CONCAT(CONCAT('<campoAdicional nombre="', fnSriTexto(a.Nombre), '">', fnSriTexto(a.Valor), '</campoAdicional>')
                     ORDER BY a.IdFacturaAdicional SEPARATOR '') FROM tblFacturaAdicional a WHERE a.IdFactura = f.IdFactura AND a.Activo = 1)),
           '</factura>') AS FacturaXML,
         CAST(NULL AS INT) AS NumeroError, CAST(NULL AS INT) AS SeveridadError, CAST(NULL AS INT) AS EstadoErrorNumero,
         CAST(NULL AS CHAR) AS NombreProcedimientoError, CAST(NULL AS INT) AS LineaError, CAST(NULL AS CHAR) AS MensajeError
    FROM tblComprobante c JOIN tblFactura f ON f.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 1 AND c.EstadoComprobante = 1 AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY f.IdCompania, c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spNotasCreditoXML_Consultar $$
CREATE PROCEDURE spNotasCreditoXML_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SET SESSION group_concat_max_len = 16777216;
  SELECT n.IdCompania, c.IdComprobante, n.IdNotaCredito, c.ClaveAcceso,
         CONCAT('<?xml version="1.0" encoding="UTF-8"?><notaCredito id="comprobante" version="1.1.0">',
           fnSriInfoTributaria(c.IdComprobante, n.CodigoDocumento), '<infoNotaCredito>',
           fnSriNodo('fechaEmision', DATE_FORMAT(n.FechaEmision, '%d/%m/%Y')), fnSriOpcional('dirEstablecimiento', n.DireccionEstablecimiento),
           fnSriNodo('tipoIdentificacionComprador', n.TipoIdentificacionComprador), fnSriNodo('razonSocialComprador', n.RazonSocialComprador),
           fnSriNodo('identificacionComprador', n.IdentificacionComprador), fnSriOpcional('contribuyenteEspecial', n.ContribuyenteEspecial),
           fnSriOpcional('obligadoContabilidad', n.ObligadoContabilidad), fnSriNodo('codDocModificado', n.CodigoDocumentoModificado),
           fnSriNodo('numDocModificado', n.NumeroDocumentoModificado),
           fnSriNodo('fechaEmisionDocSustento', DATE_FORMAT(n.FechaEmisionDocSustento, '%d/%m/%Y')),
           fnSriNodo('totalSinImpuestos', n.TotalSinImpuestos), fnSriNodo('valorModificacion', n.ValorModificacion),
           fnSriOpcional('moneda', n.Moneda), '<totalConImpuestos>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<totalImpuesto>', fnSriNodo('codigo', i.Codigo), fnSriNodo('codigoPorcentaje', i.CodigoPorcentaje),
                     fnSriNodo('baseImponible', i.BaseImponible), fnSriNodo('valor', i.Valor), '</totalImpuesto>') ORDER BY i.IdNotaCreditoImpuesto SEPARATOR '')
                     FROM tblNotaCreditoImpuesto i WHERE i.IdNotaCredito = n.IdNotaCredito AND i.Activo = 1), ''),
           '</totalConImpuestos>', fnSriNodo('motivo', n.Motivo), '</infoNotaCredito><detalles>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<detalle>', fnSriOpcional('codigoInterno', d.CodigoInterno),
                     fnSriOpcional('codigoAdicional', d.CodigoAdicional), fnSriNodo('descripcion', d.Descripcion), fnSriNodo('cantidad', d.Cantidad),
                     fnSriNodo('precioUnitario', d.PrecioUnitario), fnSriNodo('descuento', d.Descuento),
                     fnSriNodo('precioTotalSinImpuesto', d.PrecioTotalSinImpuesto), '<impuestos>',
                     IFNULL((SELECT GROUP_CONCAT(CONCAT('<impuesto>', fnSriNodo('codigo', di.Codigo), fnSriNodo('codigoPorcentaje', di.CodigoPorcentaje),
                               fnSriNodo('tarifa', di.Tarifa), fnSriNodo('baseImponible', di.BaseImponible), fnSriNodo('valor', di.Valor), '</impuesto>')
                               ORDER BY di.IdNotaCreditoDetalleImpuesto SEPARATOR '')
                               FROM tblNotaCreditoDetalleImpuesto di WHERE di.IdNotaCreditoDetalle = d.IdNotaCreditoDetalle AND di.Activo = 1), ''),
                     '</impuestos></detalle>') ORDER BY d.IdNotaCreditoDetalle SEPARATOR '')
                     FROM tblNotaCreditoDetalle d WHERE d.IdNotaCredito = n.IdNotaCredito AND d.Activo = 1), ''), '</detalles>',
           fnSriInfoAdicional((SELECT GROUP_CONCAT(CONCAT('<campoAdicional nombre="', fnSriTexto(a.Nombre), '">', fnSriTexto(a.Valor), '</campoAdicional>')
                     ORDER BY a.IdNotaCreditoAdicional SEPARATOR '') FROM tblNotaCreditoAdicional a WHERE a.IdNotaCredito = n.IdNotaCredito AND a.Activo = 1)),
           '</notaCredito>') AS NotaCreditoXML
    FROM tblComprobante c JOIN tblNotaCredito n ON n.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 2 AND c.EstadoComprobante = 1 AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY n.IdCompania, c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spNotasDebitoXML_Consultar $$
CREATE PROCEDURE spNotasDebitoXML_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SET SESSION group_concat_max_len = 16777216;
  SELECT n.IdCompania, c.IdComprobante, n.IdNotaDebito, c.ClaveAcceso,
         CONCAT('<?xml version="1.0" encoding="UTF-8"?><notaDebito id="comprobante" version="1.0.0">',
           fnSriInfoTributaria(c.IdComprobante, n.CodigoDocumento), '<infoNotaDebito>',
           fnSriNodo('fechaEmision', DATE_FORMAT(n.FechaEmision, '%d/%m/%Y')), fnSriOpcional('dirEstablecimiento', n.DireccionEstablecimiento),
           fnSriNodo('tipoIdentificacionComprador', n.TipoIdentificacionComprador), fnSriNodo('razonSocialComprador', n.RazonSocialComprador),
           fnSriNodo('identificacionComprador', n.IdentificacionComprador), fnSriOpcional('contribuyenteEspecial', n.ContribuyenteEspecial),
           fnSriOpcional('obligadoContabilidad', n.ObligadoContabilidad), fnSriNodo('codDocModificado', n.CodigoDocumentoModificado),
           fnSriNodo('numDocModificado', n.NumeroDocumentoModificado),
           fnSriNodo('fechaEmisionDocSustento', DATE_FORMAT(n.FechaEmisionDocumentoSustento, '%d/%m/%Y')),
           fnSriNodo('totalSinImpuestos', n.TotalSinImpuestos), '<impuestos>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<impuesto>', fnSriNodo('codigo', i.Codigo), fnSriNodo('codigoPorcentaje', i.CodigoPorcentaje),
                     fnSriNodo('tarifa', i.Tarifa), fnSriNodo('baseImponible', i.BaseImponible), fnSriNodo('valor', i.Valor), '</impuesto>')
                     ORDER BY i.IdNotaDebitoImpuesto SEPARATOR '')
                     FROM tblNotaDebitoImpuesto i WHERE i.IdNotaDebito = n.IdNotaDebito AND i.Activo = 1), ''),
           '</impuestos>', fnSriNodo('valorTotal', n.ValorTotal),
           IFNULL((SELECT CONCAT('<pagos>', GROUP_CONCAT(CONCAT('<pago>', fnSriNodo('formaPago', p.FormaPago), fnSriNodo('total', p.Total),
                     fnSriNodo('plazo', p.Plazo), fnSriOpcional('unidadTiempo', p.UnidadTiempo), '</pago>') ORDER BY p.IdNotaDebitoPago SEPARATOR ''), '</pagos>')
                     FROM tblNotaDebitoPago p WHERE p.IdNotaDebito = n.IdNotaDebito AND p.Activo = 1), ''),
           '</infoNotaDebito><motivos>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<motivo>', fnSriNodo('razon', m.Razon), fnSriNodo('valor', m.Valor), '</motivo>')
                     ORDER BY m.IdNotaDebitoMotivo SEPARATOR '')
                     FROM tblNotaDebitoMotivo m WHERE m.IdNotaDebito = n.IdNotaDebito AND m.Activo = 1), ''), '</motivos>',
           fnSriInfoAdicional((SELECT GROUP_CONCAT(CONCAT('<campoAdicional nombre="', fnSriTexto(a.Nombre), '">', fnSriTexto(a.Valor), '</campoAdicional>')
                     ORDER BY a.IdNotaDebitoAdicional SEPARATOR '') FROM tblNotaDebitoAdicional a WHERE a.IdNotaDebito = n.IdNotaDebito AND a.Activo = 1)),
           '</notaDebito>') AS NotaDebitoXML
    FROM tblComprobante c JOIN tblNotaDebito n ON n.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 3 AND c.EstadoComprobante = 1 AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY n.IdCompania, c.IdComprobante;
END $$

-- Each recipient carries the item lines stored under it, each line its extra fields.
DROP PROCEDURE IF EXISTS spGuiasRemisionXML_Consultar $$
CREATE PROCEDURE spGuiasRemisionXML_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SET SESSION group_concat_max_len = 16777216;
  SELECT g.IdCompania, c.IdComprobante, g.IdGuiaRemision, c.ClaveAcceso,
         CONCAT('<?xml version="1.0" encoding="UTF-8"?><guiaRemision id="comprobante" version="1.1.0">',
           fnSriInfoTributaria(c.IdComprobante, g.CodigoDocumento), '<infoGuiaRemision>',
           fnSriOpcional('dirEstablecimiento', g.DireccionEstablecimiento), fnSriNodo('dirPartida', g.DireccionPartida),
           fnSriNodo('razonSocialTransportista', g.RazonSocialTransportista),
           fnSriNodo('tipoIdentificacionTransportista', g.TipoIdentificacionTransportista), fnSriNodo('rucTransportista', g.RucTransportista),
           fnSriOpcional('obligadoContabilidad', g.ObligadoContabilidad), fnSriOpcional('contribuyenteEspecial', g.ContribuyenteEspecial),
           fnSriNodo('fechaIniTransporte', DATE_FORMAT(g.FechaInicioTransporte, '%d/%m/%Y')),
           fnSriNodo('fechaFinTransporte', DATE_FORMAT(g.FechaFinTransporte, '%d/%m/%Y')), fnSriNodo('placa', g.Placa),
           '</infoGuiaRemision><destinatarios>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<destinatario>', fnSriNodo('identificacionDestinatario', r.IdentificacionDestinatario),
                     fnSriNodo('razonSocialDestinatario', r.RazonSocialDestinatario), fnSriNodo('dirDestinatario', r.DireccionDestinatario),
                     fnSriNodo('motivoTraslado', r.MotivoTraslado), fnSriOpcional('docAduaneroUnico', r.DocumentoAduaneroUnico),
                     fnSriOpcional('codEstabDestino', r.CodigoEstablecimientoDestino), fnSriOpcional('ruta', r.Ruta),
                     fnSriOpcional('codDocSustento', r.CodigoDocumentoSustento), fnSriOpcional('numDocSustento', r.NumeroDocumentoSustento),
                     fnSriOpcional('numAutDocSustento', r.NumeroAutorizacionDocumentoSustento),
                     fnSriOpcional('fechaEmisionDocSustento', DATE_FORMAT(r.FechaEmisionDocumentoSustento, '%d/%m/%Y')), '<detalles>',
                     IFNULL((SELECT GROUP_CONCAT(CONCAT('<detalle>', fnSriOpcional('codigoInterno', d.CodigoInterno),
                               fnSriOpcional('codigoAdicional', d.CodigoAdicional), fnSriNodo('descripcion', d.Descripcion), fnSriNodo('cantidad', d.Cantidad),
                               IFNULL((SELECT CONCAT('<detallesAdicionales>', GROUP_CONCAT(CONCAT('<detAdicional nombre="', fnSriTexto(da.Nombre),
                                         '" valor="', fnSriTexto(da.Valor), '"/>') ORDER BY da.IdGuiaRemisionDetalleAdicional SEPARATOR ''), '</detallesAdicionales>')
                                         FROM tblGuiaRemisionDetalleAdicional da
                                        WHERE da.IdGuiaRemisionDetalle = d.IdGuiaRemisionDetalle AND da.Activo = 1), ''),
                               '</detalle>') ORDER BY d.IdGuiaRemisionDetalle SEPARATOR '')
                               FROM tblGuiaRemisionDetalle d WHERE d.IdGuiaRemisionDestinatario = r.IdGuiaRemisionDestinatario AND d.Activo = 1), ''),
                     '</detalles></destinatario>') ORDER BY r.IdGuiaRemisionDestinatario SEPARATOR '')
                     FROM tblGuiaRemisionDestinatario r WHERE r.IdGuiaRemision = g.IdGuiaRemision AND r.Activo = 1), ''), '</destinatarios>',
           fnSriInfoAdicional((SELECT GROUP_CONCAT(CONCAT('<campoAdicional nombre="', fnSriTexto(a.Nombre), '">', fnSriTexto(a.Valor), '</campoAdicional>')
                     ORDER BY a.IdGuiaRemisionAdicional SEPARATOR '') FROM tblGuiaRemisionAdicional a WHERE a.IdGuiaRemision = g.IdGuiaRemision AND a.Activo = 1)),
           '</guiaRemision>') AS GuiaRemisionXML
    FROM tblComprobante c JOIN tblGuiaRemision g ON g.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 4 AND c.EstadoComprobante = 1 AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY g.IdCompania, c.IdComprobante;
END $$

-- comprobanteRetencion 1.0.0; numDocSustento goes as its 15 digits.
DROP PROCEDURE IF EXISTS spRetencionesXML_Consultar $$
CREATE PROCEDURE spRetencionesXML_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SET SESSION group_concat_max_len = 16777216;
  SELECT r.IdCompania, c.IdComprobante, r.IdRetencion, c.ClaveAcceso,
         CONCAT('<?xml version="1.0" encoding="UTF-8"?><comprobanteRetencion id="comprobante" version="1.0.0">',
           fnSriInfoTributaria(c.IdComprobante, r.CodigoDocumento), '<infoCompRetencion>',
           fnSriNodo('fechaEmision', DATE_FORMAT(r.FechaEmision, '%d/%m/%Y')), fnSriOpcional('dirEstablecimiento', r.DireccionEstablecimiento),
           fnSriOpcional('contribuyenteEspecial', r.ContribuyenteEspecial), fnSriOpcional('obligadoContabilidad', r.ObligadoContabilidad),
           fnSriNodo('tipoIdentificacionSujetoRetenido', r.TipoIdentificacionSujetoRetenido),
           fnSriNodo('razonSocialSujetoRetenido', r.RazonSocialSujetoRetenido),
           fnSriNodo('identificacionSujetoRetenido', r.IdentificacionSujetoRetenido), fnSriNodo('periodoFiscal', r.PeriodoFiscal),
           '</infoCompRetencion><impuestos>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<impuesto>', fnSriNodo('codigo', i.Codigo), fnSriNodo('codigoRetencion', i.CodigoRetencion),
                     fnSriNodo('baseImponible', i.BaseImponible), fnSriNodo('porcentajeRetener', i.PorcentajeRetener),
                     fnSriNodo('valorRetenido', i.ValorRetenido), fnSriNodo('codDocSustento', i.CodigoDocumentoSustento),
                     fnSriOpcional('numDocSustento', REPLACE(i.NumeroDocumentoSustento, '-', '')),
                     fnSriOpcional('fechaEmisionDocSustento', DATE_FORMAT(i.FechaEmisionDocumentoSustento, '%d/%m/%Y')), '</impuesto>')
                     ORDER BY i.IdRetencionImpuesto SEPARATOR '')
                     FROM tblRetencionImpuesto i WHERE i.IdRetencion = r.IdRetencion AND i.Activo = 1), ''), '</impuestos>',
           fnSriInfoAdicional((SELECT GROUP_CONCAT(CONCAT('<campoAdicional nombre="', fnSriTexto(a.Nombre), '">', fnSriTexto(a.Valor), '</campoAdicional>')
                     ORDER BY a.IdRetencionAdicional SEPARATOR '') FROM tblRetencionAdicional a WHERE a.IdRetencion = r.IdRetencion AND a.Activo = 1)),
           '</comprobanteRetencion>') AS RetencionXML
    FROM tblComprobante c JOIN tblRetencion r ON r.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 5 AND c.EstadoComprobante = 1 AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY r.IdCompania, c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spLiquidacionComprasXML_Consultar $$
CREATE PROCEDURE spLiquidacionComprasXML_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SET SESSION group_concat_max_len = 16777216;
  SELECT l.IdCompania, c.IdComprobante, l.IdLiquidacionCompras, c.ClaveAcceso,
         CONCAT('<?xml version="1.0" encoding="UTF-8"?><liquidacionCompra id="comprobante" version="1.1.0">',
           fnSriInfoTributaria(c.IdComprobante, l.CodigoDocumento), '<infoLiquidacionCompra>',
           fnSriNodo('fechaEmision', DATE_FORMAT(l.FechaEmision, '%d/%m/%Y')), fnSriOpcional('dirEstablecimiento', l.DireccionEstablecimiento),
           fnSriOpcional('contribuyenteEspecial', l.ContribuyenteEspecial), fnSriOpcional('obligadoContabilidad', l.ObligadoContabilidad),
           fnSriNodo('tipoIdentificacionProveedor', l.TipoIdentificacionProveedor), fnSriNodo('razonSocialProveedor', l.RazonSocialProveedor),
           fnSriNodo('identificacionProveedor', l.IdentificacionProveedor), fnSriOpcional('direccionProveedor', l.DireccionProveedor),
           fnSriNodo('totalSinImpuestos', l.TotalSinImpuestos), fnSriNodo('totalDescuento', l.TotalDescuento), '<totalConImpuestos>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<totalImpuesto>', fnSriNodo('codigo', i.Codigo), fnSriNodo('codigoPorcentaje', i.CodigoPorcentaje),
                     fnSriNodo('baseImponible', i.BaseImponible), fnSriNodo('valor', i.Valor), '</totalImpuesto>') ORDER BY i.IdLiquidacionComprasImpuesto SEPARATOR '')
                     FROM tblLiquidacionComprasImpuesto i WHERE i.IdLiquidacionCompras = l.IdLiquidacionCompras AND i.Activo = 1), ''),
           '</totalConImpuestos>', fnSriNodo('importeTotal', l.ImporteTotal), fnSriOpcional('moneda', l.Moneda),
           IFNULL((SELECT CONCAT('<pagos>', GROUP_CONCAT(CONCAT('<pago>', fnSriNodo('formaPago', p.FormaPago), fnSriNodo('total', p.Total),
                     fnSriNodo('plazo', p.Plazo), fnSriOpcional('unidadTiempo', p.UnidadTiempo), '</pago>') ORDER BY p.IdLiquidacionComprasPago SEPARATOR ''), '</pagos>')
                     FROM tblLiquidacionComprasPago p WHERE p.IdLiquidacionCompras = l.IdLiquidacionCompras AND p.Activo = 1), ''),
           '</infoLiquidacionCompra><detalles>',
           IFNULL((SELECT GROUP_CONCAT(CONCAT('<detalle>', fnSriOpcional('codigoPrincipal', d.CodigoPrincipal),
                     fnSriOpcional('codigoAuxiliar', d.CodigoAuxiliar), fnSriNodo('descripcion', d.Descripcion), fnSriNodo('cantidad', d.Cantidad),
                     fnSriNodo('precioUnitario', d.PrecioUnitario), fnSriNodo('descuento', d.Descuento),
                     fnSriNodo('precioTotalSinImpuesto', d.PrecioTotalSinImpuesto), '<impuestos>',
                     IFNULL((SELECT GROUP_CONCAT(CONCAT('<impuesto>', fnSriNodo('codigo', di.Codigo), fnSriNodo('codigoPorcentaje', di.CodigoPorcentaje),
                               fnSriNodo('tarifa', di.Tarifa), fnSriNodo('baseImponible', di.BaseImponible), fnSriNodo('valor', di.Valor), '</impuesto>')
                               ORDER BY di.IdLiquidacionComprasDetalleImpuesto SEPARATOR '')
                               FROM tblLiquidacionComprasDetalleImpuesto di
                              WHERE di.IdLiquidacionComprasDetalle = d.IdLiquidacionComprasDetalle AND di.Activo = 1), ''),
                     '</impuestos></detalle>') ORDER BY d.IdLiquidacionComprasDetalle SEPARATOR '')
                     FROM tblLiquidacionComprasDetalle d WHERE d.IdLiquidacionCompras = l.IdLiquidacionCompras AND d.Activo = 1), ''), '</detalles>',
           fnSriInfoAdicional((SELECT GROUP_CONCAT(CONCAT('<campoAdicional nombre="', fnSriTexto(a.Nombre), '">', fnSriTexto(a.Valor), '</campoAdicional>')
                     ORDER BY a.IdLiquidacionComprasAdicional SEPARATOR '')
                     FROM tblLiquidacionComprasAdicional a WHERE a.IdLiquidacionCompras = l.IdLiquidacionCompras AND a.Activo = 1)),
           '</liquidacionCompra>') AS LiquidacionComprasXML
    FROM tblComprobante c JOIN tblLiquidacionCompras l ON l.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 6 AND c.EstadoComprobante = 1 AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY l.IdCompania, c.IdComprobante;
END $$

-- What ProcesoSRI stores, by Opcion: 1 the signed XML (the voucher stays pending until SRI answers),
-- 2 received (Recibida), 3 authorized with its XML, number and date (its mail becomes pending),
-- 4 returned with SRI's message (Devuelta), 5 not found yet by authorization (En procesamiento),
-- 6 not authorized with SRI's message (No autorizado).
DROP PROCEDURE IF EXISTS spComprobantes_Actualizar $$
CREATE PROCEDURE spComprobantes_Actualizar(IN IdComprobante BIGINT, IN Datos LONGTEXT, IN FechaAutorizacion DATETIME,
  IN NumeroAutorizacion VARCHAR(49), IN Opcion INT)
BEGIN
  UPDATE tblComprobante c
     SET c.XmlFirmado = IF(Opcion = 1, Datos, c.XmlFirmado),
         c.EstadoComprobante = CASE Opcion WHEN 2 THEN 2 WHEN 3 THEN 3 WHEN 4 THEN 4 WHEN 5 THEN 5 WHEN 6 THEN 6 ELSE c.EstadoComprobante END,
         c.FechaRecepcion = IF(Opcion = 2, NOW(), c.FechaRecepcion),
         c.XmlAutorizado = IF(Opcion = 3, Datos, c.XmlAutorizado),
         c.NumeroAutorizacion = IF(Opcion = 3, NumeroAutorizacion, c.NumeroAutorizacion),
         c.FechaAutorizacion = IF(Opcion = 3, FechaAutorizacion, c.FechaAutorizacion),
         c.CorreoEnviado = IF(Opcion = 3, 0, c.CorreoEnviado),
         c.Observacion = CASE Opcion WHEN 1 THEN c.Observacion WHEN 3 THEN 'AUTORIZADO' WHEN 5 THEN 'EN PROCESAMIENTO' ELSE Datos END,
         c.IntentoSRI = IF(Opcion = 1, IFNULL(c.IntentoSRI, 0) + 1, c.IntentoSRI),
         c.FechaModificacion = NOW(), c.UsuarioModificacion = 'usuario_sincronizador'
   WHERE c.IdComprobante = IdComprobante;
END $$

-- Received vouchers (Recibida, or En procesamiento) of each type still to be authorized: IdCompania INT,
-- IdComprobante BIGINT, the document id BIGINT (0 without one), ClaveAcceso, XmlFirmado.
DROP PROCEDURE IF EXISTS spFacturasRecibidas_Consultar $$
CREATE PROCEDURE spFacturasRecibidas_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SELECT IFNULL(c.IdCompania, 0) AS IdCompania, c.IdComprobante, IFNULL(f.IdFactura, 0) AS IdFactura, c.ClaveAcceso,
         IFNULL(c.XmlFirmado, '') AS XmlFirmado
    FROM tblComprobante c LEFT JOIN tblFactura f ON f.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 1 AND c.EstadoComprobante IN (2, 5) AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spNotasCreditoRecibidas_Consultar $$
CREATE PROCEDURE spNotasCreditoRecibidas_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SELECT IFNULL(c.IdCompania, 0) AS IdCompania, c.IdComprobante, IFNULL(n.IdNotaCredito, 0) AS IdNotaCredito, c.ClaveAcceso,
         IFNULL(c.XmlFirmado, '') AS XmlFirmado
    FROM tblComprobante c LEFT JOIN tblNotaCredito n ON n.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 2 AND c.EstadoComprobante IN (2, 5) AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spNotasDebitoRecibidas_Consultar $$
CREATE PROCEDURE spNotasDebitoRecibidas_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SELECT IFNULL(c.IdCompania, 0) AS IdCompania, c.IdComprobante, IFNULL(n.IdNotaDebito, 0) AS IdNotaDebito, c.ClaveAcceso,
         IFNULL(c.XmlFirmado, '') AS XmlFirmado
    FROM tblComprobante c LEFT JOIN tblNotaDebito n ON n.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 3 AND c.EstadoComprobante IN (2, 5) AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spGuiasRemisionRecibidas_Consultar $$
CREATE PROCEDURE spGuiasRemisionRecibidas_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SELECT IFNULL(c.IdCompania, 0) AS IdCompania, c.IdComprobante, IFNULL(g.IdGuiaRemision, 0) AS IdGuiaRemision, c.ClaveAcceso,
         IFNULL(c.XmlFirmado, '') AS XmlFirmado
    FROM tblComprobante c LEFT JOIN tblGuiaRemision g ON g.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 4 AND c.EstadoComprobante IN (2, 5) AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spRetencionesRecibidas_Consultar $$
CREATE PROCEDURE spRetencionesRecibidas_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SELECT IFNULL(c.IdCompania, 0) AS IdCompania, c.IdComprobante, IFNULL(r.IdRetencion, 0) AS IdRetencion, c.ClaveAcceso,
         IFNULL(c.XmlFirmado, '') AS XmlFirmado
    FROM tblComprobante c LEFT JOIN tblRetencion r ON r.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 5 AND c.EstadoComprobante IN (2, 5) AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spLiquidacionComprasRecibidas_Consultar $$
CREATE PROCEDURE spLiquidacionComprasRecibidas_Consultar(IN Version INT, IN IdComprobante BIGINT)
BEGIN
  SELECT IFNULL(c.IdCompania, 0) AS IdCompania, c.IdComprobante, IFNULL(l.IdLiquidacionCompras, 0) AS IdLiquidacionCompras,
         c.ClaveAcceso, IFNULL(c.XmlFirmado, '') AS XmlFirmado
    FROM tblComprobante c LEFT JOIN tblLiquidacionCompras l ON l.IdComprobante = c.IdComprobante
   WHERE c.IdTipoComprobante = 6 AND c.EstadoComprobante IN (2, 5) AND c.Activo = 1 AND c.ClaveAcceso IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY c.IdComprobante;
END $$

-- The counts DistribuirComprobantes logs: per voucher type, the vouchers waiting in each step
-- (Cantidad INT, Descripcion), then the error columns of spComprobantes_Distribuir_Result (none here).
-- Id and type 0 take them all.
DROP PROCEDURE IF EXISTS spComprobantes_Distribuir $$
CREATE PROCEDURE spComprobantes_Distribuir(IN Version INT, IN IdComprobante BIGINT, IN IdTipoComprobante INT, IN Usuario VARCHAR(100))
BEGIN
  SELECT COUNT(c.IdComprobante) AS Cantidad, CONCAT(t.Nombre, ': ', e.Descripcion) AS Descripcion,
         CAST(NULL AS INT) AS NumeroError, CAST(NULL AS INT) AS SeveridadError, CAST(NULL AS INT) AS EstadoErrorNumero,
         CAST(NULL AS CHAR) AS NombreProcedimientoError, CAST(NULL AS INT) AS LineaError, CAST(NULL AS CHAR) AS MensajeError
    FROM tblTipoComprobante t
    JOIN tblEstadoComprobante e ON e.IdEstadoComprobante IN (1, 2, 5)
    LEFT JOIN tblComprobante c ON c.IdTipoComprobante = t.IdTipoComprobante AND c.EstadoComprobante = e.IdEstadoComprobante AND c.Activo = 1
         AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   WHERE t.Activo = 1 AND (IFNULL(IdTipoComprobante, 0) = 0 OR t.IdTipoComprobante = IdTipoComprobante)
   GROUP BY t.IdTipoComprobante, t.Nombre, e.IdEstadoComprobante, e.Descripcion
   ORDER BY t.IdTipoComprobante, e.IdEstadoComprobante;
END $$

-- Authorized vouchers of companies that mail them (EnviaCorreo) whose mail is not sent yet:
-- IdComprobante BIGINT, TokenComprobante, CorreoComprador.
DROP PROCEDURE IF EXISTS spComprobantesCorreosPendientes_Consultar $$
CREATE PROCEDURE spComprobantesCorreosPendientes_Consultar(IN IdComprobante BIGINT)
BEGIN
  SELECT c.IdComprobante, c.TokenComprobante, IFNULL(c.CorreoComprador, '') AS CorreoComprador
    FROM tblComprobante c JOIN tblCompania co ON co.IdCompania = c.IdCompania AND co.EnviaCorreo = 1
   WHERE c.EstadoComprobante = 3 AND IFNULL(c.CorreoEnviado, 0) = 0 AND c.Activo = 1 AND c.TokenComprobante IS NOT NULL
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
   ORDER BY c.IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spComprobantesCorreosPendientes_Actualizar $$
CREATE PROCEDURE spComprobantesCorreosPendientes_Actualizar(IN IdComprobante BIGINT)
BEGIN
  UPDATE tblComprobante c SET c.CorreoEnviado = 1, c.FechaCorreoEnviado = NOW()
   WHERE c.IdComprobante = IdComprobante;
END $$

-- A voucher's state, message and authorization (1900-01-01 and '' while it has none).
DROP PROCEDURE IF EXISTS spComprobantes_Status $$
CREATE PROCEDURE spComprobantes_Status(IN IdComprobante BIGINT)
BEGIN
  SELECT c.EstadoComprobante, IFNULL(c.Observacion, '') AS Observacion,
         COALESCE(c.FechaAutorizacion, CAST('1900-01-01' AS DATETIME)) AS FechaAutorizacion,
         IFNULL(c.NumeroAutorizacion, '') AS NumeroAutorizacion
    FROM tblComprobante c
   WHERE c.IdComprobante = IdComprobante;
END $$

DROP PROCEDURE IF EXISTS spComprobantes_StatusClaveAcceso $$
CREATE PROCEDURE spComprobantes_StatusClaveAcceso(IN ClaveAcceso VARCHAR(49))
BEGIN
  SELECT c.EstadoComprobante, IFNULL(c.Observacion, '') AS Observacion,
         COALESCE(c.FechaAutorizacion, CAST('1900-01-01' AS DATETIME)) AS FechaAutorizacion,
         IFNULL(c.NumeroAutorizacion, '') AS NumeroAutorizacion, c.IdComprobante
    FROM tblComprobante c
   WHERE c.ClaveAcceso = ClaveAcceso AND c.Activo = 1
   ORDER BY c.IdComprobante DESC;
END $$

-- Issued vouchers: those of the user's company (every company for an empty user or one of company 0),
-- filtered by id, date, type, buyer, state and number (0 or empty: any), newest first, Fetch rows from
-- Offset (all for Fetch 0).
DROP PROCEDURE IF EXISTS spComprobantes_Consultar $$
CREATE PROCEDURE spComprobantes_Consultar(IN Usuario VARCHAR(100), IN IdComprobante BIGINT, IN FechaDesde DATETIME,
  IN FechaHasta DATETIME, IN IdTipoComprobante INT, IN Identificacion VARCHAR(20), IN EstadoComprobante INT,
  IN Comprobante VARCHAR(20), IN `Offset` INT, IN `Fetch` INT)
BEGIN
  DECLARE vIdCompania INT DEFAULT 0;
  DECLARE vDesde INT DEFAULT IFNULL(`Offset`, 0);
  DECLARE vFilas INT DEFAULT IF(IFNULL(`Fetch`, 0) > 0, `Fetch`, 2147483647);
  SELECT IFNULL(u.IdCompania, 0) INTO vIdCompania FROM tblUsuario u WHERE u.Usuario = IFNULL(Usuario, '') LIMIT 1;
  SELECT c.IdComprobante, c.IdTipoComprobante, t.Nombre AS TipoComprobante, c.Fecha, c.FechaEnviado, c.RucCompania,
         co.Nombre AS Compania, CONCAT(c.Establecimiento, '-', c.PuntoEmision, '-', c.Secuencial) AS NumeroComprobante,
         IFNULL(c.ValorTotal, 0) AS ValorTotal, c.IdentificacionComprador, c.RazonSocialComprador, c.CorreoComprador, c.RutaRide,
         c.RutaXml, c.EstadoComprobante AS IdEstadoComprobante, e.Descripcion AS EstadoComprobante, IFNULL(c.IdCompania, 0) AS IdCompania,
         c.TokenComprobante, c.Token, c.NumeroAutorizacion, c.ClaveAcceso, co.ImagenLogo AS ImagenCompania
    FROM tblComprobante c
    JOIN tblTipoComprobante t ON t.IdTipoComprobante = c.IdTipoComprobante
    LEFT JOIN tblCompania co ON co.IdCompania = c.IdCompania
    LEFT JOIN tblEstadoComprobante e ON e.IdEstadoComprobante = c.EstadoComprobante
   WHERE c.Activo = 1 AND (vIdCompania = 0 OR c.IdCompania = vIdCompania)
     AND (IFNULL(IdComprobante, 0) = 0 OR c.IdComprobante = IdComprobante)
     AND (FechaDesde IS NULL OR c.Fecha >= FechaDesde) AND (FechaHasta IS NULL OR c.Fecha <= FechaHasta)
     AND (IFNULL(IdTipoComprobante, 0) = 0 OR c.IdTipoComprobante = IdTipoComprobante)
     AND (IFNULL(Identificacion, '') = '' OR c.IdentificacionComprador = Identificacion)
     AND (IFNULL(EstadoComprobante, 0) = 0 OR c.EstadoComprobante = EstadoComprobante)
     AND (IFNULL(Comprobante, '') = '' OR CONCAT(c.Establecimiento, '-', c.PuntoEmision, '-', c.Secuencial) LIKE CONCAT('%', Comprobante, '%'))
   ORDER BY c.Fecha DESC, c.IdComprobante DESC
   LIMIT vDesde, vFilas;
END $$

DELIMITER ;
