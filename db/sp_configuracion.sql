-- Configuration procedures: password change, establishments and emission points, taxes, payment
-- forms, parameters, reception conditions, company credentials, signature and voucher types.
-- Columns are qualified with their table alias, since a parameter of the same name would otherwise
-- shadow the column. XML arguments are read with ExtractValue, text through fnXmlValor (sp_administracion.sql),
-- which decodes the entities XElement writes; booleans come as "true"/"false".
DELIMITER $$

DROP PROCEDURE IF EXISTS spUsuario_CambiarPassword $$
CREATE PROCEDURE spUsuario_CambiarPassword(IN IdCompania INT, IN IdUsuario INT, IN PasswordActual VARCHAR(200), IN PasswordNueva VARCHAR(200), IN Usuario VARCHAR(100))
BEGIN
  IF EXISTS (SELECT 1 FROM tblUsuario u WHERE u.IdUsuario = IdUsuario AND u.Clave = SHA2(PasswordActual, 256)) THEN
    UPDATE tblUsuario u SET u.Clave = SHA2(PasswordNueva, 256), u.ChkCambioPass = 0, u.FechaModificacion = NOW(),
           u.UsuarioModificacion = Usuario
     WHERE u.IdUsuario = IdUsuario;
    SELECT IdUsuario AS IDUSUARIO, 'La clave fue actualizada' AS MENSAJE;
  ELSE
    SELECT 0 AS IDUSUARIO, 'La clave actual no es correcta' AS MENSAJE;
  END IF;
END $$

-- Taxes: <IMP><R IdImpuesto Impuesto Descripcion Act/></IMP>
DROP PROCEDURE IF EXISTS spImpuesto_Consultar $$
CREATE PROCEDURE spImpuesto_Consultar(IN IdImpuesto INT)
BEGIN
  SELECT i.IdImpuesto, i.Impuesto, i.Descripcion, IF(i.Activo, 1, 2) AS IdEstado, i.Activo
    FROM tblImpuesto i
   WHERE IFNULL(IdImpuesto, 0) = 0 OR i.IdImpuesto = IdImpuesto
   ORDER BY i.IdImpuesto;
END $$

DROP PROCEDURE IF EXISTS spImpuesto_Crear $$
CREATE PROCEDURE spImpuesto_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  INSERT INTO tblImpuesto (Impuesto, Descripcion, Activo, UsuarioCreacion)
  VALUES (fnXmlValor(Datos, '/IMP/R/@Impuesto'), fnXmlValor(Datos, '/IMP/R/@Descripcion'),
          ExtractValue(Datos, '/IMP/R/@Act') = 'true', Usuario);
  SELECT LAST_INSERT_ID() AS IDIMPUESTO, 'Impuesto creado' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spImpuesto_Modificar $$
CREATE PROCEDURE spImpuesto_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/IMP/R/@IdImpuesto');
  UPDATE tblImpuesto i
     SET i.Impuesto = fnXmlValor(Datos, '/IMP/R/@Impuesto'), i.Descripcion = fnXmlValor(Datos, '/IMP/R/@Descripcion'),
         i.Activo = ExtractValue(Datos, '/IMP/R/@Act') = 'true', i.FechaModificacion = NOW(), i.UsuarioModificacion = Usuario
   WHERE i.IdImpuesto = vId;
  SELECT vId AS IDIMPUESTO, 'Impuesto modificado' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spImpuesto_ModificarEstado $$
CREATE PROCEDURE spImpuesto_ModificarEstado(IN IdImpuesto INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblImpuesto i SET i.Activo = NOT i.Activo, i.FechaModificacion = NOW(), i.UsuarioModificacion = Usuario
   WHERE i.IdImpuesto = IdImpuesto;
END $$

-- Payment forms: <FRMP><R Id Cod Desc Act/></FRMP>
DROP PROCEDURE IF EXISTS spFormaPago_Consultar $$
CREATE PROCEDURE spFormaPago_Consultar(IN IdFormaPago INT)
BEGIN
  SELECT f.IdFormaPago, f.Codigo, f.Descripcion, CONCAT(f.Codigo, ' - ', f.Descripcion) AS FormaPago, f.Activo,
         IF(f.Activo, 1, 2) AS IdEstado, f.FechaCreacion
    FROM tblFormaPago f
   WHERE IFNULL(IdFormaPago, 0) = 0 OR f.IdFormaPago = IdFormaPago
   ORDER BY f.IdFormaPago;
END $$

DROP PROCEDURE IF EXISTS spFormaPago_Crear $$
CREATE PROCEDURE spFormaPago_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  INSERT INTO tblFormaPago (Codigo, Descripcion, Activo, UsuarioCreacion)
  VALUES (fnXmlValor(Datos, '/FRMP/R/@Cod'), fnXmlValor(Datos, '/FRMP/R/@Desc'), ExtractValue(Datos, '/FRMP/R/@Act') = 'true', Usuario);
  SELECT LAST_INSERT_ID() AS IDFORMAPAGO, 'Forma de pago creada' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spFormaPago_Modificar $$
CREATE PROCEDURE spFormaPago_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/FRMP/R/@Id');
  UPDATE tblFormaPago f
     SET f.Codigo = fnXmlValor(Datos, '/FRMP/R/@Cod'), f.Descripcion = fnXmlValor(Datos, '/FRMP/R/@Desc'),
         f.Activo = ExtractValue(Datos, '/FRMP/R/@Act') = 'true', f.FechaModificacion = NOW(), f.UsuarioModificacion = Usuario
   WHERE f.IdFormaPago = vId;
  SELECT vId AS IDFORMAPAGO, 'Forma de pago modificada' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spFormaPago_ModificarEstado $$
CREATE PROCEDURE spFormaPago_ModificarEstado(IN IdFormaPago INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblFormaPago f SET f.Activo = NOT f.Activo, f.FechaModificacion = NOW(), f.UsuarioModificacion = Usuario
   WHERE f.IdFormaPago = IdFormaPago;
END $$

-- Parameters: <PRM><R Id Nom Desc IdTp Vl1 Vl2 Act/></PRM>
DROP PROCEDURE IF EXISTS spParametros_Crear $$
CREATE PROCEDURE spParametros_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  INSERT INTO tblParametro (IdTipoParametro, Nombre, Descripcion, Valor1, Valor2, Activo, UsuarioCreacion)
  VALUES (ExtractValue(Datos, '/PRM/R/@IdTp'), fnXmlValor(Datos, '/PRM/R/@Nom'), fnXmlValor(Datos, '/PRM/R/@Desc'),
          fnXmlValor(Datos, '/PRM/R/@Vl1'), fnXmlValor(Datos, '/PRM/R/@Vl2'), ExtractValue(Datos, '/PRM/R/@Act') = 'true', Usuario);
  SELECT CAST(LAST_INSERT_ID() AS DECIMAL(18, 0)) AS IdParametro;
END $$

DROP PROCEDURE IF EXISTS spParametros_Modificar $$
CREATE PROCEDURE spParametros_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblParametro p
     SET p.IdTipoParametro = ExtractValue(Datos, '/PRM/R/@IdTp'), p.Nombre = fnXmlValor(Datos, '/PRM/R/@Nom'),
         p.Descripcion = fnXmlValor(Datos, '/PRM/R/@Desc'), p.Valor1 = fnXmlValor(Datos, '/PRM/R/@Vl1'),
         p.Valor2 = fnXmlValor(Datos, '/PRM/R/@Vl2'), p.Activo = ExtractValue(Datos, '/PRM/R/@Act') = 'true',
         p.FechaModificacion = NOW(), p.UsuarioModificacion = Usuario
   WHERE p.IdParametro = ExtractValue(Datos, '/PRM/R/@Id');
END $$

DROP PROCEDURE IF EXISTS spTipoParametro_Consultar $$
CREATE PROCEDURE spTipoParametro_Consultar(IN IdTipoParametro INT)
BEGIN
  SELECT t.IdTipoParametro, t.Nombre FROM tblTipoParametro t
   WHERE t.Activo = 1 AND (IFNULL(IdTipoParametro, 0) = 0 OR t.IdTipoParametro = IdTipoParametro)
   ORDER BY t.IdTipoParametro;
END $$

-- Reception conditions of a voucher type: <CTC><R Id CndTpComp Desc Act/></CTC>
DROP PROCEDURE IF EXISTS spCondicionTipoComprobante_Consultar $$
CREATE PROCEDURE spCondicionTipoComprobante_Consultar(IN IdCondicionTipoComprobante INT)
BEGIN
  SELECT c.IdCondicionTipoComprobante, c.CondicionTipoComprobante, c.Descripcion, IF(c.Activo, 1, 2) AS IdEstado,
         c.Activo, c.FechaCreacion
    FROM tblCondicionTipoComprobante c
   WHERE IFNULL(IdCondicionTipoComprobante, 0) = 0 OR c.IdCondicionTipoComprobante = IdCondicionTipoComprobante
   ORDER BY c.IdCondicionTipoComprobante;
END $$

DROP PROCEDURE IF EXISTS spCondicionTipoComprobante_Crear $$
CREATE PROCEDURE spCondicionTipoComprobante_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  INSERT INTO tblCondicionTipoComprobante (CondicionTipoComprobante, Descripcion, Activo, UsuarioCreacion)
  VALUES (fnXmlValor(Datos, '/CTC/R/@CndTpComp'), fnXmlValor(Datos, '/CTC/R/@Desc'), ExtractValue(Datos, '/CTC/R/@Act') = 'true', Usuario);
  SELECT LAST_INSERT_ID() AS IDCONDICIONTIPOCOMPROBANTE, 'Condición creada' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spCondicionTipoComprobante_Modificar $$
CREATE PROCEDURE spCondicionTipoComprobante_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/CTC/R/@Id');
  UPDATE tblCondicionTipoComprobante c
     SET c.CondicionTipoComprobante = fnXmlValor(Datos, '/CTC/R/@CndTpComp'), c.Descripcion = fnXmlValor(Datos, '/CTC/R/@Desc'),
         c.Activo = ExtractValue(Datos, '/CTC/R/@Act') = 'true', c.FechaModificacion = NOW(), c.UsuarioModificacion = Usuario
   WHERE c.IdCondicionTipoComprobante = vId;
  SELECT vId AS IDCONDICIONTIPOCOMPROBANTE, 'Condición modificada' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spCondicionTipoComprobante_ModificarEstado $$
CREATE PROCEDURE spCondicionTipoComprobante_ModificarEstado(IN IdCondicionTipoComprobante INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblCondicionTipoComprobante c SET c.Activo = NOT c.Activo, c.FechaModificacion = NOW(), c.UsuarioModificacion = Usuario
   WHERE c.IdCondicionTipoComprobante = IdCondicionTipoComprobante;
END $$

-- Company credentials. A company without its row still gets one (id 0, empty), which the pages
-- read as "not configured yet"; the logo is the company's ImagenLogo.
DROP PROCEDURE IF EXISTS spCompaniasCredenciales_Consultar $$
CREATE PROCEDURE spCompaniasCredenciales_Consultar(IN IdCompaniaCredencial INT, IN IdCompania INT)
BEGIN
  SELECT IFNULL(cc.IdCompaniaCredencial, 0) AS IdCompaniaCredencial, c.IdCompania, c.ImagenLogo, cc.FirmaElectronica,
         cc.Ruc, cc.RucPdf, cc.CedulaPdf, cc.CedulaAdicional, cc.Contrasena, cc.ClaveFirmaElectronica,
         IFNULL(cc.Activo, 0) = 1 AS Activo, cc.FechaInicioFirma, cc.FechaCaducidadFirma
    FROM tblCompania c
    LEFT JOIN tblCompaniaCredenciales cc ON cc.IdCompania = c.IdCompania
   WHERE (IFNULL(IdCompania, 0) = 0 OR c.IdCompania = IdCompania)
     AND (IFNULL(IdCompaniaCredencial, 0) = 0 OR cc.IdCompaniaCredencial = IdCompaniaCredencial)
   ORDER BY c.IdCompania;
END $$

-- <CONFC><R IdComp IdUsr Ruc Ced Paswd Act/></CONFC>; one row per company, so a second create updates it.
DROP PROCEDURE IF EXISTS spCompaniasCredenciales_Crear $$
CREATE PROCEDURE spCompaniasCredenciales_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vCia INT DEFAULT ExtractValue(Datos, '/CONFC/R/@IdComp');
  INSERT INTO tblCompaniaCredenciales (IdCompania, IdUsuario, Ruc, CedulaAdicional, Contrasena, Activo, UsuarioCreacion)
  VALUES (vCia, ExtractValue(Datos, '/CONFC/R/@IdUsr'), fnXmlValor(Datos, '/CONFC/R/@Ruc'), fnXmlValor(Datos, '/CONFC/R/@Ced'),
          fnXmlValor(Datos, '/CONFC/R/@Paswd'), ExtractValue(Datos, '/CONFC/R/@Act') = 'true', Usuario)
  ON DUPLICATE KEY UPDATE IdUsuario = VALUES(IdUsuario), Ruc = VALUES(Ruc), CedulaAdicional = VALUES(CedulaAdicional),
          Contrasena = VALUES(Contrasena), Activo = VALUES(Activo), FechaModificacion = NOW(), UsuarioModificacion = Usuario;
  SELECT cc.IdCompaniaCredencial AS IDCOMPANIACREDENCIAL, 'Credenciales guardadas' AS MENSAJE
    FROM tblCompaniaCredenciales cc WHERE cc.IdCompania = vCia;
END $$

-- <CONFC><R IdConfCrd IdComp IdUsr Ruc Ced Paswd/></CONFC>
DROP PROCEDURE IF EXISTS spCompaniasCredenciales_Modificar $$
CREATE PROCEDURE spCompaniasCredenciales_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/CONFC/R/@IdConfCrd');
  UPDATE tblCompaniaCredenciales cc
     SET cc.IdUsuario = ExtractValue(Datos, '/CONFC/R/@IdUsr'), cc.Ruc = fnXmlValor(Datos, '/CONFC/R/@Ruc'),
         cc.CedulaAdicional = fnXmlValor(Datos, '/CONFC/R/@Ced'), cc.Contrasena = fnXmlValor(Datos, '/CONFC/R/@Paswd'),
         cc.FechaModificacion = NOW(), cc.UsuarioModificacion = Usuario
   WHERE cc.IdCompaniaCredencial = vId AND cc.IdCompania = ExtractValue(Datos, '/CONFC/R/@IdComp');
  SELECT IF(EXISTS (SELECT 1 FROM tblCompaniaCredenciales c2 WHERE c2.IdCompaniaCredencial = vId), vId, 0) AS IDCOMPANIACREDENCIAL,
         'Credenciales modificadas' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spLogoCredenciales_Actualizar $$
CREATE PROCEDURE spLogoCredenciales_Actualizar(IN IdCompania INT, IN ImagenLogo VARCHAR(500), IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblCompania c SET c.ImagenLogo = ImagenLogo, c.FechaModificacion = NOW(), c.UsuarioModificacion = Usuario
   WHERE c.IdCompania = IdCompania;
END $$

-- RUC and cedula PDFs, the .p12 signature (its path, password and expiry); spFirmas_Consultar gives
-- the signature to the SRI sync.
DROP PROCEDURE IF EXISTS spCredencialFirmaElectronica_Actualizar $$
CREATE PROCEDURE spCredencialFirmaElectronica_Actualizar(IN IdCompania INT, IN RucPdf VARCHAR(500), IN CedulaPdf VARCHAR(500),
  IN FirmaElectronica VARCHAR(500), IN ClaveFirmaElectronica VARCHAR(200), IN FechaCaducidadFirma DATETIME,
  IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  INSERT INTO tblCompaniaCredenciales (IdCompania, RucPdf, CedulaPdf, FirmaElectronica, ClaveFirmaElectronica,
         FechaInicioFirma, FechaCaducidadFirma, UsuarioCreacion)
  VALUES (IdCompania, RucPdf, CedulaPdf, FirmaElectronica, ClaveFirmaElectronica, NOW(), FechaCaducidadFirma, Usuario)
  ON DUPLICATE KEY UPDATE
         tblCompaniaCredenciales.FechaInicioFirma = IF(tblCompaniaCredenciales.FirmaElectronica <=> FirmaElectronica,
                                                       tblCompaniaCredenciales.FechaInicioFirma, NOW()),
         tblCompaniaCredenciales.RucPdf = RucPdf, tblCompaniaCredenciales.CedulaPdf = CedulaPdf,
         tblCompaniaCredenciales.FirmaElectronica = FirmaElectronica, tblCompaniaCredenciales.ClaveFirmaElectronica = ClaveFirmaElectronica,
         tblCompaniaCredenciales.FechaCaducidadFirma = FechaCaducidadFirma, tblCompaniaCredenciales.FechaModificacion = NOW(),
         tblCompaniaCredenciales.UsuarioModificacion = Usuario;
END $$

-- Columns 2 (Ruta) and 3 (Clave) are what ProcesoSRI signs with.
DROP PROCEDURE IF EXISTS spFirmas_Consultar $$
CREATE PROCEDURE spFirmas_Consultar(IN IdFirma INT, IN IdCompania INT)
BEGIN
  SELECT cc.IdCompaniaCredencial AS IdFirma, CONCAT('Firma electrónica ', IFNULL(c.Ruc, '')) AS Descripcion,
         cc.FirmaElectronica AS Ruta, IFNULL(cc.ClaveFirmaElectronica, '') AS Clave, cc.FechaInicioFirma, cc.FechaCaducidadFirma
    FROM tblCompaniaCredenciales cc
    JOIN tblCompania c ON c.IdCompania = cc.IdCompania
   WHERE cc.Activo = 1 AND cc.FirmaElectronica IS NOT NULL AND cc.FirmaElectronica <> ''
     AND (IFNULL(IdFirma, 0) = 0 OR cc.IdCompaniaCredencial = IdFirma)
     AND (IFNULL(IdCompania, 0) = 0 OR cc.IdCompania = IdCompania)
   ORDER BY cc.IdCompaniaCredencial;
END $$

-- Voucher types a company issues, with the RIDE template of each (RideDefault is the type's default RDLC).
DROP PROCEDURE IF EXISTS spCompaniasTipoComprobante_Consultar $$
CREATE PROCEDURE spCompaniasTipoComprobante_Consultar(IN IdTipoComprobante INT, IN IdCompania INT)
BEGIN
  SELECT ct.IdCompaniaTipoComprobante, ct.IdCompania, ct.IdTipoComprobante, t.Nombre AS TipoComprobante,
         ct.ChkRidePersonalizado, ct.RidePersonalizado, ct.Activo, ct.RideDefault
    FROM tblCompaniaTipoComprobante ct
    JOIN tblTipoComprobante t ON t.IdTipoComprobante = ct.IdTipoComprobante
   WHERE ct.Activo = 1
     AND (IFNULL(IdTipoComprobante, 0) = 0 OR ct.IdTipoComprobante = IdTipoComprobante)
     AND (IFNULL(IdCompania, 0) = 0 OR ct.IdCompania = IdCompania)
   ORDER BY ct.IdCompania, ct.IdTipoComprobante;
END $$

-- <CTCM><R IdTpCp ChkRd RdP RdD Act/>...</CTCM>: the checked types replace the company's types 1-5, the
-- ones the page offers; its Liquidación de compras (6) row stays as it was.
DROP PROCEDURE IF EXISTS spCompaniasTipoComprobante_Crear $$
CREATE PROCEDURE spCompaniasTipoComprobante_Crear(IN IdCompania INT, IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT ExtractValue(Datos, 'count(/CTCM/R)');
  UPDATE tblCompaniaTipoComprobante ct SET ct.Activo = 0, ct.FechaModificacion = NOW(), ct.UsuarioModificacion = Usuario
   WHERE ct.IdCompania = IdCompania AND ct.IdTipoComprobante BETWEEN 1 AND 5;
  WHILE i <= n DO
    INSERT INTO tblCompaniaTipoComprobante (IdCompania, IdTipoComprobante, ChkRidePersonalizado, RidePersonalizado, RideDefault, Activo, UsuarioCreacion)
    VALUES (IdCompania, ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@IdTpCp')), ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@ChkRd')) = 'true',
            fnXmlValor(Datos, CONCAT('/CTCM/R[', i, ']/@RdP')), fnXmlValor(Datos, CONCAT('/CTCM/R[', i, ']/@RdD')),
            ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@Act')) = 'true', Usuario)
    ON DUPLICATE KEY UPDATE ChkRidePersonalizado = VALUES(ChkRidePersonalizado), RidePersonalizado = VALUES(RidePersonalizado),
            RideDefault = VALUES(RideDefault), Activo = VALUES(Activo), FechaModificacion = NOW(), UsuarioModificacion = Usuario;
    SET i = i + 1;
  END WHILE;
  SELECT IFNULL(MAX(ct.IdCompaniaTipoComprobante), 0) AS IDCOMPANIACOMPROBANTE, 'Tipos de comprobante guardados' AS MENSAJE
    FROM tblCompaniaTipoComprobante ct WHERE ct.IdCompania = IdCompania AND ct.Activo = 1;
END $$

-- Its only caller (NCompaniaTipoComprobante) sends the company's reception conditions,
-- <CTCM><R IdTpC CndTpCo EstCnd Act/>...</CTCM>, so it saves them as spRecepcionCompaniasTipoComprobante_Modificar does.
DROP PROCEDURE IF EXISTS spCompaniasTipoComprobante_Modificar $$
CREATE PROCEDURE spCompaniasTipoComprobante_Modificar(IN IdCompania INT, IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  CALL spRecepcionCompaniasTipoComprobante_Modificar(IdCompania, Datos, Usuario, IP);
  SELECT IdCompania AS IDCOMPANIATIPOCOMPROBANTE, 'Condiciones de recepción guardadas' AS MENSAJE;
END $$

-- Gives the company a (not chosen) row for every active voucher type and reception condition,
-- and returns the voucher types.
DROP PROCEDURE IF EXISTS spRecepcionCompaniasTipoComprobante_Crear $$
CREATE PROCEDURE spRecepcionCompaniasTipoComprobante_Crear(IN IdCompania INT, IN Usuario VARCHAR(100))
BEGIN
  INSERT IGNORE INTO tblRecepcionCompaniaTipoComprobante (IdCompania, IdTipoComprobante, IdCondicionTipoComprobante, UsuarioCreacion)
  SELECT IdCompania, t.IdTipoComprobante, c.IdCondicionTipoComprobante, Usuario
    FROM tblTipoComprobante t CROSS JOIN tblCondicionTipoComprobante c
   WHERE t.Activo = 1 AND c.Activo = 1;
  SELECT t.IdTipoComprobante, t.Nombre FROM tblTipoComprobante t WHERE t.Activo = 1 ORDER BY t.IdTipoComprobante;
END $$

-- <CTCM><R IdTpC CndTpCo EstCnd Act [FechaMinSyncERP]/>...</CTCM>: the listed conditions are the
-- chosen ones (one listed without a date keeps the date it had); every other one is cleared.
DROP PROCEDURE IF EXISTS spRecepcionCompaniasTipoComprobante_Modificar $$
CREATE PROCEDURE spRecepcionCompaniasTipoComprobante_Modificar(IN IdCompania INT, IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT ExtractValue(Datos, 'count(/CTCM/R)');
  UPDATE tblRecepcionCompaniaTipoComprobante r SET r.EstadoCondicion = 0, r.FechaModificacion = NOW(), r.UsuarioModificacion = Usuario
   WHERE r.IdCompania = IdCompania;
  WHILE i <= n DO
    INSERT INTO tblRecepcionCompaniaTipoComprobante (IdCompania, IdTipoComprobante, IdCondicionTipoComprobante, EstadoCondicion,
           FechaMinSyncERP, Activo, UsuarioCreacion)
    VALUES (IdCompania, ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@IdTpC')), ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@CndTpCo')),
            ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@EstCnd')) = 'true',
            NULLIF(ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@FechaMinSyncERP')), ''),
            ExtractValue(Datos, CONCAT('/CTCM/R[', i, ']/@Act')) = 'true', Usuario)
    ON DUPLICATE KEY UPDATE EstadoCondicion = VALUES(EstadoCondicion),
            FechaMinSyncERP = IFNULL(VALUES(FechaMinSyncERP), tblRecepcionCompaniaTipoComprobante.FechaMinSyncERP),
            Activo = VALUES(Activo), FechaModificacion = NOW(), UsuarioModificacion = Usuario;
    SET i = i + 1;
  END WHILE;
  UPDATE tblRecepcionCompaniaTipoComprobante r SET r.FechaMinSyncERP = NULL WHERE r.IdCompania = IdCompania AND r.EstadoCondicion = 0;
END $$

-- The active reception conditions of a voucher type, and whether the company chose each one.
DROP PROCEDURE IF EXISTS spOpcionesTipoComprobante_Consultar $$
CREATE PROCEDURE spOpcionesTipoComprobante_Consultar(IN IdTipoComprobante INT, IN IdCompania INT)
BEGIN
  SELECT IdCompania AS IdCompania, t.IdTipoComprobante, t.Nombre AS TipoComprobante, c.IdCondicionTipoComprobante,
         c.CondicionTipoComprobante AS Condicion, IFNULL(r.EstadoCondicion, 0) = 1 AS EstadoCondicion, IF(c.Activo, 1, 2) AS IdEstado,
         c.Activo, IFNULL(r.FechaCreacion, c.FechaCreacion) AS FechaCreacion,
         IFNULL(r.IdRecepcionCompaniaTipoComprobante, 0) AS IdRecepcionCompaniaTipoComprobante, r.FechaMinSyncERP AS fechaMinSyncERP
    FROM tblCondicionTipoComprobante c
    JOIN tblTipoComprobante t ON t.IdTipoComprobante = IdTipoComprobante
    LEFT JOIN tblRecepcionCompaniaTipoComprobante r ON r.IdCompania = IdCompania AND r.IdTipoComprobante = t.IdTipoComprobante
         AND r.IdCondicionTipoComprobante = c.IdCondicionTipoComprobante
   WHERE c.Activo = 1
   ORDER BY c.IdCondicionTipoComprobante;
END $$

-- Establishments (tblEstablecimiento) and emission points (tblPuntoEmision) --------------------------

-- <EST><R Act Desc/></EST>, plus the company, its credentials row (0: none), the establishment code and,
-- from the emission wizard, its first emission point: an existing establishment of the company gets the
-- emission point; without one (NEstablecimiento) a repeated code is refused.
DROP PROCEDURE IF EXISTS spEstablecimiento_Crear $$
CREATE PROCEDURE spEstablecimiento_Crear(IN Datos LONGTEXT, IN IdCompania INT, IN IdConfiguracionCredenciales INT,
  IN Establecimiento VARCHAR(3), IN PuntoEmision VARCHAR(3), IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT (SELECT MIN(e.IdEstablecimiento) FROM tblEstablecimiento e
                            WHERE e.IdCompania = IdCompania AND e.Establecimiento = Establecimiento);
  DECLARE vDesc VARCHAR(300) DEFAULT fnXmlValor(Datos, '/EST/R/@Desc');
  IF vId IS NOT NULL AND IFNULL(PuntoEmision, '') = '' THEN
    SELECT 0 AS IDESTABLECIMIENTO, CONCAT('El establecimiento ', Establecimiento, ' ya existe') AS MENSAJE;
  ELSE
    IF vId IS NULL THEN
      INSERT INTO tblEstablecimiento (IdConfiguracionCredenciales, IdCompania, Establecimiento, Descripcion, Activo, UsuarioCreacion)
      VALUES (NULLIF(IdConfiguracionCredenciales, 0), IdCompania, Establecimiento,
              IF(vDesc = '', CONCAT('Establecimiento ', Establecimiento), vDesc), ExtractValue(Datos, '/EST/R/@Act') = 'true', Usuario);
      SET vId = LAST_INSERT_ID();
    END IF;
    IF IFNULL(PuntoEmision, '') <> '' AND NOT EXISTS (SELECT 1 FROM tblPuntoEmision p
                                                      WHERE p.IdEstablecimiento = vId AND p.PuntoEmision = PuntoEmision) THEN
      INSERT INTO tblPuntoEmision (IdEstablecimiento, PuntoEmision, Descripcion, UsuarioCreacion)
      VALUES (vId, PuntoEmision, CONCAT('Punto de emisión ', PuntoEmision), Usuario);
    END IF;
    SELECT vId AS IDESTABLECIMIENTO, 'Establecimiento guardado' AS MENSAJE;
  END IF;
END $$

-- <EST><R Id IdComp Est Desc Act/></EST>
DROP PROCEDURE IF EXISTS spEstablecimiento_Modificar $$
CREATE PROCEDURE spEstablecimiento_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/EST/R/@Id');
  DECLARE vEst VARCHAR(3) DEFAULT fnXmlValor(Datos, '/EST/R/@Est');
  IF EXISTS (SELECT 1 FROM tblEstablecimiento e JOIN tblEstablecimiento o ON o.IdCompania = e.IdCompania
              WHERE e.IdEstablecimiento = vId AND o.IdEstablecimiento <> vId AND o.Establecimiento = vEst) THEN
    SELECT 0 AS IDESTABLECIMIENTO, CONCAT('El establecimiento ', vEst, ' ya existe') AS MENSAJE;
  ELSE
    UPDATE tblEstablecimiento e
       SET e.Establecimiento = vEst, e.Descripcion = fnXmlValor(Datos, '/EST/R/@Desc'), e.Activo = ExtractValue(Datos, '/EST/R/@Act') = 'true',
           e.FechaModificacion = NOW(), e.UsuarioModificacion = Usuario
     WHERE e.IdEstablecimiento = vId;
    SELECT IF(EXISTS (SELECT 1 FROM tblEstablecimiento e WHERE e.IdEstablecimiento = vId), vId, 0) AS IDESTABLECIMIENTO,
           'Establecimiento modificado' AS MENSAJE;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spEstablecimiento_ModificarEstado $$
CREATE PROCEDURE spEstablecimiento_ModificarEstado(IN IdEstablecimiento INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblEstablecimiento e SET e.Activo = NOT e.Activo, e.FechaModificacion = NOW(), e.UsuarioModificacion = Usuario
   WHERE e.IdEstablecimiento = IdEstablecimiento;
END $$

-- Whether the company of that RUC (its credentials' or its own) has the establishment.
DROP PROCEDURE IF EXISTS spCorreoEstablecimiento_Cambiar $$
CREATE PROCEDURE spCorreoEstablecimiento_Cambiar(IN Ruc VARCHAR(13), IN Establecimiento VARCHAR(3))
BEGIN
  SELECT COUNT(*) > 0 AS MAILRESPUESTA
    FROM tblEstablecimiento e
    JOIN tblCompania c ON c.IdCompania = e.IdCompania
    LEFT JOIN tblCompaniaCredenciales cc ON cc.IdCompania = c.IdCompania
   WHERE e.Establecimiento = Establecimiento AND (c.Ruc = Ruc OR cc.Ruc = Ruc);
END $$

-- Emission points of a company's establishments (0: of every company).
DROP PROCEDURE IF EXISTS spPuntoEmision_Consultar $$
CREATE PROCEDURE spPuntoEmision_Consultar(IN IdPuntoEmision INT, IN IdCompania INT)
BEGIN
  SELECT p.IdPuntoEmision, p.PuntoEmision, p.Descripcion, p.Activo, IF(p.Activo, 1, 2) AS IdEstado
    FROM tblPuntoEmision p
    JOIN tblEstablecimiento e ON e.IdEstablecimiento = p.IdEstablecimiento
   WHERE (IFNULL(IdPuntoEmision, 0) = 0 OR p.IdPuntoEmision = IdPuntoEmision)
     AND (IFNULL(IdCompania, 0) = 0 OR e.IdCompania = IdCompania)
   ORDER BY e.Establecimiento, p.PuntoEmision;
END $$

-- <PTEM><R IdComp IdPte Pte Des Act/></PTEM>. NPuntoEmision has no establishment to choose and sends
-- the company as IdComp: the point goes to the company's first active establishment.
DROP PROCEDURE IF EXISTS spPuntoEmision_Crear $$
CREATE PROCEDURE spPuntoEmision_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vEst INT DEFAULT (SELECT e.IdEstablecimiento FROM tblEstablecimiento e
                             WHERE e.IdCompania = ExtractValue(Datos, '/PTEM/R/@IdComp') AND e.Activo = 1
                             ORDER BY e.Establecimiento, e.IdEstablecimiento LIMIT 1);
  DECLARE vPto VARCHAR(3) DEFAULT fnXmlValor(Datos, '/PTEM/R/@Pte');
  IF vEst IS NULL THEN
    SELECT 0 AS IDPUNTOEMISION, 'La compañía no tiene un establecimiento activo' AS MENSAJE;
  ELSEIF EXISTS (SELECT 1 FROM tblPuntoEmision p WHERE p.IdEstablecimiento = vEst AND p.PuntoEmision = vPto) THEN
    SELECT 0 AS IDPUNTOEMISION, CONCAT('El punto de emisión ', vPto, ' ya existe') AS MENSAJE;
  ELSE
    INSERT INTO tblPuntoEmision (IdEstablecimiento, PuntoEmision, Descripcion, Activo, UsuarioCreacion)
    VALUES (vEst, vPto, fnXmlValor(Datos, '/PTEM/R/@Des'), ExtractValue(Datos, '/PTEM/R/@Act') = 'true', Usuario);
    SELECT LAST_INSERT_ID() AS IDPUNTOEMISION, 'Punto de emisión creado' AS MENSAJE;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spPuntoEmision_Modificar $$
CREATE PROCEDURE spPuntoEmision_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/PTEM/R/@IdPte');
  DECLARE vPto VARCHAR(3) DEFAULT fnXmlValor(Datos, '/PTEM/R/@Pte');
  IF EXISTS (SELECT 1 FROM tblPuntoEmision p JOIN tblPuntoEmision o ON o.IdEstablecimiento = p.IdEstablecimiento
              WHERE p.IdPuntoEmision = vId AND o.IdPuntoEmision <> vId AND o.PuntoEmision = vPto) THEN
    SELECT 0 AS IDPUNTOEMISION, CONCAT('El punto de emisión ', vPto, ' ya existe') AS MENSAJE;
  ELSE
    UPDATE tblPuntoEmision p
       SET p.PuntoEmision = vPto, p.Descripcion = fnXmlValor(Datos, '/PTEM/R/@Des'), p.Activo = ExtractValue(Datos, '/PTEM/R/@Act') = 'true',
           p.FechaModificacion = NOW(), p.UsuarioModificacion = Usuario
     WHERE p.IdPuntoEmision = vId;
    SELECT vId AS IDPUNTOEMISION, 'Punto de emisión modificado' AS MENSAJE;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spPuntoEmision_ModificarEstado $$
CREATE PROCEDURE spPuntoEmision_ModificarEstado(IN IdPuntoEmision INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblPuntoEmision p SET p.Activo = NOT p.Activo, p.FechaModificacion = NOW(), p.UsuarioModificacion = Usuario
   WHERE p.IdPuntoEmision = IdPuntoEmision;
END $$

DELIMITER ;
