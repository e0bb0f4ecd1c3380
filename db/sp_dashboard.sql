-- Dashboard and client-count procedures of Main.aspx. Columns are qualified with their table alias,
-- since a parameter of the same name would otherwise shadow the column.
-- Voucher states (tblEstadoComprobante): 1 Pendiente, 2 Recibida, 3 Autorizado, 4 Devuelta,
-- 5 En procesamiento, 6 No autorizado. Dashboard columns: PENDIENTE = 1, DISTRIBUIDO(S) = 5,
-- RECEPCIONADO(S) = 2, ERRONEO(S) = 4 or 6, AUTORIZADOS = 3. An empty identification means the
-- whole company; otherwise only the vouchers of that buyer (issued) or that party (received).
DELIMITER $$

DROP PROCEDURE IF EXISTS spDashboardTotal_Consultar $$
CREATE PROCEDURE spDashboardTotal_Consultar(IN IdCompania INT, IN IdEmpresa INT, IN IdentificacionComprador VARCHAR(20))
BEGIN
  SELECT
    (SELECT COUNT(*) FROM tblComprobante c WHERE c.IdCompania = IdCompania AND c.Activo = 1 AND c.IdTipoComprobante = 1
        AND (IFNULL(IdentificacionComprador, '') = '' OR c.IdentificacionComprador = IdentificacionComprador)) AS TOTALFACTURA,
    (SELECT COUNT(*) FROM tblComprobante c WHERE c.IdCompania = IdCompania AND c.Activo = 1 AND c.IdTipoComprobante = 2
        AND (IFNULL(IdentificacionComprador, '') = '' OR c.IdentificacionComprador = IdentificacionComprador)) AS TOTALNOTACREDITO,
    (SELECT COUNT(*) FROM tblComprobante c WHERE c.IdCompania = IdCompania AND c.Activo = 1 AND c.IdTipoComprobante = 3
        AND (IFNULL(IdentificacionComprador, '') = '' OR c.IdentificacionComprador = IdentificacionComprador)) AS TOTALNOTADEBITO,
    (SELECT COUNT(*) FROM tblComprobante c WHERE c.IdCompania = IdCompania AND c.Activo = 1 AND c.IdTipoComprobante = 4
        AND (IFNULL(IdentificacionComprador, '') = '' OR c.IdentificacionComprador = IdentificacionComprador)) AS TOTALGUIAREMISION,
    (SELECT COUNT(*) FROM tblComprobante c WHERE c.IdCompania = IdCompania AND c.Activo = 1 AND c.IdTipoComprobante = 5
        AND (IFNULL(IdentificacionComprador, '') = '' OR c.IdentificacionComprador = IdentificacionComprador)) AS TOTALCOMPROBANTERETENCION,
    (SELECT COUNT(*) FROM tblRecepcionComprobante r WHERE r.IdCompania = IdCompania AND r.Activo = 1 AND r.IdTipoComprobante = 1
        AND (IFNULL(IdentificacionComprador, '') = '' OR r.Identificacion = IdentificacionComprador)) AS TOTALRECEPCIONFACTURA,
    (SELECT COUNT(*) FROM tblRecepcionComprobante r WHERE r.IdCompania = IdCompania AND r.Activo = 1 AND r.IdTipoComprobante = 2
        AND (IFNULL(IdentificacionComprador, '') = '' OR r.Identificacion = IdentificacionComprador)) AS TOTALRECEPCIONNOTACREDITO,
    (SELECT COUNT(*) FROM tblRecepcionComprobante r WHERE r.IdCompania = IdCompania AND r.Activo = 1 AND r.IdTipoComprobante = 3
        AND (IFNULL(IdentificacionComprador, '') = '' OR r.Identificacion = IdentificacionComprador)) AS TOTALRECEPCIONNOTADEBITO,
    (SELECT COUNT(*) FROM tblRecepcionComprobante r WHERE r.IdCompania = IdCompania AND r.Activo = 1 AND r.IdTipoComprobante = 4
        AND (IFNULL(IdentificacionComprador, '') = '' OR r.Identificacion = IdentificacionComprador)) AS TOTALRECEPCIONGUIAREMISION,
    (SELECT COUNT(*) FROM tblRecepcionComprobante r WHERE r.IdCompania = IdCompania AND r.Activo = 1 AND r.IdTipoComprobante = 5
        AND (IFNULL(IdentificacionComprador, '') = '' OR r.Identificacion = IdentificacionComprador)) AS TOTALRECEPCIONCOMPROBANTERETENCION,
    (SELECT COUNT(*) FROM tblComprobante c WHERE c.IdCompania = IdCompania AND c.Activo = 1 AND c.IdTipoComprobante = 6
        AND (IFNULL(IdentificacionComprador, '') = '' OR c.IdentificacionComprador = IdentificacionComprador)) AS TOTALLIQUIDACIONCOMPRAS,
    (SELECT COUNT(*) FROM tblRecepcionComprobante r WHERE r.IdCompania = IdCompania AND r.Activo = 1 AND r.IdTipoComprobante = 6
        AND (IFNULL(IdentificacionComprador, '') = '' OR r.Identificacion = IdentificacionComprador)) AS TOTALRECEPCIONLIQUIDACIONCOMPRAS;
END $$

DROP PROCEDURE IF EXISTS spDashboard_Comprobantes $$
CREATE PROCEDURE spDashboard_Comprobantes(IN IdCompania INT, IN IdentificacionComprador VARCHAR(20))
BEGIN
  SELECT COUNT(CASE WHEN c.EstadoComprobante = 1 THEN 1 END) AS PENDIENTE,
         COUNT(CASE WHEN c.EstadoComprobante = 5 THEN 1 END) AS DISTRIBUIDO,
         COUNT(CASE WHEN c.EstadoComprobante = 2 THEN 1 END) AS RECEPCIONADO,
         COUNT(CASE WHEN c.EstadoComprobante IN (4, 6) THEN 1 END) AS ERRONEO,
         COUNT(CASE WHEN c.EstadoComprobante = 3 THEN 1 END) AS AUTORIZADOS,
         COUNT(CASE WHEN c.IdTipoComprobante = 1 THEN 1 END) AS FACTURA,
         COUNT(CASE WHEN c.IdTipoComprobante = 2 THEN 1 END) AS NOTACREDITO,
         COUNT(CASE WHEN c.IdTipoComprobante = 3 THEN 1 END) AS NOTADEBITO,
         COUNT(CASE WHEN c.IdTipoComprobante = 4 THEN 1 END) AS GUIAREMISION,
         COUNT(CASE WHEN c.IdTipoComprobante = 5 THEN 1 END) AS RETENCION,
         COUNT(CASE WHEN c.IdTipoComprobante = 6 THEN 1 END) AS LIQUIDACIONCOMPRAS,
         -- Sales: the total of the company's invoices.
         COALESCE(SUM(CASE WHEN c.IdTipoComprobante = 1 THEN c.ValorTotal END), 0) AS TOTALVENTAS
    FROM tblComprobante c
   WHERE c.IdCompania = IdCompania AND c.Activo = 1
     AND (IFNULL(IdentificacionComprador, '') = '' OR c.IdentificacionComprador = IdentificacionComprador);
END $$

DROP PROCEDURE IF EXISTS spDashboard_EstadoComprobantes $$
CREATE PROCEDURE spDashboard_EstadoComprobantes(IN IdCompania INT, IN Identificacion VARCHAR(20))
BEGIN
  SELECT t.IdTipoComprobante, t.Nombre AS COMPROBANTE,
         COUNT(CASE WHEN c.EstadoComprobante = 1 THEN 1 END) AS PENDIENTE,
         COUNT(CASE WHEN c.EstadoComprobante = 5 THEN 1 END) AS DISTRIBUIDOS,
         COUNT(CASE WHEN c.EstadoComprobante = 2 THEN 1 END) AS RECEPCIONADOS,
         COUNT(CASE WHEN c.EstadoComprobante IN (4, 6) THEN 1 END) AS ERRONEOS,
         COUNT(CASE WHEN c.EstadoComprobante = 3 THEN 1 END) AS AUTORIZADOS
    FROM tblTipoComprobante t
    LEFT JOIN tblComprobante c ON c.IdTipoComprobante = t.IdTipoComprobante AND c.IdCompania = IdCompania AND c.Activo = 1
         AND (IFNULL(Identificacion, '') = '' OR c.IdentificacionComprador = Identificacion)
   WHERE t.Activo = 1
   GROUP BY t.IdTipoComprobante, t.Nombre
   ORDER BY t.IdTipoComprobante;
END $$

DROP PROCEDURE IF EXISTS spCliente_Consultar $$
CREATE PROCEDURE spCliente_Consultar(IN IdCliente INT, IN IdCompania INT)
BEGIN
  SELECT c.IdCliente, c.IdCompania, c.IdTipoDocumento, td.Nombre AS TipoDocumento, c.Documento, c.RazonSocial,
         c.Direccion, c.Email, c.Telefono, IF(c.Activo, 1, 2) AS IdEstado
    FROM tblCliente c
    LEFT JOIN tblTipoDocumento td ON td.IdTipoDocumento = c.IdTipoDocumento
   WHERE (IFNULL(IdCliente, 0) = 0 OR c.IdCliente = IdCliente)
     AND (IFNULL(IdCompania, 0) = 0 OR c.IdCompania = IdCompania)
   ORDER BY c.RazonSocial;
END $$

DELIMITER ;
