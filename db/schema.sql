-- Tables of FacturacionElectronica (MariaDB). Re-runnable: tables are created only when missing.
-- Booleans are TINYINT(1); ids are AUTO_INCREMENT.

CREATE TABLE IF NOT EXISTS tblEstado (
  IdEstado INT PRIMARY KEY,
  Nombre VARCHAR(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS tblEmpresa (
  IdEmpresa INT AUTO_INCREMENT PRIMARY KEY,
  Nombre VARCHAR(200) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblCompania (
  IdCompania INT AUTO_INCREMENT PRIMARY KEY,
  IdEmpresa INT NOT NULL,
  Nombre VARCHAR(300),
  RazonSocial VARCHAR(300),
  Descripcion VARCHAR(500),
  Direccion VARCHAR(500),
  Responsable VARCHAR(200),
  Ruc VARCHAR(13),
  Telefono1 VARCHAR(30),
  Telefono2 VARCHAR(30),
  Correo VARCHAR(300),
  Token VARCHAR(100),
  IdProvincia INT NOT NULL DEFAULT 0,
  IdCanton INT NOT NULL DEFAULT 0,
  EsContribuyente SMALLINT NOT NULL DEFAULT 0,
  EnviaCorreo SMALLINT NOT NULL DEFAULT 0,
  ImagenLogo VARCHAR(500),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblProvincia (
  IdProvincia INT PRIMARY KEY,
  Nombre VARCHAR(100) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblCanton (
  IdCanton INT PRIMARY KEY,
  IdProvincia INT NOT NULL,
  Nombre VARCHAR(100) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblPerfil (
  IdPerfil INT AUTO_INCREMENT PRIMARY KEY,
  Nombre VARCHAR(100) NOT NULL,
  Descripcion VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblRol (
  IdRol INT AUTO_INCREMENT PRIMARY KEY,
  Identificador VARCHAR(20) NOT NULL UNIQUE,
  Nombre VARCHAR(100) NOT NULL,
  Pagina VARCHAR(200),
  Opcion VARCHAR(100),
  EnMenu TINYINT(1) NOT NULL DEFAULT 0,
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblPerfilRol (
  IdPerfilRol INT AUTO_INCREMENT PRIMARY KEY,
  IdPerfil INT NOT NULL,
  IdRol INT NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  UNIQUE (IdPerfil, IdRol)
);

-- Clave holds SHA2(password, 256); the procedures hash what the application sends.
CREATE TABLE IF NOT EXISTS tblUsuario (
  IdUsuario INT AUTO_INCREMENT PRIMARY KEY,
  Cedula VARCHAR(13),
  Nombres VARCHAR(150),
  Apellidos VARCHAR(150),
  Email VARCHAR(300),
  Celular VARCHAR(30),
  Usuario VARCHAR(100) NOT NULL UNIQUE,
  Clave CHAR(64) NOT NULL,
  IdPerfil INT NOT NULL,
  IdCompania INT NOT NULL DEFAULT 0,
  UrlImagen VARCHAR(500),
  ChkCambioPass INT NOT NULL DEFAULT 0,
  TokenPass VARCHAR(100),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblUsuarioSesion (
  IdUsuarioSesion BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdUsuario INT NOT NULL,
  Token VARCHAR(20) NOT NULL,
  IP VARCHAR(100),
  Navegador VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaInicio DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  FechaFin DATETIME
);

CREATE TABLE IF NOT EXISTS tblTipoParametro (
  IdTipoParametro INT AUTO_INCREMENT PRIMARY KEY,
  Nombre VARCHAR(100) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblParametro (
  IdParametro INT AUTO_INCREMENT PRIMARY KEY,
  IdTipoParametro INT NOT NULL,
  Nombre VARCHAR(100) NOT NULL,
  Descripcion VARCHAR(300),
  Valor1 VARCHAR(500),
  Valor2 VARCHAR(500),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

-- ProcedimientoXml names the procedure that returns the unsigned XML of a voucher of the type.
CREATE TABLE IF NOT EXISTS tblTipoComprobante (
  IdTipoComprobante INT PRIMARY KEY,
  Nombre VARCHAR(100) NOT NULL,
  Codigo VARCHAR(2) NOT NULL,
  ProcedimientoXml VARCHAR(100),
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblEstadoComprobante (
  IdEstadoComprobante INT PRIMARY KEY,
  Descripcion VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS tblComprobante (
  IdComprobante BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdTipoComprobante INT NOT NULL,
  Token VARCHAR(100),
  Fecha DATETIME NOT NULL,
  FechaEnviado DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  RucCompania VARCHAR(13),
  Formato INT,
  XmlDatosGenerales LONGTEXT,
  XmlCabecera LONGTEXT,
  XmlCabeceraAdicionales LONGTEXT,
  XmlCabeceraImpuestos LONGTEXT,
  XmlPagos LONGTEXT,
  XmlDetalle LONGTEXT,
  XmlDetalleAdicionales LONGTEXT,
  XmlDetalleImpuestos LONGTEXT,
  Version INT,
  EstadoComprobante INT NOT NULL DEFAULT 1,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  Establecimiento VARCHAR(3),
  PuntoEmision VARCHAR(3),
  Secuencial VARCHAR(9),
  XmlFirmado LONGTEXT,
  XmlAutorizado LONGTEXT,
  ValorTotal DECIMAL(18,2),
  IdentificacionComprador VARCHAR(20),
  RazonSocialComprador VARCHAR(300),
  IdCompania INT,
  ImagenCodigoBarra VARCHAR(500),
  RutaRide VARCHAR(500),
  RutaXml VARCHAR(500),
  CorreoComprador VARCHAR(500),
  FechaRecepcion DATETIME,
  FechaAutorizacion DATETIME,
  NumeroAutorizacion VARCHAR(49),
  Observacion LONGTEXT,
  TokenComprobante VARCHAR(100),
  ClaveAcceso VARCHAR(49),
  CorreoEnviado INT,
  FechaCorreoEnviado DATETIME,
  IntentoSRI INT,
  CampoVisualizacion1 VARCHAR(300),
  CampoVisualizacion2 VARCHAR(300),
  CampoVisualizacion3 VARCHAR(300),
  CampoVisualizacion4 VARCHAR(300),
  CampoVisualizacion5 VARCHAR(300),
  KEY (IdCompania, Fecha),
  KEY (ClaveAcceso),
  KEY (TokenComprobante)
);

CREATE TABLE IF NOT EXISTS tblRecepcionComprobante (
  IdRecepcionComprobante BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdTipoComprobante INT NOT NULL,
  Token VARCHAR(100),
  Fecha DATETIME,
  FechaEnviado DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  RucCompania VARCHAR(13),
  Formato INT,
  XmlAutorizado LONGTEXT,
  Version VARCHAR(10),
  EstadoComprobante INT NOT NULL DEFAULT 1,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  Establecimiento VARCHAR(3),
  PuntoEmision VARCHAR(3),
  Secuencial VARCHAR(9),
  ValorTotal DECIMAL(18,2),
  Identificacion VARCHAR(20),
  RazonSocial VARCHAR(300),
  IdCompania INT,
  Correo VARCHAR(500),
  FechaRecepcion DATETIME,
  FechaAutorizacion DATETIME,
  NumeroAutorizacion VARCHAR(49),
  Observacion LONGTEXT,
  TokenComprobante VARCHAR(100),
  ClaveAcceso VARCHAR(49),
  IdAprobacion INT,
  KEY (IdCompania, Fecha)
);

CREATE TABLE IF NOT EXISTS tblBanners (
  IdBanner INT AUTO_INCREMENT PRIMARY KEY,
  Descripcion VARCHAR(300),
  Html LONGTEXT,
  Retraso INT,
  Activo TINYINT(1),
  IdEstado INT,
  FechaCreacion DATETIME,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblNotificaciones (
  IdNotificacion INT AUTO_INCREMENT PRIMARY KEY,
  Titulo VARCHAR(300),
  Mensaje LONGTEXT,
  Activo TINYINT(1),
  IdEstado INT NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblCliente (
  IdCliente INT AUTO_INCREMENT PRIMARY KEY,
  IdCompania INT NOT NULL,
  IdTipoDocumento INT NOT NULL,
  Documento VARCHAR(20) NOT NULL,
  RazonSocial VARCHAR(300) NOT NULL,
  Direccion VARCHAR(500),
  Email VARCHAR(500),
  Telefono VARCHAR(30),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblTransporte (
  IdTransporte INT AUTO_INCREMENT PRIMARY KEY,
  RazonSocialTrans VARCHAR(300),
  IdentificacionTrans VARCHAR(20),
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

-- Identification types of a client (SRI codes); spCliente_Consultar gives their name as TipoDocumento.
CREATE TABLE IF NOT EXISTS tblTipoDocumento (
  IdTipoDocumento INT PRIMARY KEY,
  Codigo VARCHAR(2) NOT NULL,
  Nombre VARCHAR(100) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1
);
