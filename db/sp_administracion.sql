-- Administración procedures: users, profiles, companies, clients, products and their catalogues.
-- Columns are qualified with their table alias, since a parameter of the same name would otherwise
-- shadow the column. Datos is the XML the DLL builds (<ROOT><R attr=.../></ROOT>). The state
-- switches toggle Activo; the lists return every row with IdEstado 1 (active) or 2 (inactive).
DELIMITER $$

-- The value of an attribute of the DLL's XML, with the entities XElement writes decoded.
DROP FUNCTION IF EXISTS fnXmlValor $$
CREATE FUNCTION fnXmlValor(Datos LONGTEXT, Ruta VARCHAR(200)) RETURNS LONGTEXT DETERMINISTIC
BEGIN
  RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(Datos, Ruta),
         '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
END $$

-- Users ------------------------------------------------------------------------------------------

DROP PROCEDURE IF EXISTS spUsuarios_Consultar $$
CREATE PROCEDURE spUsuarios_Consultar(IN IdUsuario INT, IN IdPerfil INT, IN IdCompania INT)
BEGIN
  SELECT u.IdUsuario, u.Cedula, u.Nombres, u.Apellidos, u.Email, u.Celular, u.Usuario, u.IdPerfil,
         c.Nombre AS Compania, u.IdCompania, p.Nombre AS PerfilNombre, u.ChkCambioPass, u.Activo,
         IF(u.Activo, 1, 2) AS IdEstado, eu.Nombre AS NombreEstado, IF(p.Activo, 1, 2) AS PerfilEstado,
         ep.Nombre AS NombrePerfilEstado, u.FechaCreacion
    FROM tblUsuario u
    LEFT JOIN tblPerfil p ON p.IdPerfil = u.IdPerfil
    LEFT JOIN tblCompania c ON c.IdCompania = u.IdCompania
    LEFT JOIN tblEstado eu ON eu.IdEstado = IF(u.Activo, 1, 2)
    LEFT JOIN tblEstado ep ON ep.IdEstado = IF(p.Activo, 1, 2)
   WHERE (IFNULL(IdUsuario, 0) = 0 OR u.IdUsuario = IdUsuario)
     AND (IFNULL(IdPerfil, 0) = 0 OR u.IdPerfil = IdPerfil)
     AND (IFNULL(IdCompania, 0) = 0 OR u.IdCompania = IdCompania)
   ORDER BY u.Usuario;
END $$

-- <USU><R Id Ced Nom Ape Mail Cel Usr Pwd IdPf IdCia UrlImg ChkCPss Act/></USU>
DROP PROCEDURE IF EXISTS spUsuarios_Crear $$
CREATE PROCEDURE spUsuarios_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vUsr VARCHAR(100) DEFAULT fnXmlValor(Datos, '/USU/R/@Usr');
  DECLARE vId INT;
  IF EXISTS (SELECT 1 FROM tblUsuario u WHERE u.Usuario = vUsr) THEN
    SELECT 0 AS IDUSUARIO, CONCAT('El usuario ', vUsr, ' ya existe') AS MENSAJE;
  ELSE
    INSERT INTO tblUsuario (Cedula, Nombres, Apellidos, Email, Celular, Usuario, Clave, IdPerfil, IdCompania, UrlImagen,
                            ChkCambioPass, Activo, UsuarioCreacion)
    VALUES (fnXmlValor(Datos, '/USU/R/@Ced'), fnXmlValor(Datos, '/USU/R/@Nom'), fnXmlValor(Datos, '/USU/R/@Ape'),
            fnXmlValor(Datos, '/USU/R/@Mail'), fnXmlValor(Datos, '/USU/R/@Cel'), vUsr,
            SHA2(fnXmlValor(Datos, '/USU/R/@Pwd'), 256), ExtractValue(Datos, '/USU/R/@IdPf'),
            ExtractValue(Datos, '/USU/R/@IdCia'), fnXmlValor(Datos, '/USU/R/@UrlImg'), ExtractValue(Datos, '/USU/R/@ChkCPss'),
            ExtractValue(Datos, '/USU/R/@Act') = 'true', Usuario);
    SET vId = LAST_INSERT_ID();
    SELECT vId AS IDUSUARIO, 'Usuario creado' AS MENSAJE;
  END IF;
END $$

-- The password changes only when Pwd is sent, the image only when UrlImg is not empty. The state is
-- left to spUsuarios_ModificarEstado. b_sesion (1: the profile changed) is not used: the roles are
-- read at each sign-in.
DROP PROCEDURE IF EXISTS spUsuarios_Modificar $$
CREATE PROCEDURE spUsuarios_Modificar(IN Datos LONGTEXT, IN b_sesion INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/USU/R/@Id');
  DECLARE vUsr VARCHAR(100) DEFAULT fnXmlValor(Datos, '/USU/R/@Usr');
  DECLARE vUrl VARCHAR(500) DEFAULT fnXmlValor(Datos, '/USU/R/@UrlImg');
  IF EXISTS (SELECT 1 FROM tblUsuario u WHERE u.Usuario = vUsr AND u.IdUsuario <> vId) THEN
    SELECT 0 AS IdUsuario, CONCAT('El usuario ', vUsr, ' ya existe') AS Mensaje;
  ELSE
    UPDATE tblUsuario u
       SET u.Cedula = fnXmlValor(Datos, '/USU/R/@Ced'), u.Nombres = fnXmlValor(Datos, '/USU/R/@Nom'),
           u.Apellidos = fnXmlValor(Datos, '/USU/R/@Ape'), u.Email = fnXmlValor(Datos, '/USU/R/@Mail'),
           u.Celular = fnXmlValor(Datos, '/USU/R/@Cel'), u.Usuario = vUsr,
           u.Clave = IF(ExtractValue(Datos, 'count(/USU/R/@Pwd)') > 0, SHA2(fnXmlValor(Datos, '/USU/R/@Pwd'), 256), u.Clave),
           u.IdPerfil = ExtractValue(Datos, '/USU/R/@IdPf'), u.IdCompania = ExtractValue(Datos, '/USU/R/@IdCia'),
           u.UrlImagen = IF(vUrl = '', u.UrlImagen, vUrl), u.ChkCambioPass = ExtractValue(Datos, '/USU/R/@ChkCPss'),
           u.FechaModificacion = NOW(), u.UsuarioModificacion = Usuario
     WHERE u.IdUsuario = vId;
    SELECT vId AS IdUsuario, 'Usuario modificado' AS Mensaje;
  END IF;
END $$

DROP PROCEDURE IF EXISTS spUsuarios_ModificarEstado $$
CREATE PROCEDURE spUsuarios_ModificarEstado(IN IdUsuario INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblUsuario u SET u.Activo = NOT u.Activo, u.FechaModificacion = NOW(), u.UsuarioModificacion = Usuario
   WHERE u.IdUsuario = IdUsuario;
END $$

-- Profiles ---------------------------------------------------------------------------------------

-- Activo is sent as 1 by every caller; profiles of both states are listed.
DROP PROCEDURE IF EXISTS spPerfiles_Consultar $$
CREATE PROCEDURE spPerfiles_Consultar(IN IdPerfil INT, IN Activo TINYINT(1))
BEGIN
  SELECT p.IdPerfil, p.Nombre, p.Descripcion, IF(p.Activo, 1, 2) AS IdEstado
    FROM tblPerfil p
   WHERE IFNULL(IdPerfil, 0) = 0 OR p.IdPerfil = IdPerfil
   ORDER BY p.Nombre;
END $$

-- <PRF><R Id Nom Desc Act/></PRF>; Roles: <ROL><R Id=IdRol/>...</ROL>, the ticked roles.
DROP PROCEDURE IF EXISTS spPerfiles_Crear $$
CREATE PROCEDURE spPerfiles_Crear(IN Datos LONGTEXT, IN Roles LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT;
  DECLARE i INT DEFAULT 1;
  INSERT INTO tblPerfil (Nombre, Descripcion, Activo, UsuarioCreacion)
  VALUES (fnXmlValor(Datos, '/PRF/R/@Nom'), fnXmlValor(Datos, '/PRF/R/@Desc'), ExtractValue(Datos, '/PRF/R/@Act') = 'true', Usuario);
  SET vId = LAST_INSERT_ID();
  WHILE i <= ExtractValue(Roles, 'count(/ROL/R)') DO
    INSERT IGNORE INTO tblPerfilRol (IdPerfil, IdRol, UsuarioCreacion)
    VALUES (vId, ExtractValue(Roles, CONCAT('/ROL/R[', i, ']/@Id')), Usuario);
    SET i = i + 1;
  END WHILE;
END $$

-- The profile's roles become exactly the ticked ones. The state is left to spPerfiles_ModificarEstado.
DROP PROCEDURE IF EXISTS spPerfiles_Modificar $$
CREATE PROCEDURE spPerfiles_Modificar(IN Datos LONGTEXT, IN Roles LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/PRF/R/@Id');
  DECLARE i INT DEFAULT 1;
  UPDATE tblPerfil p
     SET p.Nombre = fnXmlValor(Datos, '/PRF/R/@Nom'), p.Descripcion = fnXmlValor(Datos, '/PRF/R/@Desc'),
         p.FechaModificacion = NOW(), p.UsuarioModificacion = Usuario
   WHERE p.IdPerfil = vId;
  DELETE pr FROM tblPerfilRol pr WHERE pr.IdPerfil = vId;
  WHILE i <= ExtractValue(Roles, 'count(/ROL/R)') DO
    INSERT IGNORE INTO tblPerfilRol (IdPerfil, IdRol, UsuarioCreacion)
    VALUES (vId, ExtractValue(Roles, CONCAT('/ROL/R[', i, ']/@Id')), Usuario);
    SET i = i + 1;
  END WHILE;
END $$

DROP PROCEDURE IF EXISTS spPerfiles_ModificarEstado $$
CREATE PROCEDURE spPerfiles_ModificarEstado(IN IdPerfil INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblPerfil p SET p.Activo = NOT p.Activo, p.FechaModificacion = NOW(), p.UsuarioModificacion = Usuario
   WHERE p.IdPerfil = IdPerfil;
END $$

-- Companies and their catalogues -----------------------------------------------------------------

-- Activo is sent as 1 by every caller; companies of both states are listed.
DROP PROCEDURE IF EXISTS spCompanias_Consultar $$
CREATE PROCEDURE spCompanias_Consultar(IN IdCompania INT, IN Activo TINYINT(1))
BEGIN
  SELECT c.IdCompania, c.IdEmpresa, c.Nombre, c.Descripcion, c.Direccion, c.Responsable, c.Ruc, c.Telefono1,
         c.Telefono2, c.Correo, c.Token, c.IdProvincia, c.IdCanton, c.EsContribuyente, c.EnviaCorreo,
         IF(c.Activo, 1, 2) AS IdEstado
    FROM tblCompania c
   WHERE IFNULL(IdCompania, 0) = 0 OR c.IdCompania = IdCompania
   ORDER BY c.Nombre;
END $$

-- <CIA><R Id IdEmp Nom Des Dir Res Ruc Tel1 Tel2 Crr IdPr IdCn EsCt EvCrr Act/></CIA>. The token
-- (shown read-only on the page) is given on creation, as the seeded company's: CIA-<id>.
DROP PROCEDURE IF EXISTS spCompanias_Crear $$
CREATE PROCEDURE spCompanias_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT;
  INSERT INTO tblCompania (IdEmpresa, Nombre, Descripcion, Direccion, Responsable, Ruc, Telefono1, Telefono2, Correo,
                           IdProvincia, IdCanton, EsContribuyente, EnviaCorreo, Activo, UsuarioCreacion)
  VALUES (ExtractValue(Datos, '/CIA/R/@IdEmp'), fnXmlValor(Datos, '/CIA/R/@Nom'), fnXmlValor(Datos, '/CIA/R/@Des'),
          fnXmlValor(Datos, '/CIA/R/@Dir'), fnXmlValor(Datos, '/CIA/R/@Res'), fnXmlValor(Datos, '/CIA/R/@Ruc'),
          fnXmlValor(Datos, '/CIA/R/@Tel1'), fnXmlValor(Datos, '/CIA/R/@Tel2'), fnXmlValor(Datos, '/CIA/R/@Crr'),
          ExtractValue(Datos, '/CIA/R/@IdPr'), ExtractValue(Datos, '/CIA/R/@IdCn'), ExtractValue(Datos, '/CIA/R/@EsCt'),
          ExtractValue(Datos, '/CIA/R/@EvCrr'), ExtractValue(Datos, '/CIA/R/@Act') = 'true', Usuario);
  SET vId = LAST_INSERT_ID();
  UPDATE tblCompania c SET c.Token = CONCAT('CIA-', vId) WHERE c.IdCompania = vId;
  SELECT vId AS IDCOMPANIA, 'Compañía creada' AS MENSAJE;
END $$

-- The state is left to spCompanias_ModificarEstado.
DROP PROCEDURE IF EXISTS spCompanias_Modificar $$
CREATE PROCEDURE spCompanias_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/CIA/R/@Id');
  UPDATE tblCompania c
     SET c.IdEmpresa = ExtractValue(Datos, '/CIA/R/@IdEmp'), c.Nombre = fnXmlValor(Datos, '/CIA/R/@Nom'),
         c.Descripcion = fnXmlValor(Datos, '/CIA/R/@Des'), c.Direccion = fnXmlValor(Datos, '/CIA/R/@Dir'),
         c.Responsable = fnXmlValor(Datos, '/CIA/R/@Res'), c.Ruc = fnXmlValor(Datos, '/CIA/R/@Ruc'),
         c.Telefono1 = fnXmlValor(Datos, '/CIA/R/@Tel1'), c.Telefono2 = fnXmlValor(Datos, '/CIA/R/@Tel2'),
         c.Correo = fnXmlValor(Datos, '/CIA/R/@Crr'), c.IdProvincia = ExtractValue(Datos, '/CIA/R/@IdPr'),
         c.IdCanton = ExtractValue(Datos, '/CIA/R/@IdCn'), c.EsContribuyente = ExtractValue(Datos, '/CIA/R/@EsCt'),
         c.EnviaCorreo = ExtractValue(Datos, '/CIA/R/@EvCrr'), c.FechaModificacion = NOW(), c.UsuarioModificacion = Usuario
   WHERE c.IdCompania = vId;
  SELECT vId AS IdCompania, 'Compañía modificada' AS Mensaje;
END $$

DROP PROCEDURE IF EXISTS spCompanias_ModificarEstado $$
CREATE PROCEDURE spCompanias_ModificarEstado(IN IdCompania INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblCompania c SET c.Activo = NOT c.Activo, c.FechaModificacion = NOW(), c.UsuarioModificacion = Usuario
   WHERE c.IdCompania = IdCompania;
END $$

DROP PROCEDURE IF EXISTS spEmpresas_Consultar $$
CREATE PROCEDURE spEmpresas_Consultar(IN IdEmpresa INT, IN Activo TINYINT(1))
BEGIN
  SELECT e.IdEmpresa, e.Nombre FROM tblEmpresa e
   WHERE (IFNULL(IdEmpresa, 0) = 0 OR e.IdEmpresa = IdEmpresa) AND (IFNULL(Activo, 0) = 0 OR e.Activo = 1)
   ORDER BY e.Nombre;
END $$

-- All provinces are Ecuador's; Codigo is the two-digit INEC code.
DROP PROCEDURE IF EXISTS spProvincias_Consultar $$
CREATE PROCEDURE spProvincias_Consultar(IN IdProvincia INT, IN Activo TINYINT(1))
BEGIN
  SELECT p.IdProvincia, 1 AS IdPais, 'Ecuador' AS Pais, p.Nombre, LPAD(p.IdProvincia, 2, '0') AS Codigo
    FROM tblProvincia p
   WHERE (IFNULL(IdProvincia, 0) = 0 OR p.IdProvincia = IdProvincia) AND (IFNULL(Activo, 0) = 0 OR p.Activo = 1)
   ORDER BY p.Nombre;
END $$

DROP PROCEDURE IF EXISTS spCantones_Consultar $$
CREATE PROCEDURE spCantones_Consultar(IN IdCanton INT, IN IdProvincia INT, IN Activo TINYINT(1))
BEGIN
  SELECT c.IdCanton, c.IdProvincia, c.Nombre FROM tblCanton c
   WHERE (IFNULL(IdCanton, 0) = 0 OR c.IdCanton = IdCanton) AND (IFNULL(IdProvincia, 0) = 0 OR c.IdProvincia = IdProvincia)
     AND (IFNULL(Activo, 0) = 0 OR c.Activo = 1)
   ORDER BY c.Nombre;
END $$

-- Clients (spCliente_Consultar is in sp_dashboard.sql) -------------------------------------------

DROP PROCEDURE IF EXISTS spTipoDocumentoConsultar $$
CREATE PROCEDURE spTipoDocumentoConsultar(IN IdTipoDocumento INT)
BEGIN
  SELECT t.IdTipoDocumento, t.Nombre FROM tblTipoDocumento t
   WHERE t.Activo = 1 AND (IFNULL(IdTipoDocumento, 0) = 0 OR t.IdTipoDocumento = IdTipoDocumento)
   ORDER BY t.IdTipoDocumento;
END $$

-- <CLT><R Id IdComp IdTpDoc Doc RzSc Dir Ema Tel Act/></CLT>
DROP PROCEDURE IF EXISTS spCliente_Crear $$
CREATE PROCEDURE spCliente_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT;
  INSERT INTO tblCliente (IdCompania, IdTipoDocumento, Documento, RazonSocial, Direccion, Email, Telefono, Activo, UsuarioCreacion)
  VALUES (ExtractValue(Datos, '/CLT/R/@IdComp'), ExtractValue(Datos, '/CLT/R/@IdTpDoc'), fnXmlValor(Datos, '/CLT/R/@Doc'),
          fnXmlValor(Datos, '/CLT/R/@RzSc'), fnXmlValor(Datos, '/CLT/R/@Dir'), fnXmlValor(Datos, '/CLT/R/@Ema'),
          fnXmlValor(Datos, '/CLT/R/@Tel'), ExtractValue(Datos, '/CLT/R/@Act') = 'true', Usuario);
  SET vId = LAST_INSERT_ID();
  SELECT vId AS IDCLIENTE, 'Cliente creado' AS MENSAJE;
END $$

-- Only a client of the company sent (the signed-in user's) is changed; the state is left to
-- spCliente_ModificarEstado.
DROP PROCEDURE IF EXISTS spCliente_Modificar $$
CREATE PROCEDURE spCliente_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/CLT/R/@Id');
  UPDATE tblCliente c
     SET c.IdTipoDocumento = ExtractValue(Datos, '/CLT/R/@IdTpDoc'), c.Documento = fnXmlValor(Datos, '/CLT/R/@Doc'),
         c.RazonSocial = fnXmlValor(Datos, '/CLT/R/@RzSc'), c.Direccion = fnXmlValor(Datos, '/CLT/R/@Dir'),
         c.Email = fnXmlValor(Datos, '/CLT/R/@Ema'), c.Telefono = fnXmlValor(Datos, '/CLT/R/@Tel'),
         c.FechaModificacion = NOW(), c.UsuarioModificacion = Usuario
   WHERE c.IdCliente = vId AND c.IdCompania = ExtractValue(Datos, '/CLT/R/@IdComp');
  SELECT vId AS IDCLIENTE, 'Cliente modificado' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spCliente_ModificarEstado $$
CREATE PROCEDURE spCliente_ModificarEstado(IN IdCliente INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblCliente c SET c.Activo = NOT c.Activo, c.FechaModificacion = NOW(), c.UsuarioModificacion = Usuario
   WHERE c.IdCliente = IdCliente;
END $$

-- Products (spProducto_Consultar is in sp_operacion.sql) ----------------------------------------

DROP PROCEDURE IF EXISTS spTipoProducto_Consultar $$
CREATE PROCEDURE spTipoProducto_Consultar(IN IdTipoProducto INT)
BEGIN
  SELECT t.IdTipoProducto, t.TipoProducto, t.Descripcion FROM tblTipoProducto t
   WHERE t.Activo = 1 AND (IFNULL(IdTipoProducto, 0) = 0 OR t.IdTipoProducto = IdTipoProducto)
   ORDER BY t.IdTipoProducto;
END $$

DROP PROCEDURE IF EXISTS spIVA_Consultar $$
CREATE PROCEDURE spIVA_Consultar(IN IdIva INT)
BEGIN
  SELECT i.IdIva, i.Iva, i.Descripcion FROM tblIva i
   WHERE i.Activo = 1 AND (IFNULL(IdIva, 0) = 0 OR i.IdIva = IdIva)
   ORDER BY i.IdIva;
END $$

-- <PROD><R Id IdComp CodP CodA Des Prec Cost IdTpPr IdIv Act/></PROD>; Prec and Cost with a dot.
DROP PROCEDURE IF EXISTS spProducto_Crear $$
CREATE PROCEDURE spProducto_Crear(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT;
  INSERT INTO tblProducto (IdCompania, CodigoProducto, CodigoAuxiliar, Descripcion, Precio, Costo, IdTipoProducto, IdIva,
                           Activo, UsuarioCreacion)
  VALUES (ExtractValue(Datos, '/PROD/R/@IdComp'), fnXmlValor(Datos, '/PROD/R/@CodP'), fnXmlValor(Datos, '/PROD/R/@CodA'),
          fnXmlValor(Datos, '/PROD/R/@Des'), ExtractValue(Datos, '/PROD/R/@Prec'), ExtractValue(Datos, '/PROD/R/@Cost'),
          ExtractValue(Datos, '/PROD/R/@IdTpPr'), ExtractValue(Datos, '/PROD/R/@IdIv'), ExtractValue(Datos, '/PROD/R/@Act') = 'true',
          Usuario);
  SET vId = LAST_INSERT_ID();
  SELECT vId AS IDPRODUCTO, 'Producto creado' AS MENSAJE;
END $$

-- Only a product of the company sent (the signed-in user's) is changed; the state is left to
-- spProducto_ModificarEstado.
DROP PROCEDURE IF EXISTS spProducto_Modificar $$
CREATE PROCEDURE spProducto_Modificar(IN Datos LONGTEXT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  DECLARE vId INT DEFAULT ExtractValue(Datos, '/PROD/R/@Id');
  UPDATE tblProducto p
     SET p.CodigoProducto = fnXmlValor(Datos, '/PROD/R/@CodP'), p.CodigoAuxiliar = fnXmlValor(Datos, '/PROD/R/@CodA'),
         p.Descripcion = fnXmlValor(Datos, '/PROD/R/@Des'), p.Precio = ExtractValue(Datos, '/PROD/R/@Prec'),
         p.Costo = ExtractValue(Datos, '/PROD/R/@Cost'), p.IdTipoProducto = ExtractValue(Datos, '/PROD/R/@IdTpPr'),
         p.IdIva = ExtractValue(Datos, '/PROD/R/@IdIv'), p.FechaModificacion = NOW(), p.UsuarioModificacion = Usuario
   WHERE p.IdProducto = vId AND p.IdCompania = ExtractValue(Datos, '/PROD/R/@IdComp');
  SELECT vId AS IDPRODUCTO, 'Producto modificado' AS MENSAJE;
END $$

DROP PROCEDURE IF EXISTS spProducto_ModificarEstado $$
CREATE PROCEDURE spProducto_ModificarEstado(IN IdProducto INT, IN Usuario VARCHAR(100), IN IP VARCHAR(100))
BEGIN
  UPDATE tblProducto p SET p.Activo = NOT p.Activo, p.FechaModificacion = NOW(), p.UsuarioModificacion = Usuario
   WHERE p.IdProducto = IdProducto;
END $$

DELIMITER ;
