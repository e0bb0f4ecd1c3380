-- Catalogue rows the code relies on, and one administrator (usuario admin, clave admin) whose
-- profile holds every role. Re-runnable.
INSERT IGNORE INTO tblEstado (IdEstado, Nombre) VALUES (1, 'Activo'), (2, 'Inactivo');
-- Provinces with their INEC codes, and the capital canton of each (code: province * 100 + 1).
INSERT IGNORE INTO tblProvincia (IdProvincia, Nombre) VALUES
  (1, 'Azuay'),
  (2, 'Bolívar'),
  (3, 'Cañar'),
  (4, 'Carchi'),
  (5, 'Cotopaxi'),
  (6, 'Chimborazo'),
  (7, 'El Oro'),
  (8, 'Esmeraldas'),
  (9, 'Guayas'),
  (10, 'Imbabura'),
  (11, 'Loja'),
  (12, 'Los Ríos'),
  (13, 'Manabí'),
  (14, 'Morona Santiago'),
  (15, 'Napo'),
  (16, 'Pastaza'),
  (17, 'Pichincha'),
  (18, 'Tungurahua'),
  (19, 'Zamora Chinchipe'),
  (20, 'Galápagos'),
  (21, 'Sucumbíos'),
  (22, 'Orellana'),
  (23, 'Santo Domingo de los Tsáchilas'),
  (24, 'Santa Elena');
INSERT IGNORE INTO tblCanton (IdCanton, IdProvincia, Nombre) VALUES
  (101, 1, 'Cuenca'),
  (201, 2, 'Guaranda'),
  (301, 3, 'Azogues'),
  (401, 4, 'Tulcán'),
  (501, 5, 'Latacunga'),
  (601, 6, 'Riobamba'),
  (701, 7, 'Machala'),
  (801, 8, 'Esmeraldas'),
  (901, 9, 'Guayaquil'),
  (1001, 10, 'Ibarra'),
  (1101, 11, 'Loja'),
  (1201, 12, 'Babahoyo'),
  (1301, 13, 'Portoviejo'),
  (1401, 14, 'Morona'),
  (1501, 15, 'Tena'),
  (1601, 16, 'Pastaza'),
  (1701, 17, 'Quito'),
  (1801, 18, 'Ambato'),
  (1901, 19, 'Zamora'),
  (2001, 20, 'San Cristóbal'),
  (2101, 21, 'Lago Agrio'),
  (2201, 22, 'Orellana'),
  (2301, 23, 'Santo Domingo'),
  (2401, 24, 'Santa Elena');
INSERT IGNORE INTO tblEmpresa (IdEmpresa, Nombre) VALUES (1, 'CALLEMEX');
INSERT IGNORE INTO tblCompania (IdCompania, IdEmpresa, Nombre, RazonSocial, Descripcion, Direccion, Responsable, Ruc, Telefono1, Correo, Token, IdProvincia, IdCanton, EsContribuyente, EnviaCorreo)
VALUES (1, 1, 'CALLEMEX', 'CALLEMEX S.A.', 'Compañía emisora', 'Av. Amazonas N24-100, Quito', 'Administrador', '1790011674001', '022000000', 'facturacion@callemex.example', 'CIA-1', 17, 1701, 0, 1);

INSERT IGNORE INTO tblPerfil (IdPerfil, Nombre, Descripcion) VALUES (1, 'Administrador', 'Todos los roles');
INSERT IGNORE INTO tblRol (Identificador, Nombre) VALUES
  ('BAN_BLOQ', 'Activar/Inactivar Banners'),
  ('BAN_CONS', 'Consultar Banners'),
  ('BAN_CREA', 'Crear Banners'),
  ('BAN_MODI', 'Modificar Banners'),
  ('CIA_BLOQ', 'Activar/Inactivar Compañías'),
  ('CIA_CONS', 'Consultar Compañías'),
  ('CIA_CREA', 'Crear Compañías'),
  ('CIA_MODI', 'Modificar Compañías'),
  ('CLT_BLOQ', 'Activar/Inactivar Clientes'),
  ('CLT_CONS', 'Consultar Clientes'),
  ('CLT_CREA', 'Crear Clientes'),
  ('CLT_MODI', 'Modificar Clientes'),
  ('CONFC_CONS', 'Consultar Configuración de credenciales'),
  ('CONF_CONS', 'Consultar Configuración'),
  ('CTCM_CONS', 'Consultar Tipos de comprobante por compañía'),
  ('CTCM_CREA', 'Crear Tipos de comprobante por compañía'),
  ('CTCM_MODI', 'Modificar Tipos de comprobante por compañía'),
  ('CTC_BLOQ', 'Activar/Inactivar Condiciones por tipo de comprobante'),
  ('CTC_CONS', 'Consultar Condiciones por tipo de comprobante'),
  ('CTC_CREA', 'Crear Condiciones por tipo de comprobante'),
  ('CTC_MODI', 'Modificar Condiciones por tipo de comprobante'),
  ('ESTBA_CONS', 'Consultar Establecimientos (administración)'),
  ('ESTB_BLOQ', 'Activar/Inactivar Establecimientos'),
  ('ESTB_CONS', 'Consultar Establecimientos'),
  ('ESTB_CREA', 'Crear Establecimientos'),
  ('ESTB_MODI', 'Modificar Establecimientos'),
  ('FRMP_BLOQ', 'Activar/Inactivar Formas de pago'),
  ('FRMP_CONS', 'Consultar Formas de pago'),
  ('FRMP_CREA', 'Crear Formas de pago'),
  ('FRMP_MODI', 'Modificar Formas de pago'),
  ('IMP_BLOQ', 'Activar/Inactivar Impuestos'),
  ('IMP_CONS', 'Consultar Impuestos'),
  ('IMP_CREA', 'Crear Impuestos'),
  ('IMP_MODI', 'Modificar Impuestos'),
  ('NOT_BLOQ', 'Activar/Inactivar Notificaciones'),
  ('NOT_CONS', 'Consultar Notificaciones'),
  ('NOT_CREA', 'Crear Notificaciones'),
  ('NOT_MODI', 'Modificar Notificaciones'),
  ('PRF_CONS', 'Consultar Perfiles'),
  ('PRF_CREA', 'Crear Perfiles'),
  ('PRF_MODI', 'Modificar Perfiles'),
  ('PRG_BLOQ', 'Activar/Inactivar Parámetros'),
  ('PRG_CONS', 'Consultar Parámetros'),
  ('PRG_CREA', 'Crear Parámetros'),
  ('PRG_MODI', 'Modificar Parámetros'),
  ('PROD_BLOQ', 'Activar/Inactivar Productos'),
  ('PROD_CONS', 'Consultar Productos'),
  ('PROD_CREA', 'Crear Productos'),
  ('PROD_MODI', 'Modificar Productos'),
  ('PTEMA_CONS', 'Consultar Puntos de emisión (administración)'),
  ('PTEM_BLOQ', 'Activar/Inactivar Puntos de emisión'),
  ('PTEM_CONS', 'Consultar Puntos de emisión'),
  ('PTEM_CREA', 'Crear Puntos de emisión'),
  ('PTEM_MODI', 'Modificar Puntos de emisión'),
  ('PWD_MODI', 'Modificar Contraseña'),
  ('USU_CONS', 'Consultar Usuarios'),
  ('USU_CREA', 'Crear Usuarios'),
  ('USU_MODI', 'Modificar Usuarios');
INSERT IGNORE INTO tblPerfilRol (IdPerfil, IdRol, UsuarioCreacion) SELECT 1, r.IdRol, 'admin' FROM tblRol r;
INSERT IGNORE INTO tblUsuario (IdUsuario, Cedula, Nombres, Apellidos, Email, Celular, Usuario, Clave, IdPerfil, IdCompania, UrlImagen, UsuarioCreacion)
VALUES (1, '1710034065', 'Administrador', 'CALLEMEX', 'admin@callemex.example', '0990000000', 'admin', SHA2('admin', 256), 1, 1, '', 'admin');

INSERT IGNORE INTO tblTipoParametro (IdTipoParametro, Nombre) VALUES (1, 'General');
-- Parameter 1: Valor1 = '1' lets every profile sign in; anything else keeps the site in maintenance.
INSERT IGNORE INTO tblParametro (IdParametro, IdTipoParametro, Nombre, Descripcion, Valor1, Valor2)
VALUES (1, 1, 'SistemaDisponible', 'Sistema disponible (1) o en mantenimiento (0)', '1', '');

INSERT IGNORE INTO tblTipoComprobante (IdTipoComprobante, Nombre, Codigo, ProcedimientoXml) VALUES
  (1, 'Factura', '01', 'spFacturasXML_Consultar'),
  (2, 'Nota de Crédito', '04', 'spNotasCreditoXML_Consultar'),
  (3, 'Nota de Débito', '05', 'spNotasDebitoXML_Consultar'),
  (4, 'Guía de Remisión', '06', 'spGuiasRemisionXML_Consultar'),
  (5, 'Comprobante de Retención', '07', 'spRetencionesXML_Consultar'),
  (6, 'Liquidación de Compras', '03', 'spLiquidacionComprasXML_Consultar');
-- The ids are those of ProcesoSRI.Estados.
INSERT IGNORE INTO tblEstadoComprobante (IdEstadoComprobante, Descripcion) VALUES
  (1, 'Pendiente'), (2, 'Recibida'), (3, 'Autorizado'), (4, 'Devuelta'), (5, 'En procesamiento'), (6, 'No autorizado');
INSERT IGNORE INTO tblTipoDocumento (IdTipoDocumento, Codigo, Nombre) VALUES
  (1, '04', 'RUC'), (2, '05', 'Cédula'), (3, '06', 'Pasaporte'), (4, '07', 'Consumidor final'), (5, '08', 'Identificación del exterior');
-- Reception conditions per voucher type; CofiguracionCredenciales draws condition 3 with its minimum ERP sync date.
INSERT IGNORE INTO tblCondicionTipoComprobante (IdCondicionTipoComprobante, CondicionTipoComprobante, Descripcion, UsuarioCreacion) VALUES
  (1, 'Aprobación', 'Los comprobantes recibidos requieren aprobación', 'admin'),
  (2, 'Notificación por correo', 'Se notifica por correo la recepción del comprobante', 'admin'),
  (3, 'Sincronizar ERP', 'Los comprobantes recibidos se sincronizan con el ERP desde una fecha mínima', 'admin');
-- Operación: VAT rates (SRI codigoPorcentaje), product types, withholding codes (SRI codigoRetencion),
-- and for company 1 its establishment 001 with emission point 001, three products, a client and a carrier.
INSERT IGNORE INTO tblIva (IdIva, Iva, Descripcion, CodigoPorcentaje) VALUES
  (1, '0', 'IVA 0%', 0), (2, '12', 'IVA 12%', 2), (3, '15', 'IVA 15%', 4), (4, '5', 'IVA 5%', 5),
  (5, '0', 'No objeto de IVA', 6), (6, '0', 'Exento de IVA', 7);
INSERT IGNORE INTO tblTipoProducto (IdTipoProducto, TipoProducto, Descripcion) VALUES (1, 'Bien', 'Bienes'), (2, 'Servicio', 'Servicios');
INSERT IGNORE INTO tblCodigoRetencion (Codigo, Porcentaje, CodigoRetencion, Descripcion) VALUES
  (1, 0, '332', 'Pagos no sujetos a retención'), (1, 1, '312', 'Transferencia de bienes muebles'),
  (1, 1.75, '312', 'Transferencia de bienes muebles'), (1, 2, '344', 'Otras retenciones 2%'),
  (1, 2.75, '344', 'Otras retenciones 2,75%'), (1, 8, '320', 'Arrendamiento de bienes inmuebles'),
  (1, 10, '303', 'Honorarios profesionales'),
  (2, 10, '9', 'Retención IVA 10%'), (2, 20, '10', 'Retención IVA 20%'), (2, 30, '1', 'Retención IVA 30%'),
  (2, 50, '11', 'Retención IVA 50%'), (2, 70, '2', 'Retención IVA 70%'), (2, 100, '3', 'Retención IVA 100%');
INSERT IGNORE INTO tblEstablecimiento (IdEstablecimiento, IdCompania, Establecimiento, Descripcion, Direccion, UsuarioCreacion)
VALUES (1, 1, '001', 'Matriz', 'Av. Amazonas N24-100, Quito', 'admin');
INSERT IGNORE INTO tblPuntoEmision (IdPuntoEmision, IdEstablecimiento, PuntoEmision, Descripcion, UsuarioCreacion)
VALUES (1, 1, '001', 'Caja principal', 'admin');
INSERT IGNORE INTO tblProducto (IdProducto, IdCompania, CodigoProducto, CodigoAuxiliar, Descripcion, Precio, Costo, IdTipoProducto, IdIva, UsuarioCreacion) VALUES
  (1, 1, 'SRV-001', '', 'Servicio de consultoría', 100, 60, 2, 3, 'admin'),
  (2, 1, 'PAP-001', '', 'Resma de papel bond A4', 4.5, 3.2, 1, 3, 'admin'),
  (3, 1, 'LIB-001', '', 'Libro de contabilidad', 12, 8, 1, 1, 'admin');
INSERT IGNORE INTO tblCliente (IdCompania, IdTipoDocumento, Documento, RazonSocial, Direccion, Email, Telefono, UsuarioCreacion)
SELECT 1, 1, '0992339411001', 'Distribuidora Andina S.A.', 'Av. 9 de Octubre 100, Guayaquil', 'compras@andina.example', '042000000', 'admin'
 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblCliente c WHERE c.IdCompania = 1 AND c.Documento = '0992339411001');
INSERT IGNORE INTO tblTransporte (RazonSocialTrans, IdentificacionTrans)
SELECT 'Transportes Rápidos Cía. Ltda.', '1791234567001'
 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblTransporte t WHERE t.IdentificacionTrans = '1791234567001');
-- Reportes: the RIDE template of each voucher type for company 1, a file of the site's RDLC folder;
-- db/start sets @RutaRDLC to that folder's absolute path, as the set-up page stores it.
INSERT IGNORE INTO tblCompaniaTipoComprobante (IdCompania, IdTipoComprobante, RideDefault, UsuarioCreacion) VALUES
  (1, 1, CONCAT(@RutaRDLC, 'RptFacturaSRI.rdlc'), 'admin'), (1, 2, CONCAT(@RutaRDLC, 'RptNotaCreditoSRI.rdlc'), 'admin'),
  (1, 3, CONCAT(@RutaRDLC, 'RptNotaDebitoSRI.rdlc'), 'admin'), (1, 4, CONCAT(@RutaRDLC, 'RptGuiaRemisionSRI.rdlc'), 'admin'),
  (1, 5, CONCAT(@RutaRDLC, 'RptRetencionSRI.rdlc'), 'admin'), (1, 6, CONCAT(@RutaRDLC, 'RptLiquidacionComprasSRI.rdlc'), 'admin');
