/*
 * Runs ten report queries and hands back their rows as lists. Each method creates a
 * drabevo_FEEntities context, calls its same-named sp method with the eight filter arguments in
 * unchanged order, materializes the rows with ToList and returns a copy, or throws an Exception
 * naming the report when the list is null. The five Recepcion methods take RucCompania as their
 * third filter, and the five whose messages say emision take Identificacion there. Every other
 * argument has the same type and position in all ten, so a caller can build one filter set and
 * change only that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;

namespace CALLEMEX.DLL
{
    /// <summary>
    /// Each method opens its own drabevo_FEEntities context per call and never disposes it, so no
    /// state is shared between report calls.
    /// </summary>
    public class Reportes
    {
        /// <summary>
        /// Passes all eight filters through in parameter order. FechaDesde and FechaHasta are
        /// non-nullable DateTime, so a caller must always supply both bounds. IdComprobante is the
        /// only long among the numeric filters.
        /// </summary>
        public List<spReporteRecepcionFactura_Excel_Result> ReporteRecepcionFactura_Excel(int IdRecepcionFactura, string Usuario, string RucCompania, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            // ToList enumerates the query result here and copies every row into memory, so the
            // rows are fully loaded before the method returns and the caller never enumerates a
            // live query.
            List<spReporteRecepcionFactura_Excel_Result> respuesta = new drabevo_FEEntities().spReporteRecepcionFactura_Excel(IdRecepcionFactura, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteRecepcionFactura_Excel_Result>();

            if (respuesta != null)
            {
                // A second ToList builds a new List from respuesta, so the caller receives its own
                // list rather than the local one.
                return respuesta.ToList<spReporteRecepcionFactura_Excel_Result>();
            }
            else
            {
                // A plain Exception carries no distinguishing type, so a caller can tell which
                // report failed only from this message text.
                throw new Exception("Ocurrió un error al reporte de recepcion de factura en excel");
            }
        }

        /// <summary>
        /// Follows the same steps as the factura variant. Only the first parameter name, the
        /// context method and the result type change, and the argument order stays identical.
        /// </summary>
        public List<spReporteRecepcionNotaCredito_Excel_Result> ReporteRecepcionNotaCredito_Excel(int IdRecepcionNotaCredito, string Usuario, string RucCompania, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteRecepcionNotaCredito_Excel_Result> respuesta = new drabevo_FEEntities().spReporteRecepcionNotaCredito_Excel(IdRecepcionNotaCredito, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteRecepcionNotaCredito_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteRecepcionNotaCredito_Excel_Result>();
            }
            else
            {
                // This message differs from the other nine, which lets a handler tell which report
                // raised it.
                throw new Exception("Ocurrió un error al reporte de recepcion de nota de crédito en excel");
            }
        }

        /// <summary>
        /// Another Recepcion variant. RucCompania stays in the third position, and the dates come
        /// last as in every method here.
        /// </summary>
        public List<spReporteRecepcionNotaDebito_Excel_Result> ReporteRecepcionNotaDebito_Excel(int IdRecepcionNotaDebito, string Usuario, string RucCompania, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteRecepcionNotaDebito_Excel_Result> respuesta = new drabevo_FEEntities().spReporteRecepcionNotaDebito_Excel(IdRecepcionNotaDebito, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteRecepcionNotaDebito_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteRecepcionNotaDebito_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de recepcion de nota de debito en excel");
            }
        }

        /// <summary>
        /// Same positional contract as the other Recepcion methods. Swapping FechaDesde and
        /// FechaHasta still compiles because both are DateTime, so argument order must be checked
        /// by hand.
        /// </summary>
        public List<spReporteRecepcionGuiaRemision_Excel_Result> ReporteRecepcionGuiaRemision_Excel(int IdRecepcionGuiaRemision, string Usuario, string RucCompania, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteRecepcionGuiaRemision_Excel_Result> respuesta = new drabevo_FEEntities().spReporteRecepcionGuiaRemision_Excel(IdRecepcionGuiaRemision, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteRecepcionGuiaRemision_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteRecepcionGuiaRemision_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de recepcion de guia de remision en excel");
            }
        }

        /// <summary>
        /// Last of the five Recepcion methods. Its third argument is still RucCompania, unlike the
        /// emision methods that follow.
        /// </summary>
        public List<spReporteRecepcionRetencion_Excel_Result> ReporteRecepcionRetencion_Excel(int IdRecepcionRetencion, string Usuario, string RucCompania, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteRecepcionRetencion_Excel_Result> respuesta = new drabevo_FEEntities().spReporteRecepcionRetencion_Excel(IdRecepcionRetencion, Usuario, RucCompania, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteRecepcionRetencion_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteRecepcionRetencion_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de recepcion de retencion en excel");
            }
        }

        /// <summary>
        /// First of the five emision methods. Identificacion sits where the Recepcion methods take
        /// RucCompania, so both groups keep an identical argument order and types.
        /// </summary>
        public List<spReporteFactura_Excel_Result> ReporteFactura_Excel(int IdFactura, string Usuario, string Identificacion, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteFactura_Excel_Result> respuesta = new drabevo_FEEntities().spReporteFactura_Excel(IdFactura, Usuario, Identificacion, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteFactura_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteFactura_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de emision de factura en excel");
            }
        }

        /// <summary>
        /// Same steps as ReporteFactura_Excel, with the nota de credito context method and result
        /// type.
        /// </summary>
        public List<spReporteNotaCredito_Excel_Result> ReporteNotaCredito_Excel(int IdNotaCredito, string Usuario, string Identificacion, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteNotaCredito_Excel_Result> respuesta = new drabevo_FEEntities().spReporteNotaCredito_Excel(IdNotaCredito, Usuario, Identificacion, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteNotaCredito_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteNotaCredito_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de emision de nota de credito en excel");
            }
        }

        /// <summary>
        /// Same flow, with IdNotaDebito as the first filter. Identificacion is passed third,
        /// unchanged.
        /// </summary>
        public List<spReporteNotaDebito_Excel_Result> ReporteNotaDebito_Excel(int IdNotaDebito, string Usuario, string Identificacion, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteNotaDebito_Excel_Result> respuesta = new drabevo_FEEntities().spReporteNotaDebito_Excel(IdNotaDebito, Usuario, Identificacion, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteNotaDebito_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteNotaDebito_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de emision de nota de debito en excel");
            }
        }

        /// <summary>
        /// Same flow. The result list element type is spReporteGuiaRemision_Excel_Result, so
        /// callers cannot mix it with the Recepcion guia rows.
        /// </summary>
        public List<spReporteGuiaRemision_Excel_Result> ReporteGuiaRemision_Excel(int IdGuiaRemision, string Usuario, string Identificacion, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteGuiaRemision_Excel_Result> respuesta = new drabevo_FEEntities().spReporteGuiaRemision_Excel(IdGuiaRemision, Usuario, Identificacion, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteGuiaRemision_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteGuiaRemision_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de emision de guia de remision en excel");
            }
        }

        /// <summary>
        /// Last emision variant. Any change to the shared argument order must be made in all ten
        /// methods and their context calls together.
        /// </summary>
        public List<spReporteRetencion_Excel_Result> ReporteRetencion_Excel(int IdRetencion, string Usuario, string Identificacion, long IdComprobante, int IdEstadoComprobante, string Comprobante, DateTime FechaDesde, DateTime FechaHasta)
        {
            List<spReporteRetencion_Excel_Result> respuesta = new drabevo_FEEntities().spReporteRetencion_Excel(IdRetencion, Usuario, Identificacion, IdComprobante, IdEstadoComprobante, Comprobante, FechaDesde, FechaHasta).ToList<spReporteRetencion_Excel_Result>();

            if (respuesta != null)
            {
                return respuesta.ToList<spReporteRetencion_Excel_Result>();
            }
            else
            {
                throw new Exception("Ocurrió un error al reporte de emision de retencion en excel");
            }
        }
    }
}
