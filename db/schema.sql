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

-- Configuración: impuestos, formas de pago, condiciones de recepción por tipo de comprobante,
-- credenciales y firma electrónica de cada compañía (una fila por compañía; el logo va en
-- tblCompania.ImagenLogo), tipos de comprobante que emite cada compañía con su RIDE, y las
-- condiciones de recepción elegidas por compañía y tipo.
CREATE TABLE IF NOT EXISTS tblImpuesto (
  IdImpuesto INT AUTO_INCREMENT PRIMARY KEY,
  Impuesto VARCHAR(100) NOT NULL,
  Descripcion VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblFormaPago (
  IdFormaPago INT AUTO_INCREMENT PRIMARY KEY,
  Codigo VARCHAR(10) NOT NULL,
  Descripcion VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblCondicionTipoComprobante (
  IdCondicionTipoComprobante INT AUTO_INCREMENT PRIMARY KEY,
  CondicionTipoComprobante VARCHAR(100) NOT NULL,
  Descripcion VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblCompaniaCredenciales (
  IdCompaniaCredencial INT AUTO_INCREMENT PRIMARY KEY,
  IdCompania INT NOT NULL UNIQUE,
  IdUsuario INT,
  Ruc VARCHAR(13),
  CedulaAdicional VARCHAR(13),
  Contrasena VARCHAR(200),
  RucPdf VARCHAR(500),
  CedulaPdf VARCHAR(500),
  FirmaElectronica VARCHAR(500),
  ClaveFirmaElectronica VARCHAR(200),
  FechaInicioFirma DATETIME,
  FechaCaducidadFirma DATETIME,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS tblCompaniaTipoComprobante (
  IdCompaniaTipoComprobante INT AUTO_INCREMENT PRIMARY KEY,
  IdCompania INT NOT NULL,
  IdTipoComprobante INT NOT NULL,
  ChkRidePersonalizado TINYINT(1) NOT NULL DEFAULT 0,
  RidePersonalizado VARCHAR(500),
  RideDefault VARCHAR(500),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  UNIQUE (IdCompania, IdTipoComprobante)
);

CREATE TABLE IF NOT EXISTS tblRecepcionCompaniaTipoComprobante (
  IdRecepcionCompaniaTipoComprobante INT AUTO_INCREMENT PRIMARY KEY,
  IdCompania INT NOT NULL,
  IdTipoComprobante INT NOT NULL,
  IdCondicionTipoComprobante INT NOT NULL,
  EstadoCondicion TINYINT(1) NOT NULL DEFAULT 0,
  FechaMinSyncERP DATETIME,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  UNIQUE (IdCompania, IdTipoComprobante, IdCondicionTipoComprobante)
);

-- Operación (manual vouchers). Each document table links to its tblComprobante row by IdComprobante
-- and keeps what the voucher's SRI XML needs that tblComprobante and tblCompania don't hold.

-- VAT rates: Iva is the rate in percent, CodigoPorcentaje the SRI code (codigoPorcentaje).
CREATE TABLE IF NOT EXISTS tblIva (
  IdIva INT PRIMARY KEY,
  Iva VARCHAR(10) NOT NULL,
  Descripcion VARCHAR(100) NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblTipoProducto (
  IdTipoProducto INT PRIMARY KEY,
  TipoProducto VARCHAR(100) NOT NULL,
  Descripcion VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS tblProducto (
  IdProducto INT AUTO_INCREMENT PRIMARY KEY,
  IdCompania INT NOT NULL,
  CodigoProducto VARCHAR(25) NOT NULL,
  CodigoAuxiliar VARCHAR(25),
  Descripcion VARCHAR(300) NOT NULL,
  Precio DECIMAL(18,6) NOT NULL DEFAULT 0,
  Costo DECIMAL(18,6) NOT NULL DEFAULT 0,
  IdTipoProducto INT NOT NULL,
  IdIva INT NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  KEY (IdCompania)
);

-- Direccion is the voucher's dirEstablecimiento.
CREATE TABLE IF NOT EXISTS tblEstablecimiento (
  IdEstablecimiento INT AUTO_INCREMENT PRIMARY KEY,
  IdConfiguracionCredenciales INT,
  IdCompania INT NOT NULL,
  Establecimiento VARCHAR(3) NOT NULL,
  Descripcion VARCHAR(300),
  Direccion VARCHAR(500),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  KEY (IdCompania)
);

CREATE TABLE IF NOT EXISTS tblPuntoEmision (
  IdPuntoEmision INT AUTO_INCREMENT PRIMARY KEY,
  IdEstablecimiento INT NOT NULL,
  PuntoEmision VARCHAR(3) NOT NULL,
  Descripcion VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  KEY (IdEstablecimiento)
);

-- The last sequential issued by an emission point for a voucher type.
CREATE TABLE IF NOT EXISTS tblSecuencia (
  IdSecuencia INT AUTO_INCREMENT PRIMARY KEY,
  IdPuntoEmision INT NOT NULL,
  IdTipoComprobante INT NOT NULL,
  Secuencial INT NOT NULL DEFAULT 0,
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100),
  UNIQUE (IdPuntoEmision, IdTipoComprobante)
);

-- SRI withholding codes (codigoRetencion) by tax (Codigo: 1 renta, 2 IVA) and percentage.
CREATE TABLE IF NOT EXISTS tblCodigoRetencion (
  IdCodigoRetencion INT AUTO_INCREMENT PRIMARY KEY,
  Codigo INT NOT NULL,
  Porcentaje DECIMAL(6,2) NOT NULL,
  CodigoRetencion VARCHAR(10) NOT NULL,
  Descripcion VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  UNIQUE (Codigo, Porcentaje)
);

-- Invoices. TipoIdentificacionComprador is the SRI code (tblTipoDocumento.Codigo).
CREATE TABLE IF NOT EXISTS tblFactura (
  IdFactura BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdComprobante BIGINT NOT NULL,
  IdCompania INT NOT NULL,
  IdFacturaCliente VARCHAR(50),
  CodigoDocumento VARCHAR(2) NOT NULL,
  Establecimiento VARCHAR(3) NOT NULL,
  FechaEmision DATE NOT NULL,
  DireccionEstablecimiento VARCHAR(500),
  ContribuyenteEspecial VARCHAR(13),
  ObligadoContabilidad VARCHAR(2),
  TipoIdentificacionComprador VARCHAR(2),
  IdentificacionComprador VARCHAR(20),
  RazonSocialComprador VARCHAR(300),
  DireccionComprador VARCHAR(500),
  GuiaRemision VARCHAR(17),
  TotalSinImpuestos DECIMAL(18,2) NOT NULL,
  TotalDescuento DECIMAL(18,2) NOT NULL,
  Propina DECIMAL(18,2) NOT NULL,
  ImporteTotal DECIMAL(18,2) NOT NULL,
  Moneda VARCHAR(15),
  ValorRetencionIva DECIMAL(18,2) NOT NULL DEFAULT 0,
  ValorRetencionRenta DECIMAL(18,2) NOT NULL DEFAULT 0,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdComprobante)
);

CREATE TABLE IF NOT EXISTS tblFacturaDetalle (
  IdFacturaDetalle BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdFactura BIGINT NOT NULL,
  IdProducto INT,
  CodigoPrincipal VARCHAR(25),
  CodigoAuxiliar VARCHAR(25),
  Descripcion VARCHAR(300),
  Cantidad DECIMAL(18,6) NOT NULL,
  PrecioUnitario DECIMAL(18,6) NOT NULL,
  Descuento DECIMAL(18,2) NOT NULL,
  PrecioTotalSinImpuesto DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdFactura)
);

-- Codigo is the SRI tax code (2 IVA), CodigoPorcentaje its rate code, Tarifa the rate in percent.
CREATE TABLE IF NOT EXISTS tblFacturaDetalleImpuesto (
  IdFacturaDetalleImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdFacturaDetalle BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  Tarifa DECIMAL(6,2) NOT NULL,
  BaseImponible DECIMAL(18,2) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdFacturaDetalle)
);

CREATE TABLE IF NOT EXISTS tblFacturaImpuesto (
  IdFacturaImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdFactura BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  DescuentoAdicional DECIMAL(18,2) NOT NULL DEFAULT 0,
  BaseImponible DECIMAL(18,2) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdFactura)
);

-- FormaPago is the SRI code (01: sin utilización del sistema financiero).
CREATE TABLE IF NOT EXISTS tblFacturaPago (
  IdFacturaPago BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdFactura BIGINT NOT NULL,
  FormaPago VARCHAR(2) NOT NULL,
  Total DECIMAL(18,2) NOT NULL,
  Plazo INT NOT NULL DEFAULT 0,
  UnidadTiempo VARCHAR(10),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdFactura)
);

CREATE TABLE IF NOT EXISTS tblFacturaAdicional (
  IdFacturaAdicional BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdFactura BIGINT NOT NULL,
  Nombre VARCHAR(300) NOT NULL,
  Valor VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdFactura)
);

CREATE TABLE IF NOT EXISTS tblNotaCredito (
  IdNotaCredito BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdComprobante BIGINT NOT NULL,
  IdCompania INT NOT NULL,
  IdNotaCreditoCliente VARCHAR(50),
  CodigoDocumento VARCHAR(2) NOT NULL,
  Establecimiento VARCHAR(3) NOT NULL,
  FechaEmision DATE NOT NULL,
  DireccionEstablecimiento VARCHAR(500),
  ContribuyenteEspecial VARCHAR(13),
  ObligadoContabilidad VARCHAR(2),
  TipoIdentificacionComprador VARCHAR(2),
  IdentificacionComprador VARCHAR(20),
  RazonSocialComprador VARCHAR(300),
  CodigoDocumentoModificado VARCHAR(2),
  NumeroDocumentoModificado VARCHAR(17),
  FechaEmisionDocSustento DATE,
  TotalSinImpuestos DECIMAL(18,2) NOT NULL,
  ValorModificacion DECIMAL(18,2) NOT NULL,
  Moneda VARCHAR(15),
  Motivo VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdComprobante)
);

CREATE TABLE IF NOT EXISTS tblNotaCreditoDetalle (
  IdNotaCreditoDetalle BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaCredito BIGINT NOT NULL,
  IdProducto INT,
  CodigoInterno VARCHAR(25),
  CodigoAdicional VARCHAR(25),
  Descripcion VARCHAR(300),
  Cantidad DECIMAL(18,6) NOT NULL,
  PrecioUnitario DECIMAL(18,6) NOT NULL,
  Descuento DECIMAL(18,2) NOT NULL,
  PrecioTotalSinImpuesto DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdNotaCredito)
);

CREATE TABLE IF NOT EXISTS tblNotaCreditoDetalleImpuesto (
  IdNotaCreditoDetalleImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaCreditoDetalle BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  Tarifa DECIMAL(6,2) NOT NULL,
  BaseImponible DECIMAL(18,2) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdNotaCreditoDetalle)
);

CREATE TABLE IF NOT EXISTS tblNotaCreditoImpuesto (
  IdNotaCreditoImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaCredito BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  BaseImponible DECIMAL(18,2) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdNotaCredito)
);

CREATE TABLE IF NOT EXISTS tblNotaCreditoAdicional (
  IdNotaCreditoAdicional BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaCredito BIGINT NOT NULL,
  Nombre VARCHAR(300) NOT NULL,
  Valor VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdNotaCredito)
);

CREATE TABLE IF NOT EXISTS tblNotaDebito (
  IdNotaDebito BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdComprobante BIGINT NOT NULL,
  IdCompania INT NOT NULL,
  IdNotaDebitoCliente VARCHAR(50),
  CodigoDocumento VARCHAR(2) NOT NULL,
  Establecimiento VARCHAR(3) NOT NULL,
  FechaEmision DATE NOT NULL,
  DireccionEstablecimiento VARCHAR(500),
  ContribuyenteEspecial VARCHAR(13),
  ObligadoContabilidad VARCHAR(2),
  TipoIdentificacionComprador VARCHAR(2),
  IdentificacionComprador VARCHAR(20),
  RazonSocialComprador VARCHAR(300),
  CodigoDocumentoModificado VARCHAR(2),
  NumeroDocumentoModificado VARCHAR(17),
  FechaEmisionDocumentoSustento DATE,
  TotalSinImpuestos DECIMAL(18,2) NOT NULL,
  ValorTotal DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdComprobante)
);

CREATE TABLE IF NOT EXISTS tblNotaDebitoMotivo (
  IdNotaDebitoMotivo BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaDebito BIGINT NOT NULL,
  Razon VARCHAR(300) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdNotaDebito)
);

CREATE TABLE IF NOT EXISTS tblNotaDebitoImpuesto (
  IdNotaDebitoImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaDebito BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  Tarifa DECIMAL(6,2) NOT NULL,
  BaseImponible DECIMAL(18,2) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdNotaDebito)
);

CREATE TABLE IF NOT EXISTS tblNotaDebitoPago (
  IdNotaDebitoPago BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaDebito BIGINT NOT NULL,
  FormaPago VARCHAR(2) NOT NULL,
  Total DECIMAL(18,2) NOT NULL,
  Plazo INT NOT NULL DEFAULT 0,
  UnidadTiempo VARCHAR(10),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdNotaDebito)
);

CREATE TABLE IF NOT EXISTS tblNotaDebitoAdicional (
  IdNotaDebitoAdicional BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdNotaDebito BIGINT NOT NULL,
  Nombre VARCHAR(300) NOT NULL,
  Valor VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdNotaDebito)
);

-- PeriodoFiscal is mm/aaaa.
CREATE TABLE IF NOT EXISTS tblRetencion (
  IdRetencion BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdComprobante BIGINT NOT NULL,
  IdCompania INT NOT NULL,
  IdRetencionCliente VARCHAR(50),
  CodigoDocumento VARCHAR(2) NOT NULL,
  Establecimiento VARCHAR(3) NOT NULL,
  FechaEmision DATE NOT NULL,
  DireccionEstablecimiento VARCHAR(500),
  ContribuyenteEspecial VARCHAR(13),
  ObligadoContabilidad VARCHAR(2),
  TipoIdentificacionSujetoRetenido VARCHAR(2),
  IdentificacionSujetoRetenido VARCHAR(20),
  RazonSocialSujetoRetenido VARCHAR(300),
  PeriodoFiscal VARCHAR(7),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdComprobante)
);

CREATE TABLE IF NOT EXISTS tblRetencionImpuesto (
  IdRetencionImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdRetencion BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoRetencion VARCHAR(10),
  BaseImponible DECIMAL(18,2) NOT NULL,
  PorcentajeRetener DECIMAL(6,2) NOT NULL,
  ValorRetenido DECIMAL(18,2) NOT NULL,
  CodigoDocumentoSustento VARCHAR(2),
  NumeroDocumentoSustento VARCHAR(17),
  FechaEmisionDocumentoSustento DATE,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdRetencion)
);

CREATE TABLE IF NOT EXISTS tblRetencionAdicional (
  IdRetencionAdicional BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdRetencion BIGINT NOT NULL,
  Nombre VARCHAR(300) NOT NULL,
  Valor VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdRetencion)
);

-- Remission guides: recipients, item lines (each under a recipient), line extras and header extras.
CREATE TABLE IF NOT EXISTS tblGuiaRemision (
  IdGuiaRemision BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdComprobante BIGINT NOT NULL,
  IdCompania INT NOT NULL,
  IdGuiaRemisionCliente VARCHAR(50),
  CodigoDocumento VARCHAR(2) NOT NULL,
  Establecimiento VARCHAR(3) NOT NULL,
  FechaEmision DATE NOT NULL,
  DireccionEstablecimiento VARCHAR(500),
  DireccionPartida VARCHAR(300),
  RazonSocialTransportista VARCHAR(300),
  TipoIdentificacionTransportista VARCHAR(2),
  RucTransportista VARCHAR(20),
  ObligadoContabilidad VARCHAR(2),
  ContribuyenteEspecial VARCHAR(13),
  FechaInicioTransporte DATE NOT NULL,
  FechaFinTransporte DATE NOT NULL,
  Placa VARCHAR(20),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdComprobante)
);

CREATE TABLE IF NOT EXISTS tblGuiaRemisionDestinatario (
  IdGuiaRemisionDestinatario BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdGuiaRemision BIGINT NOT NULL,
  IdGuiaRemisionDestinatarioCliente VARCHAR(50),
  IdentificacionDestinatario VARCHAR(20),
  RazonSocialDestinatario VARCHAR(300),
  DireccionDestinatario VARCHAR(300),
  MotivoTraslado VARCHAR(300),
  DocumentoAduaneroUnico VARCHAR(20),
  CodigoEstablecimientoDestino VARCHAR(3),
  Ruta VARCHAR(300),
  CodigoDocumentoSustento VARCHAR(2),
  NumeroDocumentoSustento VARCHAR(17),
  NumeroAutorizacionDocumentoSustento VARCHAR(49),
  FechaEmisionDocumentoSustento DATE,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdGuiaRemision)
);

CREATE TABLE IF NOT EXISTS tblGuiaRemisionDetalle (
  IdGuiaRemisionDetalle BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdGuiaRemision BIGINT NOT NULL,
  IdGuiaRemisionDestinatario BIGINT,
  IdGuiaRemisionDetalleCliente VARCHAR(50),
  IdProducto INT,
  IdProductoCliente VARCHAR(50),
  CodigoInterno VARCHAR(25),
  CodigoAdicional VARCHAR(25),
  Descripcion VARCHAR(300),
  Cantidad DECIMAL(18,6) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdGuiaRemision)
);

CREATE TABLE IF NOT EXISTS tblGuiaRemisionDetalleAdicional (
  IdGuiaRemisionDetalleAdicional BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdGuiaRemisionDetalle BIGINT NOT NULL,
  Nombre VARCHAR(300) NOT NULL,
  Valor VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdGuiaRemisionDetalle)
);

CREATE TABLE IF NOT EXISTS tblGuiaRemisionAdicional (
  IdGuiaRemisionAdicional BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdGuiaRemision BIGINT NOT NULL,
  Nombre VARCHAR(300) NOT NULL,
  Valor VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdGuiaRemision)
);

-- Purchase settlements: the supplier is a client of the company (tblCliente).
CREATE TABLE IF NOT EXISTS tblLiquidacionCompras (
  IdLiquidacionCompras BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdComprobante BIGINT NOT NULL,
  IdCompania INT NOT NULL,
  IdLiquidacionComprasCliente VARCHAR(50),
  CodigoDocumento VARCHAR(2) NOT NULL,
  Establecimiento VARCHAR(3) NOT NULL,
  FechaEmision DATE NOT NULL,
  DireccionEstablecimiento VARCHAR(500),
  ContribuyenteEspecial VARCHAR(13),
  ObligadoContabilidad VARCHAR(2),
  TipoIdentificacionProveedor VARCHAR(2),
  IdentificacionProveedor VARCHAR(20),
  RazonSocialProveedor VARCHAR(300),
  DireccionProveedor VARCHAR(500),
  TotalSinImpuestos DECIMAL(18,2) NOT NULL,
  TotalDescuento DECIMAL(18,2) NOT NULL,
  TotalImpuestoReembolso DECIMAL(18,2) NOT NULL DEFAULT 0,
  TotalBaseImponibleReembolso DECIMAL(18,2) NOT NULL DEFAULT 0,
  ImporteTotal DECIMAL(18,2) NOT NULL,
  Moneda VARCHAR(15),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  KEY (IdComprobante)
);

CREATE TABLE IF NOT EXISTS tblLiquidacionComprasDetalle (
  IdLiquidacionComprasDetalle BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdLiquidacionCompras BIGINT NOT NULL,
  CodigoPrincipal VARCHAR(25),
  CodigoAuxiliar VARCHAR(25),
  Descripcion VARCHAR(300),
  Cantidad DECIMAL(18,6) NOT NULL,
  PrecioUnitario DECIMAL(18,6) NOT NULL,
  Descuento DECIMAL(18,2) NOT NULL,
  PrecioTotalSinImpuesto DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdLiquidacionCompras)
);

CREATE TABLE IF NOT EXISTS tblLiquidacionComprasDetalleImpuesto (
  IdLiquidacionComprasDetalleImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdLiquidacionComprasDetalle BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  Tarifa DECIMAL(6,2) NOT NULL,
  BaseImponible DECIMAL(18,2) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdLiquidacionComprasDetalle)
);

CREATE TABLE IF NOT EXISTS tblLiquidacionComprasImpuesto (
  IdLiquidacionComprasImpuesto BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdLiquidacionCompras BIGINT NOT NULL,
  Codigo INT NOT NULL,
  CodigoPorcentaje INT NOT NULL,
  BaseImponible DECIMAL(18,2) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL,
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdLiquidacionCompras)
);

CREATE TABLE IF NOT EXISTS tblLiquidacionComprasPago (
  IdLiquidacionComprasPago BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdLiquidacionCompras BIGINT NOT NULL,
  FormaPago VARCHAR(2) NOT NULL,
  Total DECIMAL(18,2) NOT NULL,
  Plazo INT NOT NULL DEFAULT 0,
  UnidadTiempo VARCHAR(10),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdLiquidacionCompras)
);

CREATE TABLE IF NOT EXISTS tblLiquidacionComprasAdicional (
  IdLiquidacionComprasAdicional BIGINT AUTO_INCREMENT PRIMARY KEY,
  IdLiquidacionCompras BIGINT NOT NULL,
  Nombre VARCHAR(300) NOT NULL,
  Valor VARCHAR(300),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  KEY (IdLiquidacionCompras)
);

-- Requests of the TorbeVex WCF service (002): the strings another system sent, as it sent them, and the
-- voucher they became. IdTipoDocumento is the tblTipoComprobante id (0 for an unknown type); IdEstado 1
-- registered, 2 distributed (IdComprobante set); Mensaje is why a request was refused.
CREATE TABLE IF NOT EXISTS tblTorbeVex (
  IdTorbeVex INT AUTO_INCREMENT PRIMARY KEY,
  IdTipoDocumento INT NOT NULL,
  Token VARCHAR(100),
  Cabecera LONGTEXT,
  CabeceraImp LONGTEXT,
  CabeceraAdic LONGTEXT,
  Detalle LONGTEXT,
  DetalleImp LONGTEXT,
  DetalleAdic LONGTEXT,
  Exportacion LONGTEXT,
  FormaPago LONGTEXT,
  Destinatario LONGTEXT,
  ClaveAcceso VARCHAR(49),
  IdComprobante BIGINT,
  Mensaje VARCHAR(500),
  IdEstado INT NOT NULL DEFAULT 1,
  FechaSincronizacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  IP VARCHAR(100),
  Activo TINYINT(1) NOT NULL DEFAULT 1,
  FechaCreacion DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UsuarioCreacion VARCHAR(100),
  FechaModificacion DATETIME,
  UsuarioModificacion VARCHAR(100)
);
