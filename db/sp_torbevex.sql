-- TorbeVex procedures: the vouchers that other systems send through the WCF service (002), by way of
-- 005 Comprobantes.TorbeVex_Registrar / TorbeVex_Distribuir. Columns are qualified with their table
-- alias, since a parameter of the same name would otherwise shadow the column. fnXmlValor is in
-- sp_administracion.sql, spComprobante_Generar in sp_operacion.sql.
-- Each string is XML in the shapes the manual Operación procedures read, with the party and the lines
-- given as data instead of as client and product ids (attribute names are the voucher tables' columns):
--   Cabecera      <CAB Establecimiento FechaEmision (yyyy-mm-dd) ContribuyenteEspecial ObligadoContabilidad Correo .../>
--                 01 Factura: TipoIdentificacionComprador IdentificacionComprador RazonSocialComprador DireccionComprador
--                    GuiaRemision TotalSinImpuestos TotalDescuento Propina ImporteTotal Moneda ValorRetencionIva ValorRetencionRenta
--                 04 Nota de crédito: the buyer's first three, CodigoDocumentoModificado NumeroDocumentoModificado
--                    FechaEmisionDocSustento TotalSinImpuestos ValorModificacion Moneda Motivo
--                 05 Nota de débito: the buyer's first three, CodigoDocumentoModificado NumeroDocumentoModificado
--                    FechaEmisionDocSustento TotalSinImpuestos ValorTotal
--                 06 Guía de remisión: DireccionPartida RazonSocialTransportista TipoIdentificacionTransportista
--                    RucTransportista FechaInicioTransporte FechaFinTransporte Placa
--                 07 Retención: TipoIdentificacionSujetoRetenido IdentificacionSujetoRetenido RazonSocialSujetoRetenido PeriodoFiscal
--                 03 Liquidación de compras: TipoIdentificacionProveedor IdentificacionProveedor RazonSocialProveedor
--                    DireccionProveedor TotalSinImpuestos TotalDescuento ImporteTotal Moneda
--   CabeceraImp   <IMP Codigo CodigoPorcentaje Tarifa DescuentoAdicional BaseImponible Valor/>, one per rate
--   CabeceraAdic  <ADC><ADCI Nombre Valor/>...</ADC>
--   Detalle       <DET><LINEA .../>...</DET>: 01 and 03 CodigoPrincipal CodigoAuxiliar, 04 CodigoInterno CodigoAdicional, and
--                 Descripcion Cantidad PrecioUnitario Descuento PrecioTotalSinImpuesto; 05 Razon Valor; 06 Destinatario (the
--                 recipient's position, 1 if left out) CodigoInterno CodigoAdicional Descripcion Cantidad; 07 Codigo
--                 CodigoRetencion BaseImponible PorcentajeRetener ValorRetenido CodigoDocumentoSustento
--                 NumeroDocumentoSustento FechaEmisionDocumentoSustento
--   DetalleImp    <IMP Linea Codigo CodigoPorcentaje Tarifa BaseImponible Valor/>, Linea the line's position
--   FormaPago     <PAGO FormaPago Total Plazo UnidadTiempo/>, one per payment (none: one of 01 for the total)
--   Destinatario  <DEST><ORDEN .../>...</DEST>, the attributes of spGuiaRemision_Crear's ORDEN
-- DetalleAdic and Exportacion have no voucher table: they stay with the request in tblTorbeVex.
DELIMITER $$

-- A number of the request, 0 when it is missing or empty.
DROP FUNCTION IF EXISTS fnTorbeVexNumero $$
CREATE FUNCTION fnTorbeVexNumero(Datos LONGTEXT, Ruta VARCHAR(200)) RETURNS DECIMAL(18,6) DETERMINISTIC
BEGIN
  RETURN IFNULL(NULLIF(ExtractValue(Datos, Ruta), ''), 0);
END $$

-- Registers the request pIdTorbeVex (tblTorbeVex) as a voucher of its company (the one whose Token it
-- carries) pending signature: numbered by spComprobante_Generar, or with the access key the request
-- brings (its establishment, emission point and sequential are the key's). oCodigo 0 and the voucher,
-- or 1 and why it was refused; the request keeps both.
DROP PROCEDURE IF EXISTS spTorbeVex_Registrar $$
CREATE PROCEDURE spTorbeVex_Registrar(IN pIdTorbeVex INT, OUT oCodigo INT, OUT oMensaje VARCHAR(500), OUT oIdComprobante BIGINT)
BEGIN
  DECLARE vTipo, vIdCompania, vHay INT;
  DECLARE vCod VARCHAR(2);
  DECLARE vToken, vUsuario VARCHAR(100);
  DECLARE vClave VARCHAR(49);
  DECLARE vCab, vImp, vAdic, vDet, vPago, vDest LONGTEXT;
  DECLARE vEstab VARCHAR(3);
  DECLARE vFecha DATE;
  DECLARE vIdent VARCHAR(20);
  DECLARE vRazon VARCHAR(300);
  DECLARE vCorreo, vDir VARCHAR(500);
  DECLARE vParte VARCHAR(20);
  DECLARE vTotal DECIMAL(18,2);
  DECLARE vId, vIdDet BIGINT;
  DECLARE vL VARCHAR(80);
  DECLARE i, j INT DEFAULT 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  SELECT t.IdTipoDocumento, tc.Codigo, t.Token, IFNULL(t.ClaveAcceso, ''), t.UsuarioCreacion, t.Cabecera,
         CONCAT('<X>', IFNULL(t.CabeceraImp, ''), IFNULL(t.DetalleImp, ''), '</X>'), t.CabeceraAdic, t.Detalle,
         CONCAT('<X>', IFNULL(t.FormaPago, ''), '</X>'), t.Destinatario
    INTO vTipo, vCod, vToken, vClave, vUsuario, vCab, vImp, vAdic, vDet, vPago, vDest
    FROM tblTorbeVex t LEFT JOIN tblTipoComprobante tc ON tc.IdTipoComprobante = t.IdTipoDocumento
   WHERE t.IdTorbeVex = pIdTorbeVex;
  SELECT c.IdCompania INTO vIdCompania FROM tblCompania c WHERE c.Token = vToken AND c.Activo = 1 LIMIT 1;
  SET vEstab = IF(vClave = '', fnXmlValor(vCab, '/CAB/@Establecimiento'), SUBSTRING(vClave, 25, 3));
  SET vFecha = IFNULL(NULLIF(LEFT(ExtractValue(vCab, '/CAB/@FechaEmision'), 10), ''), CURDATE());
  SET vCorreo = fnXmlValor(vCab, '/CAB/@Correo');
  IF vTipo = 4 THEN
    SET vIdent = fnXmlValor(vDest, '/DEST/ORDEN[1]/@IdentificacionDestinatario'),
        vRazon = fnXmlValor(vDest, '/DEST/ORDEN[1]/@RazonSocialDestinatario'), vTotal = 0;
  ELSE
    SET vParte = CASE vTipo WHEN 5 THEN 'SujetoRetenido' WHEN 6 THEN 'Proveedor' ELSE 'Comprador' END;
    SET vIdent = fnXmlValor(vCab, CONCAT('/CAB/@Identificacion', vParte)), vRazon = fnXmlValor(vCab, CONCAT('/CAB/@RazonSocial', vParte)),
        vTotal = CASE vTipo WHEN 2 THEN fnTorbeVexNumero(vCab, '/CAB/@ValorModificacion') WHEN 3 THEN fnTorbeVexNumero(vCab, '/CAB/@ValorTotal')
                 WHEN 5 THEN ExtractValue(vDet, 'sum(/DET/LINEA/@ValorRetenido)') ELSE fnTorbeVexNumero(vCab, '/CAB/@ImporteTotal') END;
  END IF;
  SET oCodigo = 1, oIdComprobante = NULL;
  IF vCod IS NULL THEN
    SET oMensaje = 'El tipo de comprobante no existe';
  ELSEIF vIdCompania IS NULL THEN
    SET oMensaje = CONCAT('El token ', IFNULL(vToken, ''), ' no corresponde a una compañía activa');
  ELSE
    START TRANSACTION;
    IF vClave = '' THEN
      CALL spComprobante_Generar(vTipo, vCod, vIdCompania, vEstab, vFecha, vIdent, vRazon, vCorreo, vTotal, vUsuario, oIdComprobante, vDir);
    ELSE
      SELECT e.Direccion, 1 INTO vDir, vHay
        FROM tblEstablecimiento e JOIN tblPuntoEmision p ON p.IdEstablecimiento = e.IdEstablecimiento AND p.Activo = 1
       WHERE e.IdCompania = vIdCompania AND e.Establecimiento = vEstab AND p.PuntoEmision = SUBSTRING(vClave, 28, 3) AND e.Activo = 1
       LIMIT 1;
      IF vHay = 1 THEN
        INSERT INTO tblComprobante (IdTipoComprobante, IdCompania, RucCompania, Fecha, Establecimiento, PuntoEmision, Secuencial,
          ClaveAcceso, IdentificacionComprador, RazonSocialComprador, CorreoComprador, ValorTotal, EstadoComprobante, Version,
          Activo, TokenComprobante, UsuarioCreacion)
        SELECT vTipo, vIdCompania, c.Ruc, vFecha, vEstab, SUBSTRING(vClave, 28, 3), SUBSTRING(vClave, 31, 9), vClave, vIdent, vRazon,
               IFNULL(vCorreo, ''), vTotal, 1, 1, 1, UUID(), vUsuario
          FROM tblCompania c WHERE c.IdCompania = vIdCompania;
        SET oIdComprobante = LAST_INSERT_ID();
      END IF;
    END IF;
    IF oIdComprobante IS NULL THEN
      ROLLBACK;
      SET oMensaje = CONCAT('La compañía no tiene el establecimiento ', IFNULL(vEstab, ''), ' con ',
                            IF(vClave = '', 'un punto de emisión activo', CONCAT('el punto de emisión ', SUBSTRING(vClave, 28, 3), ' activo')));
    ELSE
      UPDATE tblComprobante c SET c.Token = vToken WHERE c.IdComprobante = oIdComprobante;
      -- Taxes (those of CabeceraImp, without Linea, are the voucher's: Linea 0), payments and additional fields.
      DROP TEMPORARY TABLE IF EXISTS tmpTorbeVexImp, tmpTorbeVexPago, tmpTorbeVexAdic;
      CREATE TEMPORARY TABLE tmpTorbeVexImp (Linea INT, Codigo INT, CodigoPorcentaje INT, Tarifa DECIMAL(6,2),
        DescuentoAdicional DECIMAL(18,2), BaseImponible DECIMAL(18,2), Valor DECIMAL(18,2));
      CREATE TEMPORARY TABLE tmpTorbeVexPago (FormaPago VARCHAR(2), Total DECIMAL(18,2), Plazo INT, UnidadTiempo VARCHAR(10));
      CREATE TEMPORARY TABLE tmpTorbeVexAdic (Nombre VARCHAR(300), Valor VARCHAR(300));
      WHILE i <= ExtractValue(vImp, 'count(/X/IMP)') DO
        SET vL = CONCAT('/X/IMP[', i, ']/@');
        INSERT INTO tmpTorbeVexImp VALUES (fnTorbeVexNumero(vImp, CONCAT(vL, 'Linea')), fnTorbeVexNumero(vImp, CONCAT(vL, 'Codigo')),
          fnTorbeVexNumero(vImp, CONCAT(vL, 'CodigoPorcentaje')), fnTorbeVexNumero(vImp, CONCAT(vL, 'Tarifa')),
          fnTorbeVexNumero(vImp, CONCAT(vL, 'DescuentoAdicional')), fnTorbeVexNumero(vImp, CONCAT(vL, 'BaseImponible')),
          fnTorbeVexNumero(vImp, CONCAT(vL, 'Valor')));
        SET i = i + 1;
      END WHILE;
      SET i = 1;
      WHILE i <= ExtractValue(vPago, 'count(/X/PAGO)') DO
        SET vL = CONCAT('/X/PAGO[', i, ']/@');
        INSERT INTO tmpTorbeVexPago VALUES (fnXmlValor(vPago, CONCAT(vL, 'FormaPago')), fnTorbeVexNumero(vPago, CONCAT(vL, 'Total')),
          fnTorbeVexNumero(vPago, CONCAT(vL, 'Plazo')), fnXmlValor(vPago, CONCAT(vL, 'UnidadTiempo')));
        SET i = i + 1;
      END WHILE;
      IF i = 1 THEN INSERT INTO tmpTorbeVexPago VALUES ('01', vTotal, 0, 'dias'); END IF;
      SET i = 1;
      WHILE i <= ExtractValue(vAdic, 'count(/ADC/ADCI)') DO
        INSERT INTO tmpTorbeVexAdic VALUES (fnXmlValor(vAdic, CONCAT('/ADC/ADCI[', i, ']/@Nombre')), fnXmlValor(vAdic, CONCAT('/ADC/ADCI[', i, ']/@Valor')));
        SET i = i + 1;
      END WHILE;
      SET i = 1;

      IF vTipo = 1 THEN
        INSERT INTO tblFactura (IdComprobante, IdCompania, CodigoDocumento, Establecimiento, FechaEmision, DireccionEstablecimiento,
          ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionComprador, IdentificacionComprador, RazonSocialComprador,
          DireccionComprador, GuiaRemision, TotalSinImpuestos, TotalDescuento, Propina, ImporteTotal, Moneda, ValorRetencionIva,
          ValorRetencionRenta, UsuarioCreacion)
        VALUES (oIdComprobante, vIdCompania, vCod, vEstab, vFecha, vDir, fnXmlValor(vCab, '/CAB/@ContribuyenteEspecial'),
          fnXmlValor(vCab, '/CAB/@ObligadoContabilidad'), fnXmlValor(vCab, '/CAB/@TipoIdentificacionComprador'), vIdent, vRazon,
          fnXmlValor(vCab, '/CAB/@DireccionComprador'), fnXmlValor(vCab, '/CAB/@GuiaRemision'), fnTorbeVexNumero(vCab, '/CAB/@TotalSinImpuestos'),
          fnTorbeVexNumero(vCab, '/CAB/@TotalDescuento'), fnTorbeVexNumero(vCab, '/CAB/@Propina'), vTotal, fnXmlValor(vCab, '/CAB/@Moneda'),
          fnTorbeVexNumero(vCab, '/CAB/@ValorRetencionIva'), fnTorbeVexNumero(vCab, '/CAB/@ValorRetencionRenta'), vUsuario);
        SET vId = LAST_INSERT_ID();
        WHILE i <= ExtractValue(vDet, 'count(/DET/LINEA)') DO
          SET vL = CONCAT('/DET/LINEA[', i, ']/@');
          INSERT INTO tblFacturaDetalle (IdFactura, CodigoPrincipal, CodigoAuxiliar, Descripcion, Cantidad, PrecioUnitario, Descuento,
            PrecioTotalSinImpuesto, UsuarioCreacion)
          VALUES (vId, fnXmlValor(vDet, CONCAT(vL, 'CodigoPrincipal')), fnXmlValor(vDet, CONCAT(vL, 'CodigoAuxiliar')),
            fnXmlValor(vDet, CONCAT(vL, 'Descripcion')), fnTorbeVexNumero(vDet, CONCAT(vL, 'Cantidad')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'PrecioUnitario')), fnTorbeVexNumero(vDet, CONCAT(vL, 'Descuento')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'PrecioTotalSinImpuesto')), vUsuario);
          INSERT INTO tblFacturaDetalleImpuesto (IdFacturaDetalle, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
          SELECT LAST_INSERT_ID(), m.Codigo, m.CodigoPorcentaje, m.Tarifa, m.BaseImponible, m.Valor FROM tmpTorbeVexImp m WHERE m.Linea = i;
          SET i = i + 1;
        END WHILE;
        INSERT INTO tblFacturaImpuesto (IdFactura, Codigo, CodigoPorcentaje, DescuentoAdicional, BaseImponible, Valor, UsuarioCreacion)
        SELECT vId, m.Codigo, m.CodigoPorcentaje, m.DescuentoAdicional, m.BaseImponible, m.Valor, vUsuario FROM tmpTorbeVexImp m WHERE m.Linea = 0;
        INSERT INTO tblFacturaPago (IdFactura, FormaPago, Total, Plazo, UnidadTiempo)
        SELECT vId, p.FormaPago, p.Total, p.Plazo, p.UnidadTiempo FROM tmpTorbeVexPago p;
        INSERT INTO tblFacturaAdicional (IdFactura, Nombre, Valor) SELECT vId, a.Nombre, a.Valor FROM tmpTorbeVexAdic a;

      ELSEIF vTipo = 2 THEN
        INSERT INTO tblNotaCredito (IdComprobante, IdCompania, CodigoDocumento, Establecimiento, FechaEmision, DireccionEstablecimiento,
          ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionComprador, IdentificacionComprador, RazonSocialComprador,
          CodigoDocumentoModificado, NumeroDocumentoModificado, FechaEmisionDocSustento, TotalSinImpuestos, ValorModificacion, Moneda,
          Motivo, UsuarioCreacion)
        VALUES (oIdComprobante, vIdCompania, vCod, vEstab, vFecha, vDir, fnXmlValor(vCab, '/CAB/@ContribuyenteEspecial'),
          fnXmlValor(vCab, '/CAB/@ObligadoContabilidad'), fnXmlValor(vCab, '/CAB/@TipoIdentificacionComprador'), vIdent, vRazon,
          fnXmlValor(vCab, '/CAB/@CodigoDocumentoModificado'), fnXmlValor(vCab, '/CAB/@NumeroDocumentoModificado'),
          NULLIF(LEFT(ExtractValue(vCab, '/CAB/@FechaEmisionDocSustento'), 10), ''), fnTorbeVexNumero(vCab, '/CAB/@TotalSinImpuestos'),
          vTotal, fnXmlValor(vCab, '/CAB/@Moneda'), fnXmlValor(vCab, '/CAB/@Motivo'), vUsuario);
        SET vId = LAST_INSERT_ID();
        WHILE i <= ExtractValue(vDet, 'count(/DET/LINEA)') DO
          SET vL = CONCAT('/DET/LINEA[', i, ']/@');
          INSERT INTO tblNotaCreditoDetalle (IdNotaCredito, CodigoInterno, CodigoAdicional, Descripcion, Cantidad, PrecioUnitario, Descuento,
            PrecioTotalSinImpuesto, UsuarioCreacion)
          VALUES (vId, fnXmlValor(vDet, CONCAT(vL, 'CodigoInterno')), fnXmlValor(vDet, CONCAT(vL, 'CodigoAdicional')),
            fnXmlValor(vDet, CONCAT(vL, 'Descripcion')), fnTorbeVexNumero(vDet, CONCAT(vL, 'Cantidad')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'PrecioUnitario')), fnTorbeVexNumero(vDet, CONCAT(vL, 'Descuento')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'PrecioTotalSinImpuesto')), vUsuario);
          INSERT INTO tblNotaCreditoDetalleImpuesto (IdNotaCreditoDetalle, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
          SELECT LAST_INSERT_ID(), m.Codigo, m.CodigoPorcentaje, m.Tarifa, m.BaseImponible, m.Valor FROM tmpTorbeVexImp m WHERE m.Linea = i;
          SET i = i + 1;
        END WHILE;
        INSERT INTO tblNotaCreditoImpuesto (IdNotaCredito, Codigo, CodigoPorcentaje, BaseImponible, Valor)
        SELECT vId, m.Codigo, m.CodigoPorcentaje, m.BaseImponible, m.Valor FROM tmpTorbeVexImp m WHERE m.Linea = 0;
        INSERT INTO tblNotaCreditoAdicional (IdNotaCredito, Nombre, Valor) SELECT vId, a.Nombre, a.Valor FROM tmpTorbeVexAdic a;

      ELSEIF vTipo = 3 THEN
        INSERT INTO tblNotaDebito (IdComprobante, IdCompania, CodigoDocumento, Establecimiento, FechaEmision, DireccionEstablecimiento,
          ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionComprador, IdentificacionComprador, RazonSocialComprador,
          CodigoDocumentoModificado, NumeroDocumentoModificado, FechaEmisionDocumentoSustento, TotalSinImpuestos, ValorTotal, UsuarioCreacion)
        VALUES (oIdComprobante, vIdCompania, vCod, vEstab, vFecha, vDir, fnXmlValor(vCab, '/CAB/@ContribuyenteEspecial'),
          fnXmlValor(vCab, '/CAB/@ObligadoContabilidad'), fnXmlValor(vCab, '/CAB/@TipoIdentificacionComprador'), vIdent, vRazon,
          fnXmlValor(vCab, '/CAB/@CodigoDocumentoModificado'), fnXmlValor(vCab, '/CAB/@NumeroDocumentoModificado'),
          NULLIF(LEFT(ExtractValue(vCab, '/CAB/@FechaEmisionDocSustento'), 10), ''), fnTorbeVexNumero(vCab, '/CAB/@TotalSinImpuestos'),
          vTotal, vUsuario);
        SET vId = LAST_INSERT_ID();
        WHILE i <= ExtractValue(vDet, 'count(/DET/LINEA)') DO
          INSERT INTO tblNotaDebitoMotivo (IdNotaDebito, Razon, Valor)
          VALUES (vId, fnXmlValor(vDet, CONCAT('/DET/LINEA[', i, ']/@Razon')), fnTorbeVexNumero(vDet, CONCAT('/DET/LINEA[', i, ']/@Valor')));
          SET i = i + 1;
        END WHILE;
        INSERT INTO tblNotaDebitoImpuesto (IdNotaDebito, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
        SELECT vId, m.Codigo, m.CodigoPorcentaje, m.Tarifa, m.BaseImponible, m.Valor FROM tmpTorbeVexImp m WHERE m.Linea = 0;
        INSERT INTO tblNotaDebitoPago (IdNotaDebito, FormaPago, Total, Plazo, UnidadTiempo)
        SELECT vId, p.FormaPago, p.Total, p.Plazo, p.UnidadTiempo FROM tmpTorbeVexPago p;
        INSERT INTO tblNotaDebitoAdicional (IdNotaDebito, Nombre, Valor) SELECT vId, a.Nombre, a.Valor FROM tmpTorbeVexAdic a;

      ELSEIF vTipo = 4 THEN
        INSERT INTO tblGuiaRemision (IdComprobante, IdCompania, CodigoDocumento, Establecimiento, FechaEmision, DireccionEstablecimiento,
          DireccionPartida, RazonSocialTransportista, TipoIdentificacionTransportista, RucTransportista, ObligadoContabilidad,
          ContribuyenteEspecial, FechaInicioTransporte, FechaFinTransporte, Placa, UsuarioCreacion)
        VALUES (oIdComprobante, vIdCompania, vCod, vEstab, vFecha, vDir, fnXmlValor(vCab, '/CAB/@DireccionPartida'),
          fnXmlValor(vCab, '/CAB/@RazonSocialTransportista'), fnXmlValor(vCab, '/CAB/@TipoIdentificacionTransportista'),
          fnXmlValor(vCab, '/CAB/@RucTransportista'), fnXmlValor(vCab, '/CAB/@ObligadoContabilidad'),
          fnXmlValor(vCab, '/CAB/@ContribuyenteEspecial'), LEFT(ExtractValue(vCab, '/CAB/@FechaInicioTransporte'), 10),
          LEFT(ExtractValue(vCab, '/CAB/@FechaFinTransporte'), 10), fnXmlValor(vCab, '/CAB/@Placa'), vUsuario);
        SET vId = LAST_INSERT_ID();
        WHILE i <= ExtractValue(vDest, 'count(/DEST/ORDEN)') DO
          SET vL = CONCAT('/DEST/ORDEN[', i, ']/@');
          INSERT INTO tblGuiaRemisionDestinatario (IdGuiaRemision, IdGuiaRemisionDestinatarioCliente, IdentificacionDestinatario,
            RazonSocialDestinatario, DireccionDestinatario, MotivoTraslado, DocumentoAduaneroUnico, CodigoEstablecimientoDestino, Ruta,
            CodigoDocumentoSustento, NumeroDocumentoSustento, NumeroAutorizacionDocumentoSustento, FechaEmisionDocumentoSustento,
            UsuarioCreacion)
          VALUES (vId, fnXmlValor(vDest, CONCAT(vL, 'IdGuiaRemisionDestinatarioCliente')), fnXmlValor(vDest, CONCAT(vL, 'IdentificacionDestinatario')),
            fnXmlValor(vDest, CONCAT(vL, 'RazonSocialDestinatario')), fnXmlValor(vDest, CONCAT(vL, 'DireccionDestinatario')),
            fnXmlValor(vDest, CONCAT(vL, 'MotivoTraslado')), fnXmlValor(vDest, CONCAT(vL, 'DocumentoAduaneroUnico')),
            fnXmlValor(vDest, CONCAT(vL, 'CodigoEstablecimientoDestino')), fnXmlValor(vDest, CONCAT(vL, 'Ruta')),
            fnXmlValor(vDest, CONCAT(vL, 'CodigoDocumentoSustento')), fnXmlValor(vDest, CONCAT(vL, 'NumeroDocumentoSustento')),
            fnXmlValor(vDest, CONCAT(vL, 'NumeroAutorizacionDocumentoSustento')),
            NULLIF(LEFT(ExtractValue(vDest, CONCAT(vL, 'FechaEmisionDocumentoSustento')), 10), ''), vUsuario);
          SET i = i + 1;
        END WHILE;
        SET i = 1;
        WHILE i <= ExtractValue(vDet, 'count(/DET/LINEA)') DO
          SET vL = CONCAT('/DET/LINEA[', i, ']/@');
          SET j = GREATEST(fnTorbeVexNumero(vDet, CONCAT(vL, 'Destinatario')), 1) - 1;
          SELECT r.IdGuiaRemisionDestinatario INTO vIdDet FROM tblGuiaRemisionDestinatario r
           WHERE r.IdGuiaRemision = vId ORDER BY r.IdGuiaRemisionDestinatario LIMIT j, 1;
          INSERT INTO tblGuiaRemisionDetalle (IdGuiaRemision, IdGuiaRemisionDestinatario, CodigoInterno, CodigoAdicional, Descripcion,
            Cantidad, UsuarioCreacion)
          VALUES (vId, vIdDet, fnXmlValor(vDet, CONCAT(vL, 'CodigoInterno')), fnXmlValor(vDet, CONCAT(vL, 'CodigoAdicional')),
            fnXmlValor(vDet, CONCAT(vL, 'Descripcion')), fnTorbeVexNumero(vDet, CONCAT(vL, 'Cantidad')), vUsuario);
          SET i = i + 1;
        END WHILE;
        INSERT INTO tblGuiaRemisionAdicional (IdGuiaRemision, Nombre, Valor) SELECT vId, a.Nombre, a.Valor FROM tmpTorbeVexAdic a;

      ELSEIF vTipo = 5 THEN
        INSERT INTO tblRetencion (IdComprobante, IdCompania, CodigoDocumento, Establecimiento, FechaEmision, DireccionEstablecimiento,
          ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionSujetoRetenido, IdentificacionSujetoRetenido,
          RazonSocialSujetoRetenido, PeriodoFiscal, UsuarioCreacion)
        VALUES (oIdComprobante, vIdCompania, vCod, vEstab, vFecha, vDir, fnXmlValor(vCab, '/CAB/@ContribuyenteEspecial'),
          fnXmlValor(vCab, '/CAB/@ObligadoContabilidad'), fnXmlValor(vCab, '/CAB/@TipoIdentificacionSujetoRetenido'), vIdent, vRazon,
          fnXmlValor(vCab, '/CAB/@PeriodoFiscal'), vUsuario);
        SET vId = LAST_INSERT_ID();
        WHILE i <= ExtractValue(vDet, 'count(/DET/LINEA)') DO
          SET vL = CONCAT('/DET/LINEA[', i, ']/@');
          INSERT INTO tblRetencionImpuesto (IdRetencion, Codigo, CodigoRetencion, BaseImponible, PorcentajeRetener, ValorRetenido,
            CodigoDocumentoSustento, NumeroDocumentoSustento, FechaEmisionDocumentoSustento)
          VALUES (vId, fnTorbeVexNumero(vDet, CONCAT(vL, 'Codigo')), fnXmlValor(vDet, CONCAT(vL, 'CodigoRetencion')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'BaseImponible')), fnTorbeVexNumero(vDet, CONCAT(vL, 'PorcentajeRetener')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'ValorRetenido')), fnXmlValor(vDet, CONCAT(vL, 'CodigoDocumentoSustento')),
            fnXmlValor(vDet, CONCAT(vL, 'NumeroDocumentoSustento')),
            NULLIF(LEFT(ExtractValue(vDet, CONCAT(vL, 'FechaEmisionDocumentoSustento')), 10), ''));
          SET i = i + 1;
        END WHILE;
        INSERT INTO tblRetencionAdicional (IdRetencion, Nombre, Valor) SELECT vId, a.Nombre, a.Valor FROM tmpTorbeVexAdic a;

      ELSE
        INSERT INTO tblLiquidacionCompras (IdComprobante, IdCompania, CodigoDocumento, Establecimiento, FechaEmision, DireccionEstablecimiento,
          ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionProveedor, IdentificacionProveedor, RazonSocialProveedor,
          DireccionProveedor, TotalSinImpuestos, TotalDescuento, ImporteTotal, Moneda, UsuarioCreacion)
        VALUES (oIdComprobante, vIdCompania, vCod, vEstab, vFecha, vDir, fnXmlValor(vCab, '/CAB/@ContribuyenteEspecial'),
          fnXmlValor(vCab, '/CAB/@ObligadoContabilidad'), fnXmlValor(vCab, '/CAB/@TipoIdentificacionProveedor'), vIdent, vRazon,
          fnXmlValor(vCab, '/CAB/@DireccionProveedor'), fnTorbeVexNumero(vCab, '/CAB/@TotalSinImpuestos'),
          fnTorbeVexNumero(vCab, '/CAB/@TotalDescuento'), vTotal, fnXmlValor(vCab, '/CAB/@Moneda'), vUsuario);
        SET vId = LAST_INSERT_ID();
        WHILE i <= ExtractValue(vDet, 'count(/DET/LINEA)') DO
          SET vL = CONCAT('/DET/LINEA[', i, ']/@');
          INSERT INTO tblLiquidacionComprasDetalle (IdLiquidacionCompras, CodigoPrincipal, CodigoAuxiliar, Descripcion, Cantidad,
            PrecioUnitario, Descuento, PrecioTotalSinImpuesto)
          VALUES (vId, fnXmlValor(vDet, CONCAT(vL, 'CodigoPrincipal')), fnXmlValor(vDet, CONCAT(vL, 'CodigoAuxiliar')),
            fnXmlValor(vDet, CONCAT(vL, 'Descripcion')), fnTorbeVexNumero(vDet, CONCAT(vL, 'Cantidad')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'PrecioUnitario')), fnTorbeVexNumero(vDet, CONCAT(vL, 'Descuento')),
            fnTorbeVexNumero(vDet, CONCAT(vL, 'PrecioTotalSinImpuesto')));
          INSERT INTO tblLiquidacionComprasDetalleImpuesto (IdLiquidacionComprasDetalle, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
          SELECT LAST_INSERT_ID(), m.Codigo, m.CodigoPorcentaje, m.Tarifa, m.BaseImponible, m.Valor FROM tmpTorbeVexImp m WHERE m.Linea = i;
          SET i = i + 1;
        END WHILE;
        INSERT INTO tblLiquidacionComprasImpuesto (IdLiquidacionCompras, Codigo, CodigoPorcentaje, BaseImponible, Valor)
        SELECT vId, m.Codigo, m.CodigoPorcentaje, m.BaseImponible, m.Valor FROM tmpTorbeVexImp m WHERE m.Linea = 0;
        INSERT INTO tblLiquidacionComprasPago (IdLiquidacionCompras, FormaPago, Total, Plazo, UnidadTiempo)
        SELECT vId, p.FormaPago, p.Total, p.Plazo, p.UnidadTiempo FROM tmpTorbeVexPago p;
        INSERT INTO tblLiquidacionComprasAdicional (IdLiquidacionCompras, Nombre, Valor) SELECT vId, a.Nombre, a.Valor FROM tmpTorbeVexAdic a;
      END IF;
      UPDATE tblTorbeVex t SET t.IdComprobante = oIdComprobante, t.IdEstado = 2 WHERE t.IdTorbeVex = pIdTorbeVex;
      COMMIT;
      SET oCodigo = 0, oMensaje = 'Comprobante registrado';
    END IF;
  END IF;
  UPDATE tblTorbeVex t SET t.Mensaje = oMensaje, t.FechaSincronizacion = NOW(), t.FechaModificacion = NOW(), t.UsuarioModificacion = vUsuario
   WHERE t.IdTorbeVex = pIdTorbeVex;
END $$

-- Keeps what another system sent (IdTipoComprobante is the SRI code: 01, 04, 05, 06, 07, 03) and
-- registers it as a voucher: Codigo 0 with IdComprobante, or 1 with the reason in Mensaje (IdComprobante 0).
DROP PROCEDURE IF EXISTS spTorbeVex_Crear $$
CREATE PROCEDURE spTorbeVex_Crear(IN IdTipoComprobante VARCHAR(2), IN Token VARCHAR(100), IN Cabecera LONGTEXT, IN CabeceraImp LONGTEXT,
  IN CabeceraAdic LONGTEXT, IN Detalle LONGTEXT, IN DetalleImp LONGTEXT, IN DetalleAdic LONGTEXT, IN Exportacion LONGTEXT,
  IN FormaPago LONGTEXT, IN Destinatario LONGTEXT, IN ClaveAcceso VARCHAR(49), IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT;
  DECLARE vCodigo INT;
  DECLARE vMensaje VARCHAR(500);
  DECLARE vIdComprobante BIGINT;
  INSERT INTO tblTorbeVex (IdTipoDocumento, Token, Cabecera, CabeceraImp, CabeceraAdic, Detalle, DetalleImp, DetalleAdic, Exportacion,
    FormaPago, Destinatario, ClaveAcceso, IP, UsuarioCreacion)
  VALUES (IFNULL((SELECT t.IdTipoComprobante FROM tblTipoComprobante t WHERE t.Codigo = IdTipoComprobante AND t.Activo = 1), 0), Token,
    Cabecera, CabeceraImp, CabeceraAdic, Detalle, DetalleImp, DetalleAdic, Exportacion, FormaPago, Destinatario, NULLIF(ClaveAcceso, ''),
    IP, Usuario);
  SET vId = LAST_INSERT_ID();
  CALL spTorbeVex_Registrar(vId, vCodigo, vMensaje, vIdComprobante);
  SELECT vCodigo AS Codigo, vMensaje AS Mensaje, vId AS IdTorbeVex, IFNULL(vIdComprobante, 0) AS IdComprobante;
END $$

-- Registers again a request that was refused (IdEstado 1), e.g. once its company has the establishment;
-- one already distributed gives back its voucher.
DROP PROCEDURE IF EXISTS spTorbeVex_Distribuir $$
CREATE PROCEDURE spTorbeVex_Distribuir(IN IdTorbeVex INT)
BEGIN
  DECLARE vEstado INT;
  DECLARE vCodigo INT DEFAULT 1;
  DECLARE vMensaje VARCHAR(500) DEFAULT 'La solicitud no existe';
  DECLARE vIdComprobante BIGINT;
  SELECT t.IdEstado, t.IdComprobante INTO vEstado, vIdComprobante FROM tblTorbeVex t WHERE t.IdTorbeVex = IdTorbeVex AND t.Activo = 1;
  IF vEstado = 2 THEN
    SET vCodigo = 0, vMensaje = 'La solicitud ya fue distribuida';
  ELSEIF vEstado = 1 THEN
    CALL spTorbeVex_Registrar(IdTorbeVex, vCodigo, vMensaje, vIdComprobante);
  END IF;
  SELECT vCodigo AS Codigo, vMensaje AS Mensaje, IFNULL(vIdComprobante, 0) AS IdComprobante;
END $$

DELIMITER ;
