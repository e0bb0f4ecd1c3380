-- Sign-in, session, role and parameter procedures. Columns are qualified with their table alias,
-- since a parameter of the same name would otherwise shadow the column.
DELIMITER $$

DROP PROCEDURE IF EXISTS spLogin $$
CREATE PROCEDURE spLogin(IN Usuario VARCHAR(100), IN Clave VARCHAR(200), IN Token VARCHAR(20), IN IP VARCHAR(100), IN Navegador VARCHAR(300))
BEGIN
  DECLARE vId INT DEFAULT 0;
  SELECT u.IdUsuario INTO vId FROM tblUsuario u
   WHERE u.Usuario = Usuario AND u.Clave = SHA2(Clave, 256) LIMIT 1;
  IF vId = 0 THEN
    SELECT 1 AS CodigoRespuesta, 'Las credenciales no son correctas' AS Respuesta, 0 AS IdUsuario, NULL AS Cedula,
           NULL AS Nombres, NULL AS Apellidos, NULL AS Usuario, 0 AS idPerfil, NULL AS PerfilNombre, 0 AS idCompania,
           NULL AS CompaniaNombre, NULL AS Email, NULL AS Dia, 0 AS Estado, NULL AS NombreEstado, 0 AS PerfilEstado,
           NULL AS PerfilNombreEstado, NULL AS Celular, 0 AS ChkCambioPass, NULL AS UrlImagen, 0 AS IdEmpresa;
  ELSE
    -- One open session a user: signing in again closes the earlier one.
    UPDATE tblUsuarioSesion s SET s.Activo = 0, s.FechaFin = NOW() WHERE s.IdUsuario = vId AND s.Activo = 1;
    INSERT INTO tblUsuarioSesion (IdUsuario, Token, IP, Navegador) VALUES (vId, Token, IP, Navegador);
    SELECT 0 AS CodigoRespuesta, 'OK' AS Respuesta, u.IdUsuario, u.Cedula, u.Nombres, u.Apellidos, u.Usuario,
           u.IdPerfil AS idPerfil, p.Nombre AS PerfilNombre, u.IdCompania AS idCompania, c.Nombre AS CompaniaNombre,
           u.Email, NOW() AS Dia, IF(u.Activo, 1, 2) AS Estado, eu.Nombre AS NombreEstado,
           IF(p.Activo, 1, 2) AS PerfilEstado, ep.Nombre AS PerfilNombreEstado, u.Celular, u.ChkCambioPass, u.UrlImagen,
           COALESCE(c.IdEmpresa, 0) AS IdEmpresa
      FROM tblUsuario u
      JOIN tblPerfil p ON p.IdPerfil = u.IdPerfil
      LEFT JOIN tblCompania c ON c.IdCompania = u.IdCompania
      LEFT JOIN tblEstado eu ON eu.IdEstado = IF(u.Activo, 1, 2)
      LEFT JOIN tblEstado ep ON ep.IdEstado = IF(p.Activo, 1, 2)
     WHERE u.IdUsuario = vId;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spUsuarios_VerificaSesion $$
CREATE PROCEDURE spUsuarios_VerificaSesion(IN IdUsuario INT, IN Token VARCHAR(20))
BEGIN
  SELECT COUNT(*) AS resp FROM tblUsuarioSesion s
   WHERE s.IdUsuario = IdUsuario AND s.Token = Token AND s.Activo = 1;
END $$

DROP PROCEDURE IF EXISTS spUsuarios_InactivaSesion $$
CREATE PROCEDURE spUsuarios_InactivaSesion(IN IdUsuario INT, IN Token VARCHAR(20))
BEGIN
  UPDATE tblUsuarioSesion s SET s.Activo = 0, s.FechaFin = NOW()
   WHERE s.IdUsuario = IdUsuario AND s.Token = Token AND s.Activo = 1;
END $$

DROP PROCEDURE IF EXISTS spUsuarios_ConsultarRoles $$
CREATE PROCEDURE spUsuarios_ConsultarRoles(IN IdUsuario INT, IN IdPerfil INT)
BEGIN
  -- With neither a user nor a profile it lists every role (the profile editor offers them all).
  SELECT r.IdRol, r.Pagina, r.Nombre, r.Opcion, r.Identificador, r.EnMenu
    FROM tblRol r
   WHERE r.Activo = 1
     AND (IFNULL(IdUsuario, 0) = 0 AND IFNULL(IdPerfil, 0) = 0
          OR EXISTS (SELECT 1 FROM tblPerfilRol pr WHERE pr.IdRol = r.IdRol AND pr.Activo = 1
                     AND pr.IdPerfil = IF(IFNULL(IdUsuario, 0) > 0, (SELECT u.IdPerfil FROM tblUsuario u WHERE u.IdUsuario = IdUsuario), IdPerfil)))
   ORDER BY r.IdRol;
END $$

DROP PROCEDURE IF EXISTS spParametros_Consultar $$
CREATE PROCEDURE spParametros_Consultar(IN IdParametro INT, IN IdTipoParametro INT)
BEGIN
  SELECT p.IdParametro, p.IdTipoParametro, p.Nombre, p.Descripcion, p.Valor1, p.Valor2, IF(p.Activo, 1, 2) AS IdEstado
    FROM tblParametro p
   WHERE (IFNULL(IdParametro, 0) = 0 OR p.IdParametro = IdParametro)
     AND (IFNULL(IdTipoParametro, 0) = 0 OR p.IdTipoParametro = IdTipoParametro)
   ORDER BY p.IdParametro;
END $$

DROP PROCEDURE IF EXISTS spLoginRecuperarPass $$
CREATE PROCEDURE spLoginRecuperarPass(IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  IF EXISTS (SELECT 1 FROM tblUsuario u WHERE u.Usuario = Usuario AND u.Activo = 1) THEN
    SELECT u.IdUsuario, 0 AS CodigoRespuesta, 'OK' AS Respuesta, u.Email, e.Nombre AS NombreEstado, p.Nombre AS Perfil
      FROM tblUsuario u JOIN tblPerfil p ON p.IdPerfil = u.IdPerfil LEFT JOIN tblEstado e ON e.IdEstado = 1
     WHERE u.Usuario = Usuario;
  ELSE
    SELECT 0 AS IdUsuario, 1 AS CodigoRespuesta, 'El usuario no existe o se encuentra inactivo' AS Respuesta,
           NULL AS Email, NULL AS NombreEstado, NULL AS Perfil;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spLoginActualizarTokenPass $$
CREATE PROCEDURE spLoginActualizarTokenPass(IN IdUsuario INT, IN TokenPassword VARCHAR(100))
BEGIN
  UPDATE tblUsuario u SET u.TokenPass = TokenPassword WHERE u.IdUsuario = IdUsuario;
  SELECT IF(ROW_COUNT() > 0, '1', '0') AS RESPUESTA;
END $$

DROP PROCEDURE IF EXISTS spLoginTokenPassword_Consultar $$
CREATE PROCEDURE spLoginTokenPassword_Consultar(IN TokenPassword VARCHAR(100), IN Ip VARCHAR(100))
BEGIN
  SELECT u.IdUsuario, u.Usuario, u.Email FROM tblUsuario u
   WHERE u.TokenPass = TokenPassword AND TokenPassword <> '' AND u.Activo = 1;
END $$

DROP PROCEDURE IF EXISTS spLoginActualizarPass $$
CREATE PROCEDURE spLoginActualizarPass(IN IdUsuario INT, IN Password VARCHAR(200))
BEGIN
  UPDATE tblUsuario u SET u.Clave = SHA2(Password, 256), u.TokenPass = NULL, u.ChkCambioPass = 0,
         u.FechaModificacion = NOW()
   WHERE u.IdUsuario = IdUsuario;
  SELECT IF(ROW_COUNT() > 0, '1', '0') AS RESPUESTA;
END $$

DROP PROCEDURE IF EXISTS spTipoComprobante_Consultar $$
CREATE PROCEDURE spTipoComprobante_Consultar(IN IdTipoComprobante INT)
BEGIN
  SELECT t.IdTipoComprobante, t.Nombre, t.Codigo, t.ProcedimientoXml FROM tblTipoComprobante t
   WHERE t.Activo = 1 AND (IFNULL(IdTipoComprobante, 0) = 0 OR t.IdTipoComprobante = IdTipoComprobante)
   ORDER BY t.IdTipoComprobante;
END $$

DROP PROCEDURE IF EXISTS spEstadoComprobante_Consultar $$
CREATE PROCEDURE spEstadoComprobante_Consultar(IN IdEstadoComprobante INT)
BEGIN
  SELECT e.IdEstadoComprobante, e.Descripcion, 1 AS Activo FROM tblEstadoComprobante e
   WHERE IFNULL(IdEstadoComprobante, 0) = 0 OR e.IdEstadoComprobante = IdEstadoComprobante
   ORDER BY e.IdEstadoComprobante;
END $$

DELIMITER ;
