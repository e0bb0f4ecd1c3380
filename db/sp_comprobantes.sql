-- Voucher registration and voucher reads.
DELIMITER $$

-- Registers a voucher sent as XML parts. Values left empty (establishment, emission point,
-- sequential, buyer, total) are read from the XML: <infoTributaria> in XmlDatosGenerales and the
-- voucher's info element (<infoFactura>, ...) in XmlCabecera.
DROP PROCEDURE IF EXISTS spComprobantes_Registrar $$
CREATE PROCEDURE spComprobantes_Registrar(IN Token VARCHAR(100), IN Fecha VARCHAR(30), IN RucCompania VARCHAR(13),
  IN Formato INT, IN Version INT, IN IdTipoComprobante INT, IN Establecimiento VARCHAR(3), IN PuntoEmision VARCHAR(3),
  IN Secuencial VARCHAR(9), IN IdentificacionComprador VARCHAR(20), IN RazonSocialComprador VARCHAR(300),
  IN CorreoComprador VARCHAR(500), IN ValorTotal DECIMAL(18,2), IN XmlDatosGenerales LONGTEXT, IN XmlCabecera LONGTEXT,
  IN XmlCabeceraImpuestos LONGTEXT, IN XmlCabeceraAdicionales LONGTEXT, IN XmlDetalle LONGTEXT,
  IN XmlDetalleImpuestos LONGTEXT, IN XmlDetalleAdicionales LONGTEXT, IN XmlPagos LONGTEXT)
BEGIN
  DECLARE vRuc VARCHAR(13) DEFAULT IF(IFNULL(RucCompania, '') = '', ExtractValue(XmlDatosGenerales, '//ruc'), RucCompania);
  DECLARE vIdCompania INT DEFAULT NULL;
  DECLARE vEstab VARCHAR(3) DEFAULT IF(IFNULL(Establecimiento, '') = '', ExtractValue(XmlDatosGenerales, '//estab'), Establecimiento);
  DECLARE vPto VARCHAR(3) DEFAULT IF(IFNULL(PuntoEmision, '') = '', ExtractValue(XmlDatosGenerales, '//ptoEmi'), PuntoEmision);
  DECLARE vSec VARCHAR(9) DEFAULT IF(IFNULL(Secuencial, '') = '', ExtractValue(XmlDatosGenerales, '//secuencial'), Secuencial);
  DECLARE vFecha DATETIME;
  -- A note's total is its own element: <valorModificacion> (credit note), <valorTotal> (debit note).
  DECLARE vTotal VARCHAR(30) DEFAULT IF(IFNULL(ValorTotal, 0) = 0, COALESCE(NULLIF(ExtractValue(XmlCabecera, '//importeTotal'), ''),
    NULLIF(ExtractValue(XmlCabecera, '//valorModificacion'), ''), ExtractValue(XmlCabecera, '//valorTotal')), ValorTotal);
  -- The format goes by the string's shape (yyyy-mm-dd [hh:mm:ss] or SRI's dd/mm/yyyy): a format that does not
  -- match is an error in strict mode. An empty Fecha falls through to <fechaEmision>, then NOW().
  SET vFecha = COALESCE(CASE WHEN Fecha REGEXP '^[0-9]{4}-' THEN STR_TO_DATE(Fecha, '%Y-%m-%d %H:%i:%s')
                             WHEN Fecha REGEXP '^[0-9]{1,2}/' THEN STR_TO_DATE(Fecha, '%d/%m/%Y') END,
                        STR_TO_DATE(NULLIF(ExtractValue(XmlCabecera, '//fechaEmision'), ''), '%d/%m/%Y'), NOW());
  SELECT c.IdCompania INTO vIdCompania FROM tblCompania c WHERE c.Ruc = vRuc AND c.Activo = 1 LIMIT 1;
  IF vIdCompania IS NULL THEN
    SELECT 1 AS Codigo, CONCAT('No existe una compañía activa con el RUC ', IFNULL(NULLIF(vRuc, ''), '(vacío)')) AS Mensaje, NULL AS IdComprobante;
  ELSEIF EXISTS (SELECT 1 FROM tblComprobante x WHERE x.IdCompania = vIdCompania AND x.IdTipoComprobante = IdTipoComprobante
                 AND x.Establecimiento = vEstab AND x.PuntoEmision = vPto AND x.Secuencial = vSec AND x.Activo = 1) THEN
    SELECT 2 AS Codigo, CONCAT('El comprobante ', vEstab, '-', vPto, '-', vSec, ' ya está registrado') AS Mensaje, NULL AS IdComprobante;
  ELSE
    INSERT INTO tblComprobante (IdTipoComprobante, Token, Fecha, RucCompania, Formato, Version, EstadoComprobante, Establecimiento,
      PuntoEmision, Secuencial, IdentificacionComprador, RazonSocialComprador, CorreoComprador, ValorTotal, IdCompania,
      XmlDatosGenerales, XmlCabecera, XmlCabeceraImpuestos, XmlCabeceraAdicionales, XmlDetalle, XmlDetalleImpuestos,
      XmlDetalleAdicionales, XmlPagos, ClaveAcceso, TokenComprobante, UsuarioCreacion)
    VALUES (IdTipoComprobante, Token, vFecha, vRuc, Formato, Version, 1, vEstab, vPto, vSec,
      IF(IFNULL(IdentificacionComprador, '') = '', ExtractValue(XmlCabecera, '//identificacionComprador'), IdentificacionComprador),
      IF(IFNULL(RazonSocialComprador, '') = '', ExtractValue(XmlCabecera, '//razonSocialComprador'), RazonSocialComprador),
      CorreoComprador, CAST(NULLIF(vTotal, '') AS DECIMAL(18,2)), vIdCompania, XmlDatosGenerales, XmlCabecera, XmlCabeceraImpuestos,
      XmlCabeceraAdicionales, XmlDetalle, XmlDetalleImpuestos, XmlDetalleAdicionales, XmlPagos,
      NULLIF(ExtractValue(XmlDatosGenerales, '//claveAcceso'), ''), UUID(), 'Recepcion');
    SELECT 0 AS Codigo, 'Comprobante registrado' AS Mensaje, CAST(LAST_INSERT_ID() AS SIGNED) AS IdComprobante;
  END IF;
END $$

DELIMITER ;
