-- Operación procedures: the look-ups of the manual voucher pages and the registration of each voucher
-- that Operaciones.cs sends as XML. Columns are qualified with their table alias, since a parameter of
-- the same name would otherwise shadow the column. fnXmlValor is in sp_administracion.sql.
-- Each *_Crear numbers its voucher, registers it in tblComprobante pending signature and stores the
-- document, all in one transaction; it returns one row, with the error message when it refuses.
DELIMITER $$

-- Modulo 11 check digit of the first 48 digits of an SRI access key: weights 2 to 7, cycling, from the
-- rightmost digit; 11 - (sum mod 11), where 11 gives 0 and 10 gives 1.
DROP FUNCTION IF EXISTS fnDigitoVerificador $$
CREATE FUNCTION fnDigitoVerificador(Numero VARCHAR(48)) RETURNS CHAR(1) DETERMINISTIC
BEGIN
  DECLARE vSuma INT DEFAULT 0;
  DECLARE vPeso INT DEFAULT 2;
  DECLARE i INT DEFAULT CHAR_LENGTH(Numero);
  WHILE i > 0 DO
    SET vSuma = vSuma + CAST(SUBSTRING(Numero, i, 1) AS UNSIGNED) * vPeso;
    SET vPeso = IF(vPeso = 7, 2, vPeso + 1);
    SET i = i - 1;
  END WHILE;
  RETURN CASE 11 - vSuma MOD 11 WHEN 11 THEN '0' WHEN 10 THEN '1' ELSE 11 - vSuma MOD 11 END;
END $$

DROP PROCEDURE IF EXISTS spDigitoVerificador_ClaveAcceso $$
CREATE PROCEDURE spDigitoVerificador_ClaveAcceso(IN Number VARCHAR(48))
BEGIN
  SELECT fnDigitoVerificador(Number) AS DigitoVerificador;
END $$

-- Numbers a voucher and registers its tblComprobante row pending signature (EstadoComprobante 1): the
-- first active emission point of the company's establishment, the next sequential of that point for
-- the voucher type, and the access key: date ddmmaaaa, codDoc, RUC, ambiente 1 (pruebas), estab and
-- ptoEmi, sequential, an 8-digit numeric code, emission type 1 (normal) and the check digit. It runs in
-- the caller's transaction, which holds the tblSecuencia row until it ends. oIdComprobante stays NULL
-- when the company has no such active establishment with an emission point.
DROP PROCEDURE IF EXISTS spComprobante_Generar $$
CREATE PROCEDURE spComprobante_Generar(IN pIdTipo INT, IN pCodDoc VARCHAR(2), IN pIdCompania INT, IN pEstab VARCHAR(3),
  IN pFecha DATE, IN pIdentificacion VARCHAR(20), IN pRazonSocial VARCHAR(300), IN pCorreo VARCHAR(500),
  IN pValorTotal DECIMAL(18,2), IN pUsuario VARCHAR(100), OUT oIdComprobante BIGINT, OUT oDireccion VARCHAR(500))
BEGIN
  DECLARE vIdPto INT;
  DECLARE vPto VARCHAR(3);
  DECLARE vRuc VARCHAR(13);
  DECLARE vSec VARCHAR(9);
  DECLARE vClave VARCHAR(48);
  SET oIdComprobante = NULL;
  SELECT p.IdPuntoEmision, p.PuntoEmision, c.Ruc, e.Direccion INTO vIdPto, vPto, vRuc, oDireccion
    FROM tblEstablecimiento e
    JOIN tblPuntoEmision p ON p.IdEstablecimiento = e.IdEstablecimiento AND p.Activo = 1
    JOIN tblCompania c ON c.IdCompania = e.IdCompania
   WHERE e.IdCompania = pIdCompania AND e.Establecimiento = pEstab AND e.Activo = 1
   ORDER BY p.PuntoEmision LIMIT 1;
  IF vIdPto IS NOT NULL THEN
    INSERT INTO tblSecuencia (IdPuntoEmision, IdTipoComprobante, Secuencial, FechaModificacion, UsuarioModificacion)
    VALUES (vIdPto, pIdTipo, 1, NOW(), pUsuario)
    ON DUPLICATE KEY UPDATE Secuencial = Secuencial + 1, FechaModificacion = NOW(), UsuarioModificacion = pUsuario;
    SELECT LPAD(s.Secuencial, 9, '0') INTO vSec FROM tblSecuencia s
     WHERE s.IdPuntoEmision = vIdPto AND s.IdTipoComprobante = pIdTipo;
    SET vClave = CONCAT(DATE_FORMAT(pFecha, '%d%m%Y'), pCodDoc, vRuc, '1', pEstab, vPto, vSec,
                        LPAD(FLOOR(RAND() * 100000000), 8, '0'), '1');
    INSERT INTO tblComprobante (IdTipoComprobante, IdCompania, RucCompania, Fecha, Establecimiento, PuntoEmision, Secuencial,
      ClaveAcceso, IdentificacionComprador, RazonSocialComprador, CorreoComprador, ValorTotal, EstadoComprobante, Version,
      Activo, TokenComprobante, UsuarioCreacion)
    VALUES (pIdTipo, pIdCompania, vRuc, pFecha, pEstab, vPto, vSec, CONCAT(vClave, fnDigitoVerificador(vClave)),
      pIdentificacion, pRazonSocial, IFNULL(pCorreo, ''), pValorTotal, 1, 1, 1, UUID(), pUsuario);
    SET oIdComprobante = LAST_INSERT_ID();
  END IF;
END $$

-- Products of a company (0: of every company), or the product IdProducto; IdEstado 1 active, 2 inactive.
-- Tarifa and CodigoPorcentaje are the product's VAT rate in percent and its SRI code.
DROP PROCEDURE IF EXISTS spProducto_Consultar $$
CREATE PROCEDURE spProducto_Consultar(IN IdProducto INT, IN IdCompania INT)
BEGIN
  SELECT p.IdProducto, p.IdCompania, p.CodigoProducto, p.CodigoAuxiliar, p.Descripcion, p.Precio, p.Costo,
         p.IdTipoProducto, p.IdIva, IF(p.Activo, 1, 2) AS IdEstado, CAST(IFNULL(iv.Iva, 0) AS DECIMAL(6,2)) AS Tarifa,
         IFNULL(iv.CodigoPorcentaje, 0) AS CodigoPorcentaje
    FROM tblProducto p
    LEFT JOIN tblIva iv ON iv.IdIva = p.IdIva
   WHERE (IFNULL(IdProducto, 0) = 0 OR p.IdProducto = IdProducto)
     AND (IFNULL(IdCompania, 0) = 0 OR p.IdCompania = IdCompania)
   ORDER BY p.Descripcion;
END $$

-- Establishments of a company (0: of every company), or the establishment IdEstablecimiento, each with
-- its first active emission point; IdEstado 1 active, 2 inactive.
DROP PROCEDURE IF EXISTS spEstablecimiento_Consultar $$
CREATE PROCEDURE spEstablecimiento_Consultar(IN IdEstablecimiento INT, IN IdCompania INT)
BEGIN
  SELECT e.IdEstablecimiento, e.IdCompania, e.Establecimiento, e.Descripcion, IF(e.Activo, 1, 2) AS IdEstado,
         (SELECT MIN(p.PuntoEmision) FROM tblPuntoEmision p WHERE p.IdEstablecimiento = e.IdEstablecimiento AND p.Activo = 1) AS PuntoEmision,
         e.Activo, e.FechaCreacion, e.UsuarioCreacion
    FROM tblEstablecimiento e
   WHERE (IFNULL(IdEstablecimiento, 0) = 0 OR e.IdEstablecimiento = IdEstablecimiento)
     AND (IFNULL(IdCompania, 0) = 0 OR e.IdCompania = IdCompania)
   ORDER BY e.IdCompania, e.Establecimiento;
END $$

-- <FCT><CAB IdComprobante IdFacturaCliente CodigoDocumento Establecimiento IdCliente FechaEmision ContribuyenteEspecial
-- ObligadoContabilidad GuiaRemision TotalSinImpuestos TotalDescuento Propina ImporteTotal Moneda ValorRetencionIva
-- ValorRetencionRenta IdCompania RucCompania Activo/><DET><LINEA IdFacturaDetalleCliente Cantidad Descuento
-- PrecioTotalSinImpuesto IdProducto IdProductoCliente Activo/>...</DET></FCT>
-- The buyer is the client IdCliente. A line takes its codes, description and VAT rate from its product,
-- its unit price is (total + discount) / quantity. The invoice's taxes are its lines' taxes summed by
-- rate, its payment one of code 01 (sin utilización del sistema financiero) for the total, and the
-- client's e-mail goes as additional field.
DROP PROCEDURE IF EXISTS spFactura_Crear $$
CREATE PROCEDURE spFactura_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vEstab VARCHAR(3) DEFAULT fnXmlValor(Datos, '/FCT/CAB/@Establecimiento');
  DECLARE vFecha DATE DEFAULT LEFT(ExtractValue(Datos, '/FCT/CAB/@FechaEmision'), 10);
  DECLARE vTotal DECIMAL(18,2) DEFAULT ExtractValue(Datos, '/FCT/CAB/@ImporteTotal');
  DECLARE vTipoId, vCorreo, vIdent, vRazon, vDirCli VARCHAR(500);
  DECLARE vIdComprobante, vId BIGINT;
  DECLARE vDir VARCHAR(500);
  DECLARE vL VARCHAR(60);
  DECLARE i INT DEFAULT 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  SELECT td.Codigo, c.Documento, c.RazonSocial, c.Direccion, c.Email INTO vTipoId, vIdent, vRazon, vDirCli, vCorreo
    FROM tblCliente c LEFT JOIN tblTipoDocumento td ON td.IdTipoDocumento = c.IdTipoDocumento
   WHERE c.IdCliente = ExtractValue(Datos, '/FCT/CAB/@IdCliente');
  START TRANSACTION;
  CALL spComprobante_Generar(1, fnXmlValor(Datos, '/FCT/CAB/@CodigoDocumento'), ExtractValue(Datos, '/FCT/CAB/@IdCompania'),
    vEstab, vFecha, vIdent, vRazon, vCorreo, vTotal, Usuario, vIdComprobante, vDir);
  IF vIdComprobante IS NULL THEN
    ROLLBACK;
    SELECT 50000 AS NumeroError, 16 AS SeveridadError, 1 AS EstadoErrorNumero, 'spFactura_Crear' AS NombreProcedimientoError,
           0 AS LineaError, CONCAT('La compañía no tiene el establecimiento ', vEstab, ' con un punto de emisión activo') AS MensajeError;
  ELSE
    INSERT INTO tblFactura (IdComprobante, IdCompania, IdFacturaCliente, CodigoDocumento, Establecimiento, FechaEmision,
      DireccionEstablecimiento, ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionComprador, IdentificacionComprador,
      RazonSocialComprador, DireccionComprador, GuiaRemision, TotalSinImpuestos, TotalDescuento, Propina, ImporteTotal, Moneda,
      ValorRetencionIva, ValorRetencionRenta, UsuarioCreacion)
    VALUES (vIdComprobante, ExtractValue(Datos, '/FCT/CAB/@IdCompania'), fnXmlValor(Datos, '/FCT/CAB/@IdFacturaCliente'),
      fnXmlValor(Datos, '/FCT/CAB/@CodigoDocumento'), vEstab, vFecha, vDir, fnXmlValor(Datos, '/FCT/CAB/@ContribuyenteEspecial'),
      fnXmlValor(Datos, '/FCT/CAB/@ObligadoContabilidad'), vTipoId, vIdent, vRazon, vDirCli, fnXmlValor(Datos, '/FCT/CAB/@GuiaRemision'),
      ExtractValue(Datos, '/FCT/CAB/@TotalSinImpuestos'), ExtractValue(Datos, '/FCT/CAB/@TotalDescuento'),
      ExtractValue(Datos, '/FCT/CAB/@Propina'), vTotal, fnXmlValor(Datos, '/FCT/CAB/@Moneda'),
      ExtractValue(Datos, '/FCT/CAB/@ValorRetencionIva'), ExtractValue(Datos, '/FCT/CAB/@ValorRetencionRenta'), Usuario);
    SET vId = LAST_INSERT_ID();
    WHILE i <= ExtractValue(Datos, 'count(/FCT/DET/LINEA)') DO
      SET vL = CONCAT('/FCT/DET/LINEA[', i, ']/@');
      INSERT INTO tblFacturaDetalle (IdFactura, IdProducto, CodigoPrincipal, CodigoAuxiliar, Descripcion, Cantidad, PrecioUnitario,
        Descuento, PrecioTotalSinImpuesto, UsuarioCreacion)
      SELECT vId, x.IdProducto, p.CodigoProducto, p.CodigoAuxiliar, p.Descripcion, x.Cantidad,
             (x.Total + x.Descuento) / x.Cantidad, x.Descuento, x.Total, Usuario
        FROM (SELECT CAST(ExtractValue(Datos, CONCAT(vL, 'IdProducto')) AS SIGNED) AS IdProducto,
                     CAST(ExtractValue(Datos, CONCAT(vL, 'Cantidad')) AS DECIMAL(18,6)) AS Cantidad,
                     CAST(ExtractValue(Datos, CONCAT(vL, 'Descuento')) AS DECIMAL(18,2)) AS Descuento,
                     CAST(ExtractValue(Datos, CONCAT(vL, 'PrecioTotalSinImpuesto')) AS DECIMAL(18,2)) AS Total) x
        LEFT JOIN tblProducto p ON p.IdProducto = x.IdProducto;
      SET i = i + 1;
    END WHILE;
    INSERT INTO tblFacturaDetalleImpuesto (IdFacturaDetalle, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
    SELECT d.IdFacturaDetalle, 2, iv.CodigoPorcentaje, CAST(iv.Iva AS DECIMAL(6,2)), d.PrecioTotalSinImpuesto,
           ROUND(d.PrecioTotalSinImpuesto * CAST(iv.Iva AS DECIMAL(6,2)) / 100, 2)
      FROM tblFacturaDetalle d JOIN tblProducto p ON p.IdProducto = d.IdProducto JOIN tblIva iv ON iv.IdIva = p.IdIva
     WHERE d.IdFactura = vId;
    INSERT INTO tblFacturaImpuesto (IdFactura, Codigo, CodigoPorcentaje, BaseImponible, Valor, UsuarioCreacion)
    SELECT vId, di.Codigo, di.CodigoPorcentaje, SUM(di.BaseImponible), SUM(di.Valor), Usuario
      FROM tblFacturaDetalleImpuesto di JOIN tblFacturaDetalle d ON d.IdFacturaDetalle = di.IdFacturaDetalle
     WHERE d.IdFactura = vId
     GROUP BY di.Codigo, di.CodigoPorcentaje;
    INSERT INTO tblFacturaPago (IdFactura, FormaPago, Total, Plazo, UnidadTiempo) VALUES (vId, '01', vTotal, 0, 'dias');
    INSERT INTO tblFacturaAdicional (IdFactura, Nombre, Valor) SELECT vId, 'Correo', vCorreo FROM DUAL WHERE IFNULL(vCorreo, '') <> '';
    COMMIT;
    SELECT NULL AS NumeroError, NULL AS SeveridadError, NULL AS EstadoErrorNumero, NULL AS NombreProcedimientoError,
           NULL AS LineaError, NULL AS MensajeError;
  END IF;
END $$

-- <NC><CAB IdComprobante IdNotaCreditoCliente CodigoDocumento Establecimiento FechaEmision ContribuyenteEspecial
-- ObligadoContabilidad CodigoDocumentoModificado TotalSinImpuestos NumeroDocumentoModificado FechaEmisionDocSustento
-- ValorModificacion Moneda Motivo IdCompania RucCompania Activo/><DET><LINEA IdNotaCreditoDetalleCliente Cantidad
-- Descuento PrecioTotalSinImpuesto IdProducto Activo/>...</DET><ADC><ADCI Nombre Valor Activo/>...</ADC>
-- <IMP Codigo CodigoPorcentaje BaseImponible Valor Activo/></NC>
-- The buyer is the client IdNotaCreditoCliente; lines as in spFactura_Crear; IMP is the note's tax.
DROP PROCEDURE IF EXISTS spNotaCredito_Crear $$
CREATE PROCEDURE spNotaCredito_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vEstab VARCHAR(3) DEFAULT fnXmlValor(Datos, '/NC/CAB/@Establecimiento');
  DECLARE vFecha DATE DEFAULT LEFT(ExtractValue(Datos, '/NC/CAB/@FechaEmision'), 10);
  DECLARE vTotal DECIMAL(18,2) DEFAULT ExtractValue(Datos, '/NC/CAB/@ValorModificacion');
  DECLARE vTipoId, vCorreo, vIdent, vRazon VARCHAR(500);
  DECLARE vIdComprobante, vId BIGINT;
  DECLARE vDir VARCHAR(500);
  DECLARE vL VARCHAR(60);
  DECLARE i INT DEFAULT 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  SELECT td.Codigo, c.Documento, c.RazonSocial, c.Email INTO vTipoId, vIdent, vRazon, vCorreo
    FROM tblCliente c LEFT JOIN tblTipoDocumento td ON td.IdTipoDocumento = c.IdTipoDocumento
   WHERE c.IdCliente = ExtractValue(Datos, '/NC/CAB/@IdNotaCreditoCliente');
  START TRANSACTION;
  CALL spComprobante_Generar(2, fnXmlValor(Datos, '/NC/CAB/@CodigoDocumento'), ExtractValue(Datos, '/NC/CAB/@IdCompania'),
    vEstab, vFecha, vIdent, vRazon, vCorreo, vTotal, Usuario, vIdComprobante, vDir);
  IF vIdComprobante IS NULL THEN
    ROLLBACK;
    SELECT NULL AS IDNOTACREDITO, CONCAT('La compañía no tiene el establecimiento ', vEstab, ' con un punto de emisión activo') AS MENSAJE;
  ELSE
    INSERT INTO tblNotaCredito (IdComprobante, IdCompania, IdNotaCreditoCliente, CodigoDocumento, Establecimiento, FechaEmision,
      DireccionEstablecimiento, ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionComprador, IdentificacionComprador,
      RazonSocialComprador, CodigoDocumentoModificado, NumeroDocumentoModificado, FechaEmisionDocSustento, TotalSinImpuestos,
      ValorModificacion, Moneda, Motivo, UsuarioCreacion)
    VALUES (vIdComprobante, ExtractValue(Datos, '/NC/CAB/@IdCompania'), fnXmlValor(Datos, '/NC/CAB/@IdNotaCreditoCliente'),
      fnXmlValor(Datos, '/NC/CAB/@CodigoDocumento'), vEstab, vFecha, vDir, fnXmlValor(Datos, '/NC/CAB/@ContribuyenteEspecial'),
      fnXmlValor(Datos, '/NC/CAB/@ObligadoContabilidad'), vTipoId, vIdent, vRazon, fnXmlValor(Datos, '/NC/CAB/@CodigoDocumentoModificado'),
      fnXmlValor(Datos, '/NC/CAB/@NumeroDocumentoModificado'), LEFT(ExtractValue(Datos, '/NC/CAB/@FechaEmisionDocSustento'), 10),
      ExtractValue(Datos, '/NC/CAB/@TotalSinImpuestos'), vTotal, fnXmlValor(Datos, '/NC/CAB/@Moneda'),
      fnXmlValor(Datos, '/NC/CAB/@Motivo'), Usuario);
    SET vId = LAST_INSERT_ID();
    WHILE i <= ExtractValue(Datos, 'count(/NC/DET/LINEA)') DO
      SET vL = CONCAT('/NC/DET/LINEA[', i, ']/@');
      INSERT INTO tblNotaCreditoDetalle (IdNotaCredito, IdProducto, CodigoInterno, CodigoAdicional, Descripcion, Cantidad,
        PrecioUnitario, Descuento, PrecioTotalSinImpuesto, UsuarioCreacion)
      SELECT vId, x.IdProducto, p.CodigoProducto, p.CodigoAuxiliar, p.Descripcion, x.Cantidad,
             (x.Total + x.Descuento) / x.Cantidad, x.Descuento, x.Total, Usuario
        FROM (SELECT CAST(ExtractValue(Datos, CONCAT(vL, 'IdProducto')) AS SIGNED) AS IdProducto,
                     CAST(ExtractValue(Datos, CONCAT(vL, 'Cantidad')) AS DECIMAL(18,6)) AS Cantidad,
                     CAST(ExtractValue(Datos, CONCAT(vL, 'Descuento')) AS DECIMAL(18,2)) AS Descuento,
                     CAST(ExtractValue(Datos, CONCAT(vL, 'PrecioTotalSinImpuesto')) AS DECIMAL(18,2)) AS Total) x
        LEFT JOIN tblProducto p ON p.IdProducto = x.IdProducto;
      SET i = i + 1;
    END WHILE;
    INSERT INTO tblNotaCreditoDetalleImpuesto (IdNotaCreditoDetalle, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
    SELECT d.IdNotaCreditoDetalle, 2, iv.CodigoPorcentaje, CAST(iv.Iva AS DECIMAL(6,2)), d.PrecioTotalSinImpuesto,
           ROUND(d.PrecioTotalSinImpuesto * CAST(iv.Iva AS DECIMAL(6,2)) / 100, 2)
      FROM tblNotaCreditoDetalle d JOIN tblProducto p ON p.IdProducto = d.IdProducto JOIN tblIva iv ON iv.IdIva = p.IdIva
     WHERE d.IdNotaCredito = vId;
    INSERT INTO tblNotaCreditoImpuesto (IdNotaCredito, Codigo, CodigoPorcentaje, BaseImponible, Valor)
    VALUES (vId, ExtractValue(Datos, '/NC/IMP/@Codigo'), ExtractValue(Datos, '/NC/IMP/@CodigoPorcentaje'),
            ExtractValue(Datos, '/NC/IMP/@BaseImponible'), ExtractValue(Datos, '/NC/IMP/@Valor'));
    SET i = 1;
    WHILE i <= ExtractValue(Datos, 'count(/NC/ADC/ADCI)') DO
      INSERT INTO tblNotaCreditoAdicional (IdNotaCredito, Nombre, Valor)
      VALUES (vId, fnXmlValor(Datos, CONCAT('/NC/ADC/ADCI[', i, ']/@Nombre')), fnXmlValor(Datos, CONCAT('/NC/ADC/ADCI[', i, ']/@Valor')));
      SET i = i + 1;
    END WHILE;
    COMMIT;
    SELECT vId AS IDNOTACREDITO, 'Nota de crédito registrada' AS MENSAJE;
  END IF;
END $$

-- <ND><CAB IdComprobante IdNotaDebitoCliente CodigoDocumento Establecimiento FechaEmision ContribuyenteEspecial
-- ObligadoContabilidad CodigoDocumentoModificado TotalSinImpuestos NumeroDocumentoModificado FechaEmisionDocSustento
-- ValorTotal IdCompania RucCompania Activo/><DET><LINEA Razon Valor Activo/>...</DET><ADC><ADCI Nombre Valor Activo/>...
-- </ADC><IMP Codigo CodigoPorcentaje Tarifa BaseImponible Valor Activo/></ND>
-- The buyer is the client IdNotaDebitoCliente; the payment is one of code 01 for the total.
DROP PROCEDURE IF EXISTS spNotaDebito_Crear $$
CREATE PROCEDURE spNotaDebito_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vEstab VARCHAR(3) DEFAULT fnXmlValor(Datos, '/ND/CAB/@Establecimiento');
  DECLARE vFecha DATE DEFAULT LEFT(ExtractValue(Datos, '/ND/CAB/@FechaEmision'), 10);
  DECLARE vTotal DECIMAL(18,2) DEFAULT ExtractValue(Datos, '/ND/CAB/@ValorTotal');
  DECLARE vTipoId, vCorreo, vIdent, vRazon VARCHAR(500);
  DECLARE vIdComprobante, vId BIGINT;
  DECLARE vDir VARCHAR(500);
  DECLARE i INT DEFAULT 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  SELECT td.Codigo, c.Documento, c.RazonSocial, c.Email INTO vTipoId, vIdent, vRazon, vCorreo
    FROM tblCliente c LEFT JOIN tblTipoDocumento td ON td.IdTipoDocumento = c.IdTipoDocumento
   WHERE c.IdCliente = ExtractValue(Datos, '/ND/CAB/@IdNotaDebitoCliente');
  START TRANSACTION;
  CALL spComprobante_Generar(3, fnXmlValor(Datos, '/ND/CAB/@CodigoDocumento'), ExtractValue(Datos, '/ND/CAB/@IdCompania'),
    vEstab, vFecha, vIdent, vRazon, vCorreo, vTotal, Usuario, vIdComprobante, vDir);
  IF vIdComprobante IS NULL THEN
    ROLLBACK;
    SELECT NULL AS IDNOTADEBITO, CONCAT('La compañía no tiene el establecimiento ', vEstab, ' con un punto de emisión activo') AS MENSAJE;
  ELSE
    INSERT INTO tblNotaDebito (IdComprobante, IdCompania, IdNotaDebitoCliente, CodigoDocumento, Establecimiento, FechaEmision,
      DireccionEstablecimiento, ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionComprador, IdentificacionComprador,
      RazonSocialComprador, CodigoDocumentoModificado, NumeroDocumentoModificado, FechaEmisionDocumentoSustento, TotalSinImpuestos,
      ValorTotal, UsuarioCreacion)
    VALUES (vIdComprobante, ExtractValue(Datos, '/ND/CAB/@IdCompania'), fnXmlValor(Datos, '/ND/CAB/@IdNotaDebitoCliente'),
      fnXmlValor(Datos, '/ND/CAB/@CodigoDocumento'), vEstab, vFecha, vDir, fnXmlValor(Datos, '/ND/CAB/@ContribuyenteEspecial'),
      fnXmlValor(Datos, '/ND/CAB/@ObligadoContabilidad'), vTipoId, vIdent, vRazon, fnXmlValor(Datos, '/ND/CAB/@CodigoDocumentoModificado'),
      fnXmlValor(Datos, '/ND/CAB/@NumeroDocumentoModificado'), LEFT(ExtractValue(Datos, '/ND/CAB/@FechaEmisionDocSustento'), 10),
      ExtractValue(Datos, '/ND/CAB/@TotalSinImpuestos'), vTotal, Usuario);
    SET vId = LAST_INSERT_ID();
    WHILE i <= ExtractValue(Datos, 'count(/ND/DET/LINEA)') DO
      INSERT INTO tblNotaDebitoMotivo (IdNotaDebito, Razon, Valor)
      VALUES (vId, fnXmlValor(Datos, CONCAT('/ND/DET/LINEA[', i, ']/@Razon')), ExtractValue(Datos, CONCAT('/ND/DET/LINEA[', i, ']/@Valor')));
      SET i = i + 1;
    END WHILE;
    INSERT INTO tblNotaDebitoImpuesto (IdNotaDebito, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
    VALUES (vId, ExtractValue(Datos, '/ND/IMP/@Codigo'), ExtractValue(Datos, '/ND/IMP/@CodigoPorcentaje'), ExtractValue(Datos, '/ND/IMP/@Tarifa'),
            ExtractValue(Datos, '/ND/IMP/@BaseImponible'), ExtractValue(Datos, '/ND/IMP/@Valor'));
    INSERT INTO tblNotaDebitoPago (IdNotaDebito, FormaPago, Total, Plazo, UnidadTiempo) VALUES (vId, '01', vTotal, 0, 'dias');
    SET i = 1;
    WHILE i <= ExtractValue(Datos, 'count(/ND/ADC/ADCI)') DO
      INSERT INTO tblNotaDebitoAdicional (IdNotaDebito, Nombre, Valor)
      VALUES (vId, fnXmlValor(Datos, CONCAT('/ND/ADC/ADCI[', i, ']/@Nombre')), fnXmlValor(Datos, CONCAT('/ND/ADC/ADCI[', i, ']/@Valor')));
      SET i = i + 1;
    END WHILE;
    COMMIT;
    SELECT vId AS IDNOTADEBITO, 'Nota de débito registrada' AS MENSAJE;
  END IF;
END $$

-- <RET><CAB IdComprobante IdRetencionCliente CodigoDocumento Establecimiento FechaEmision ContribuyenteEspecial
-- ObligadoContabilidad PeriodoFiscal IdCompania RucCompania Activo/><DET><LINEA Codigo CodigoDocumentoSustento BaseImponible
-- PorcentajeRetener ValorRetenido NumeroDocumentoSustento FechaEmisionDocumentoSustento Activo/>...</DET>
-- <ADC><ADCI Nombre Valor Activo/>...</ADC></RET>
-- The withheld party is the client IdRetencionCliente; the voucher's total is the sum withheld. Each
-- line's SRI codigoRetencion is the one of its tax and percentage in tblCodigoRetencion.
DROP PROCEDURE IF EXISTS spRetencion_Crear $$
CREATE PROCEDURE spRetencion_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vEstab VARCHAR(3) DEFAULT fnXmlValor(Datos, '/RET/CAB/@Establecimiento');
  DECLARE vFecha DATE DEFAULT LEFT(ExtractValue(Datos, '/RET/CAB/@FechaEmision'), 10);
  DECLARE vTotal DECIMAL(18,2) DEFAULT ExtractValue(Datos, 'sum(/RET/DET/LINEA/@ValorRetenido)');
  DECLARE vTipoId, vCorreo, vIdent, vRazon VARCHAR(500);
  DECLARE vIdComprobante, vId BIGINT;
  DECLARE vDir VARCHAR(500);
  DECLARE vL VARCHAR(60);
  DECLARE i INT DEFAULT 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  SELECT td.Codigo, c.Documento, c.RazonSocial, c.Email INTO vTipoId, vIdent, vRazon, vCorreo
    FROM tblCliente c LEFT JOIN tblTipoDocumento td ON td.IdTipoDocumento = c.IdTipoDocumento
   WHERE c.IdCliente = ExtractValue(Datos, '/RET/CAB/@IdRetencionCliente');
  START TRANSACTION;
  CALL spComprobante_Generar(5, fnXmlValor(Datos, '/RET/CAB/@CodigoDocumento'), ExtractValue(Datos, '/RET/CAB/@IdCompania'),
    vEstab, vFecha, vIdent, vRazon, vCorreo, vTotal, Usuario, vIdComprobante, vDir);
  IF vIdComprobante IS NULL THEN
    ROLLBACK;
    SELECT NULL AS IDRETENCION, CONCAT('La compañía no tiene el establecimiento ', vEstab, ' con un punto de emisión activo') AS MENSAJE;
  ELSE
    INSERT INTO tblRetencion (IdComprobante, IdCompania, IdRetencionCliente, CodigoDocumento, Establecimiento, FechaEmision,
      DireccionEstablecimiento, ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionSujetoRetenido,
      IdentificacionSujetoRetenido, RazonSocialSujetoRetenido, PeriodoFiscal, UsuarioCreacion)
    VALUES (vIdComprobante, ExtractValue(Datos, '/RET/CAB/@IdCompania'), fnXmlValor(Datos, '/RET/CAB/@IdRetencionCliente'),
      fnXmlValor(Datos, '/RET/CAB/@CodigoDocumento'), vEstab, vFecha, vDir, fnXmlValor(Datos, '/RET/CAB/@ContribuyenteEspecial'),
      fnXmlValor(Datos, '/RET/CAB/@ObligadoContabilidad'), vTipoId, vIdent, vRazon, fnXmlValor(Datos, '/RET/CAB/@PeriodoFiscal'), Usuario);
    SET vId = LAST_INSERT_ID();
    WHILE i <= ExtractValue(Datos, 'count(/RET/DET/LINEA)') DO
      SET vL = CONCAT('/RET/DET/LINEA[', i, ']/@');
      INSERT INTO tblRetencionImpuesto (IdRetencion, Codigo, CodigoRetencion, BaseImponible, PorcentajeRetener, ValorRetenido,
        CodigoDocumentoSustento, NumeroDocumentoSustento, FechaEmisionDocumentoSustento)
      SELECT vId, x.Codigo, cr.CodigoRetencion, ExtractValue(Datos, CONCAT(vL, 'BaseImponible')), x.Porcentaje,
             ExtractValue(Datos, CONCAT(vL, 'ValorRetenido')), fnXmlValor(Datos, CONCAT(vL, 'CodigoDocumentoSustento')),
             fnXmlValor(Datos, CONCAT(vL, 'NumeroDocumentoSustento')), LEFT(ExtractValue(Datos, CONCAT(vL, 'FechaEmisionDocumentoSustento')), 10)
        FROM (SELECT CAST(ExtractValue(Datos, CONCAT(vL, 'Codigo')) AS SIGNED) AS Codigo,
                     CAST(ExtractValue(Datos, CONCAT(vL, 'PorcentajeRetener')) AS DECIMAL(6,2)) AS Porcentaje) x
        LEFT JOIN tblCodigoRetencion cr ON cr.Codigo = x.Codigo AND cr.Porcentaje = x.Porcentaje AND cr.Activo = 1;
      SET i = i + 1;
    END WHILE;
    SET i = 1;
    WHILE i <= ExtractValue(Datos, 'count(/RET/ADC/ADCI)') DO
      INSERT INTO tblRetencionAdicional (IdRetencion, Nombre, Valor)
      VALUES (vId, fnXmlValor(Datos, CONCAT('/RET/ADC/ADCI[', i, ']/@Nombre')), fnXmlValor(Datos, CONCAT('/RET/ADC/ADCI[', i, ']/@Valor')));
      SET i = i + 1;
    END WHILE;
    COMMIT;
    SELECT vId AS IDRETENCION, 'Retención registrada' AS MENSAJE;
  END IF;
END $$

-- <GDR><CAB IdGuiaRemisionCliente CodigoDocumento Establecimiento FechaInicioTransporte FechaFinTransporte
-- ContribuyenteEspecial ObligadoContabilidad Placa RazonSocialTransportista DireccionPartida RucTransportista IdCompania
-- RucCompania Activo/><DEST><ORDEN IdGuiaRemisionDestinatarioCliente IdGuiaRemisionDestinatario RazonSocialDestinatario
-- MotivoTraslado DireccionDestinatario Ruta DocumentoAduaneroUnico CodigoEstablecimientoDestino
-- NumeroAutorizacionDocumentoSustento NumeroDocumentoSustento IdentificacionDestinatario CodigoDocumentoSustento
-- FechaEmisionDocumentoSustento Activo/>...</DEST><ADC><ADCI Nombre Valor Activo/>...</ADC><DADC><ADET Nombre Valor
-- Activo/>...</DADC><DET><LINEA IdGuiaRemisionDetalleCliente Cantidad IdProducto CodigoInterno Descripcion CodigoAdicional
-- IdProductoCliente Activo/>...</DET></GDR>
-- The guide is issued today, to its first recipient (tblComprobante's buyer, total 0). The XML links no
-- line to a recipient nor a line extra to a line, so the lines go under the first recipient and the line
-- extras under the first line. An unset support-document date (before 1900) is stored as NULL; the
-- carrier's identification type follows from its length (13 RUC, 10 cédula, else passport).
DROP PROCEDURE IF EXISTS spGuiaRemision_Crear $$
CREATE PROCEDURE spGuiaRemision_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vEstab VARCHAR(3) DEFAULT fnXmlValor(Datos, '/GDR/CAB/@Establecimiento');
  DECLARE vIdCompania INT DEFAULT ExtractValue(Datos, '/GDR/CAB/@IdCompania');
  DECLARE vRucTrans VARCHAR(20) DEFAULT fnXmlValor(Datos, '/GDR/CAB/@RucTransportista');
  DECLARE vIdent VARCHAR(20) DEFAULT fnXmlValor(Datos, '/GDR/DEST/ORDEN[1]/@IdentificacionDestinatario');
  DECLARE vIdComprobante, vId, vIdDest, vIdDet BIGINT;
  DECLARE vDir VARCHAR(500);
  DECLARE vL VARCHAR(60);
  DECLARE i INT DEFAULT 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  START TRANSACTION;
  CALL spComprobante_Generar(4, fnXmlValor(Datos, '/GDR/CAB/@CodigoDocumento'), vIdCompania, vEstab, CURDATE(), vIdent,
    fnXmlValor(Datos, '/GDR/DEST/ORDEN[1]/@RazonSocialDestinatario'),
    (SELECT c.Email FROM tblCliente c WHERE c.IdCompania = vIdCompania AND c.Documento = vIdent LIMIT 1),
    0, Usuario, vIdComprobante, vDir);
  IF vIdComprobante IS NULL THEN
    ROLLBACK;
    SELECT NULL AS IDGUIAREMISION, CONCAT('La compañía no tiene el establecimiento ', vEstab, ' con un punto de emisión activo') AS MENSAJE;
  ELSE
    INSERT INTO tblGuiaRemision (IdComprobante, IdCompania, IdGuiaRemisionCliente, CodigoDocumento, Establecimiento, FechaEmision,
      DireccionEstablecimiento, DireccionPartida, RazonSocialTransportista, TipoIdentificacionTransportista, RucTransportista,
      ObligadoContabilidad, ContribuyenteEspecial, FechaInicioTransporte, FechaFinTransporte, Placa, UsuarioCreacion)
    VALUES (vIdComprobante, vIdCompania, fnXmlValor(Datos, '/GDR/CAB/@IdGuiaRemisionCliente'), fnXmlValor(Datos, '/GDR/CAB/@CodigoDocumento'),
      vEstab, CURDATE(), vDir, fnXmlValor(Datos, '/GDR/CAB/@DireccionPartida'), fnXmlValor(Datos, '/GDR/CAB/@RazonSocialTransportista'),
      CASE CHAR_LENGTH(vRucTrans) WHEN 13 THEN '04' WHEN 10 THEN '05' ELSE '06' END, vRucTrans,
      fnXmlValor(Datos, '/GDR/CAB/@ObligadoContabilidad'), fnXmlValor(Datos, '/GDR/CAB/@ContribuyenteEspecial'),
      LEFT(ExtractValue(Datos, '/GDR/CAB/@FechaInicioTransporte'), 10), LEFT(ExtractValue(Datos, '/GDR/CAB/@FechaFinTransporte'), 10),
      fnXmlValor(Datos, '/GDR/CAB/@Placa'), Usuario);
    SET vId = LAST_INSERT_ID();
    WHILE i <= ExtractValue(Datos, 'count(/GDR/DEST/ORDEN)') DO
      SET vL = CONCAT('/GDR/DEST/ORDEN[', i, ']/@');
      INSERT INTO tblGuiaRemisionDestinatario (IdGuiaRemision, IdGuiaRemisionDestinatarioCliente, IdentificacionDestinatario,
        RazonSocialDestinatario, DireccionDestinatario, MotivoTraslado, DocumentoAduaneroUnico, CodigoEstablecimientoDestino, Ruta,
        CodigoDocumentoSustento, NumeroDocumentoSustento, NumeroAutorizacionDocumentoSustento, FechaEmisionDocumentoSustento,
        UsuarioCreacion)
      VALUES (vId, fnXmlValor(Datos, CONCAT(vL, 'IdGuiaRemisionDestinatarioCliente')), fnXmlValor(Datos, CONCAT(vL, 'IdentificacionDestinatario')),
        fnXmlValor(Datos, CONCAT(vL, 'RazonSocialDestinatario')), fnXmlValor(Datos, CONCAT(vL, 'DireccionDestinatario')),
        fnXmlValor(Datos, CONCAT(vL, 'MotivoTraslado')), fnXmlValor(Datos, CONCAT(vL, 'DocumentoAduaneroUnico')),
        fnXmlValor(Datos, CONCAT(vL, 'CodigoEstablecimientoDestino')), fnXmlValor(Datos, CONCAT(vL, 'Ruta')),
        fnXmlValor(Datos, CONCAT(vL, 'CodigoDocumentoSustento')), fnXmlValor(Datos, CONCAT(vL, 'NumeroDocumentoSustento')),
        fnXmlValor(Datos, CONCAT(vL, 'NumeroAutorizacionDocumentoSustento')),
        NULLIF(GREATEST(LEFT(ExtractValue(Datos, CONCAT(vL, 'FechaEmisionDocumentoSustento')), 10), '1900-01-01'), '1900-01-01'), Usuario);
      IF i = 1 THEN SET vIdDest = LAST_INSERT_ID(); END IF;
      SET i = i + 1;
    END WHILE;
    SET i = 1;
    WHILE i <= ExtractValue(Datos, 'count(/GDR/DET/LINEA)') DO
      SET vL = CONCAT('/GDR/DET/LINEA[', i, ']/@');
      INSERT INTO tblGuiaRemisionDetalle (IdGuiaRemision, IdGuiaRemisionDestinatario, IdGuiaRemisionDetalleCliente, IdProducto,
        IdProductoCliente, CodigoInterno, CodigoAdicional, Descripcion, Cantidad, UsuarioCreacion)
      VALUES (vId, vIdDest, fnXmlValor(Datos, CONCAT(vL, 'IdGuiaRemisionDetalleCliente')), ExtractValue(Datos, CONCAT(vL, 'IdProducto')),
        fnXmlValor(Datos, CONCAT(vL, 'IdProductoCliente')), fnXmlValor(Datos, CONCAT(vL, 'CodigoInterno')),
        fnXmlValor(Datos, CONCAT(vL, 'CodigoAdicional')), fnXmlValor(Datos, CONCAT(vL, 'Descripcion')),
        ExtractValue(Datos, CONCAT(vL, 'Cantidad')), Usuario);
      IF i = 1 THEN SET vIdDet = LAST_INSERT_ID(); END IF;
      SET i = i + 1;
    END WHILE;
    SET i = 1;
    WHILE i <= ExtractValue(Datos, 'count(/GDR/DADC/ADET)') DO
      INSERT INTO tblGuiaRemisionDetalleAdicional (IdGuiaRemisionDetalle, Nombre, Valor)
      VALUES (vIdDet, fnXmlValor(Datos, CONCAT('/GDR/DADC/ADET[', i, ']/@Nombre')), fnXmlValor(Datos, CONCAT('/GDR/DADC/ADET[', i, ']/@Valor')));
      SET i = i + 1;
    END WHILE;
    SET i = 1;
    WHILE i <= ExtractValue(Datos, 'count(/GDR/ADC/ADCI)') DO
      INSERT INTO tblGuiaRemisionAdicional (IdGuiaRemision, Nombre, Valor)
      VALUES (vId, fnXmlValor(Datos, CONCAT('/GDR/ADC/ADCI[', i, ']/@Nombre')), fnXmlValor(Datos, CONCAT('/GDR/ADC/ADCI[', i, ']/@Valor')));
      SET i = i + 1;
    END WHILE;
    COMMIT;
    SELECT vId AS IDGUIAREMISION, 'Guía de remisión registrada' AS MENSAJE;
  END IF;
END $$

-- <LC><CAB IdComprobante IdLiquidacionComprasCliente CodigoDocumento Establecimiento FechaEmision ContribuyenteEspecial
-- ObligadoContabilidad TotalImpuestoReembolso TotalSinImpuestos TotalBaseImponibleReembolso TotalDescuento ImporteTotal
-- Moneda IdCompania RucCompania Activo/><DET><LINEA Cantidad Descuento PrecioTotalSinImpuesto CodigoPrincipal CodigoAuxiliar
-- PrecioUnitario Descripcion Activo/>...</DET><ADC><ADCI Nombre Valor Activo/>...</ADC></LC>
-- The supplier is the client IdLiquidacionComprasCliente. The XML carries no tax: the VAT is ImporteTotal -
-- TotalSinImpuestos, at the rate of tblIva nearest to it, which every line takes. The payment is one of
-- code 01 for the total.
DROP PROCEDURE IF EXISTS spLiquidacionCompras_Crear $$
CREATE PROCEDURE spLiquidacionCompras_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vEstab VARCHAR(3) DEFAULT fnXmlValor(Datos, '/LC/CAB/@Establecimiento');
  DECLARE vFecha DATE DEFAULT LEFT(ExtractValue(Datos, '/LC/CAB/@FechaEmision'), 10);
  DECLARE vTotal DECIMAL(18,2) DEFAULT ExtractValue(Datos, '/LC/CAB/@ImporteTotal');
  DECLARE vBase DECIMAL(18,2) DEFAULT ExtractValue(Datos, '/LC/CAB/@TotalSinImpuestos');
  DECLARE vIdIva INT;
  DECLARE vTipoId, vCorreo, vIdent, vRazon, vDirCli VARCHAR(500);
  DECLARE vIdComprobante, vId BIGINT;
  DECLARE vDir VARCHAR(500);
  DECLARE vL VARCHAR(60);
  DECLARE i INT DEFAULT 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  SELECT td.Codigo, c.Documento, c.RazonSocial, c.Direccion, c.Email INTO vTipoId, vIdent, vRazon, vDirCli, vCorreo
    FROM tblCliente c LEFT JOIN tblTipoDocumento td ON td.IdTipoDocumento = c.IdTipoDocumento
   WHERE c.IdCliente = ExtractValue(Datos, '/LC/CAB/@IdLiquidacionComprasCliente');
  SELECT iv.IdIva INTO vIdIva FROM tblIva iv WHERE iv.Activo = 1
   ORDER BY ABS(CAST(iv.Iva AS DECIMAL(6,2)) - IF(vBase = 0, 0, (vTotal - vBase) * 100 / vBase)), iv.CodigoPorcentaje LIMIT 1;
  START TRANSACTION;
  CALL spComprobante_Generar(6, fnXmlValor(Datos, '/LC/CAB/@CodigoDocumento'), ExtractValue(Datos, '/LC/CAB/@IdCompania'),
    vEstab, vFecha, vIdent, vRazon, vCorreo, vTotal, Usuario, vIdComprobante, vDir);
  IF vIdComprobante IS NULL THEN
    ROLLBACK;
    SELECT NULL AS IDLIQUIDACIONCOMPRAS, CONCAT('La compañía no tiene el establecimiento ', vEstab, ' con un punto de emisión activo') AS MENSAJE;
  ELSE
    INSERT INTO tblLiquidacionCompras (IdComprobante, IdCompania, IdLiquidacionComprasCliente, CodigoDocumento, Establecimiento,
      FechaEmision, DireccionEstablecimiento, ContribuyenteEspecial, ObligadoContabilidad, TipoIdentificacionProveedor,
      IdentificacionProveedor, RazonSocialProveedor, DireccionProveedor, TotalSinImpuestos, TotalDescuento, TotalImpuestoReembolso,
      TotalBaseImponibleReembolso, ImporteTotal, Moneda, UsuarioCreacion)
    VALUES (vIdComprobante, ExtractValue(Datos, '/LC/CAB/@IdCompania'), fnXmlValor(Datos, '/LC/CAB/@IdLiquidacionComprasCliente'),
      fnXmlValor(Datos, '/LC/CAB/@CodigoDocumento'), vEstab, vFecha, vDir, fnXmlValor(Datos, '/LC/CAB/@ContribuyenteEspecial'),
      fnXmlValor(Datos, '/LC/CAB/@ObligadoContabilidad'), vTipoId, vIdent, vRazon, vDirCli, vBase,
      ExtractValue(Datos, '/LC/CAB/@TotalDescuento'), ExtractValue(Datos, '/LC/CAB/@TotalImpuestoReembolso'),
      ExtractValue(Datos, '/LC/CAB/@TotalBaseImponibleReembolso'), vTotal, fnXmlValor(Datos, '/LC/CAB/@Moneda'), Usuario);
    SET vId = LAST_INSERT_ID();
    WHILE i <= ExtractValue(Datos, 'count(/LC/DET/LINEA)') DO
      SET vL = CONCAT('/LC/DET/LINEA[', i, ']/@');
      INSERT INTO tblLiquidacionComprasDetalle (IdLiquidacionCompras, CodigoPrincipal, CodigoAuxiliar, Descripcion, Cantidad,
        PrecioUnitario, Descuento, PrecioTotalSinImpuesto)
      VALUES (vId, fnXmlValor(Datos, CONCAT(vL, 'CodigoPrincipal')), fnXmlValor(Datos, CONCAT(vL, 'CodigoAuxiliar')),
        fnXmlValor(Datos, CONCAT(vL, 'Descripcion')), ExtractValue(Datos, CONCAT(vL, 'Cantidad')),
        ExtractValue(Datos, CONCAT(vL, 'PrecioUnitario')), ExtractValue(Datos, CONCAT(vL, 'Descuento')),
        ExtractValue(Datos, CONCAT(vL, 'PrecioTotalSinImpuesto')));
      SET i = i + 1;
    END WHILE;
    INSERT INTO tblLiquidacionComprasDetalleImpuesto (IdLiquidacionComprasDetalle, Codigo, CodigoPorcentaje, Tarifa, BaseImponible, Valor)
    SELECT d.IdLiquidacionComprasDetalle, 2, iv.CodigoPorcentaje, CAST(iv.Iva AS DECIMAL(6,2)), d.PrecioTotalSinImpuesto,
           ROUND(d.PrecioTotalSinImpuesto * CAST(iv.Iva AS DECIMAL(6,2)) / 100, 2)
      FROM tblLiquidacionComprasDetalle d JOIN tblIva iv ON iv.IdIva = vIdIva
     WHERE d.IdLiquidacionCompras = vId;
    INSERT INTO tblLiquidacionComprasImpuesto (IdLiquidacionCompras, Codigo, CodigoPorcentaje, BaseImponible, Valor)
    SELECT vId, 2, iv.CodigoPorcentaje, vBase, vTotal - vBase FROM tblIva iv WHERE iv.IdIva = vIdIva;
    INSERT INTO tblLiquidacionComprasPago (IdLiquidacionCompras, FormaPago, Total, Plazo, UnidadTiempo) VALUES (vId, '01', vTotal, 0, 'dias');
    SET i = 1;
    WHILE i <= ExtractValue(Datos, 'count(/LC/ADC/ADCI)') DO
      INSERT INTO tblLiquidacionComprasAdicional (IdLiquidacionCompras, Nombre, Valor)
      VALUES (vId, fnXmlValor(Datos, CONCAT('/LC/ADC/ADCI[', i, ']/@Nombre')), fnXmlValor(Datos, CONCAT('/LC/ADC/ADCI[', i, ']/@Valor')));
      SET i = i + 1;
    END WHILE;
    COMMIT;
    SELECT vId AS IDLIQUIDACIONCOMPRAS, 'Liquidación de compras registrada' AS MENSAJE;
  END IF;
END $$

DELIMITER ;
