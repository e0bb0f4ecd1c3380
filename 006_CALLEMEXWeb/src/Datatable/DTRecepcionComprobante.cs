/*
 * Serves one page of tblRecepcionComprobante rows to a DataTables-style grid request.
 * GetDTResponse first applies BuildBasePredicate, which turns the request's custom filters and the
 * session user's company into fixed conditions. It then applies BuildSearchPredicate for the
 * free-text box, sorts and pages the result, and hands the page to BuildData. BuildData flattens
 * each row into a display object, resolving names through extra lookups. Every query runs on the
 * one context received by the constructor.
 */
using CALLEMEX.DLL;
using CALLEMEX.DLL.Datatable.Core;
using CALLEMEX.DLL.Datatable.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LinqKit;
using System.Globalization;

namespace CALLEMEX.Web.Datatable
{
    /// <summary>
    /// Implements the grid model for receipt records; construct it with a context before calling
    /// any method, since every method queries through that context.
    /// </summary>
    public class DTRecepcionComprobante : IDTModel<tblRecepcionComprobante>
    {
        /// <summary>
        /// Set only by the constructor; the caller keeps ownership of the context.
        /// </summary>
        private drabevo_FEEntities db;

        public DTResponse GetDTResponse(DTRequest request)
        {
            var dt = new DTResponse();
            dt.draw = request.draw;

            // recordsTotal counts rows after the fixed filters only, so the grid can show
            // "filtered from N" against recordsFiltered.
            var numberRecords = db.tblRecepcionComprobante.Where(BuildBasePredicate(request));
            dt.recordsTotal = numberRecords.Count();

            if (string.IsNullOrWhiteSpace(request.search.value.Trim().ToLower())) {
                dt.recordsFiltered = dt.recordsTotal;
            }
            else {
                // The search narrows the already filtered query, so recordsFiltered is never above
                // recordsTotal.
                numberRecords = numberRecords.Where(BuildSearchPredicate(request.search));
                dt.recordsFiltered = numberRecords.Count();
            }
            
            // Sorting happens before Skip/Take so each page is a slice of the requested order;
            // start and length come straight from the grid.
            List<tblRecepcionComprobante> data = numberRecords.OrderData(request.order, request.columns).Skip(request.start).Take(request.length).ToList();
            dt.data = BuildData(data);
            
            return dt;
        }

        public System.Linq.Expressions.Expression<Func<tblRecepcionComprobante, bool>> BuildSearchPredicate(DTSearch search)
        {
            // With LinqKit the starter's true is used only if no clause is added; the first Or
            // replaces it, so the result is just the clauses below.
            var predicate = PredicateBuilder.New<tblRecepcionComprobante>(true);
            
            // The tests run in order and the first match wins, so a value passing several tests
            // searches only that branch's columns.
            if (DTRegex.testOnlyNumbers(search.value)) {
                predicate = predicate.Or(tbl => tbl.RucCompania.Trim() != null && tbl.RucCompania.Trim().Contains(search.value));
                predicate = predicate.Or(tbl => tbl.Identificacion.Trim() != null && tbl.Identificacion.Trim().Contains(search.value));
            }
            else if (DTRegex.testDecimal(search.value)) {
                predicate = predicate.Or(tbl => tbl.ValorTotal.ToString().Trim().Contains(search.value));
            }
            else if (DTRegex.testJSDate(search.value)) {
                // ParseExact gives midnight of that day, and the comparison below is exact
                // equality on Fecha.
                DateTime fecha = DateTime.ParseExact(search.value, "dd/MM/yyyy",
                                       CultureInfo.InvariantCulture);
                predicate = predicate.Or(tbl => tbl.Fecha == fecha);
            }
            else {
                predicate = predicate.Or(tbl => tbl.RazonSocial.Trim() != null && tbl.RazonSocial.Trim().Contains(search.value));
            }

            return predicate;
        }

        public System.Linq.Expressions.Expression<Func<tblRecepcionComprobante, bool>> BuildBasePredicate(DTRequest request)
        {
            var predicate = PredicateBuilder.New<tblRecepcionComprobante>(true);

            bool rango = true; //En un inicio el filtro es por rango de fecha

            dynamic fechaDesde = request.custom.Where(p => p.key == "FechaDesde").Select(p => p.value).FirstOrDefault();
            // Missing or empty dates leave the bound unset, so that side of the range is open.
            DateTime? dtFechaDesde = (fechaDesde != null && fechaDesde != "") ? DateTime.Parse(fechaDesde) : null;

            dynamic fechaHasta = request.custom.Where(p => p.key == "FechaHasta").Select(p => p.value).FirstOrDefault();
            DateTime? dtFechaHasta = (fechaHasta != null && fechaHasta != "") ? DateTime.Parse(fechaHasta) : null;

            dynamic iTipoComprobante = request.custom.Where(p => p.key == "IdTipoComprobante").Select(p => p.value).FirstOrDefault();
            int? tipoComprobante = (iTipoComprobante != null) ? int.Parse(iTipoComprobante) : 0;

            string rucCompania = request.custom.Where(p => p.key == "RucCompania").Select(p => p.value).FirstOrDefault() ?? "";

            dynamic iEstadoComprobante = request.custom.Where(p => p.key == "IdEstadoComprobante").Select(p => p.value).FirstOrDefault();
            int? estadoComprobante = (iEstadoComprobante != null) ? int.Parse(iEstadoComprobante) : 0;

            string comprobante = request.custom.Where(p => p.key == "Comprobante").Select(p => p.value).FirstOrDefault() ?? "";
            string Cliente = request.custom.Where(p => p.key == "Cliente").Select(p => p.value).FirstOrDefault() ?? "";

            LoggedUser user = (LoggedUser)HttpContext.Current.Session["LoggedUser"];

            if (rango) {
                if (dtFechaDesde.HasValue) {
                    // Reformatting through the short date string drops the time, e.g. 15/03 10:30
                    // becomes 15/03 00:00:00, making the lower bound inclusive from the start of
                    // the day.
                    dtFechaDesde = DateTime.Parse(dtFechaDesde.Value.ToShortDateString().Trim() + " 00:00:00");
                    predicate = predicate.And(tbl => tbl.Fecha.HasValue && DateTime.Compare(tbl.Fecha.Value, dtFechaDesde.Value) >= 0);
                }
                if (dtFechaHasta.HasValue) {
                    // The upper bound is pushed to 23:59:59 of its day so records later that day
                    // still fall inside the range.
                    dtFechaHasta = DateTime.Parse(dtFechaHasta.Value.ToShortDateString().Trim() + " 23:59:59");
                    predicate = predicate.And(tbl => tbl.Fecha.HasValue && DateTime.Compare(tbl.Fecha.Value, dtFechaHasta.Value) <= 0);
                }
            }


            // Zero, the value used when the key is absent, means no type filter; the same holds
            // for the state filter below.
            if (tipoComprobante > 0) {
                predicate = predicate.And(tbl => tbl.IdTipoComprobante == tipoComprobante);
            }

            if (estadoComprobante > 0) {
                predicate = predicate.And(tbl => tbl.EstadoComprobante == estadoComprobante);
            }

            if (comprobante != "") {
                // Matches the displayed number, built as Establecimiento-PuntoEmision-Secuencial;
                // e.g. "001", "002" and "123" give "001-002-123".
                predicate = predicate.And( tbl => (tbl.Establecimiento + "-" + tbl.PuntoEmision + "-" + tbl.Secuencial) == comprobante);
            }

            if (rucCompania != "") {
                // The ids are read into an array first, so the outer query receives a fixed list
                // of values.
                var iCia = db.tblCompania.Where(tbl => tbl.Ruc != null && tbl.Activo == true && tbl.Ruc == rucCompania).Select(tbl => tbl.IdCompania).ToArray();
                // Rows of any active company with that RUC match; if none is found, no row matches.
                predicate = predicate.And(tbl => tbl.IdCompania.HasValue && iCia.Contains(tbl.IdCompania.Value));
                
            }

            if (Cliente != "") {
                // Despite the key name, this compares the whole value with the row's RucCompania,
                // not with a substring.
                predicate = predicate.And(tbl => tbl.RucCompania == Cliente);
            }
            
            // A user whose IdCompania is above zero sees only that company's rows; zero leaves all
            // companies visible.
            if (user.IdCompania > 0) {
                predicate = predicate.And(tbl => tbl.IdCompania == user.IdCompania);
            }

            // Inactive rows are always excluded, whatever other filters were given.
            predicate = predicate.And(tbl => tbl.Activo == true);
            return predicate;
        }

        public object BuildData(IList<tblRecepcionComprobante> source)
        {
            var data = new List<object>();
            foreach (var item in source) {
                dynamic row = new System.Dynamic.ExpandoObject();
                row.IdRecepcionComprobante = item.IdRecepcionComprobante;
                row.Fecha = item.Fecha;
                // Each row runs three extra lookups; a missing IdCompania is compared with 0, and
                // any lookup without a match leaves that field null.
                row.RucCompania = db.tblCompania.Where(cia => cia.IdCompania == (item.IdCompania.HasValue ? item.IdCompania : 0)).Select(cia => cia.Ruc).FirstOrDefault();
                row.TipoComprobante = db.tblTipoComprobante.Where(tc => tc.IdTipoComprobante == item.IdTipoComprobante).Select(tc => tc.Nombre).FirstOrDefault();
                // Uses the same format as the Comprobante filter, so a number copied from the grid
                // can be pasted back as a filter.
                row.NumeroComprobante = item.Establecimiento + "-" + item.PuntoEmision + "-" + item.Secuencial;
                row.Identificacion = item.Identificacion;
                row.RazonSocial = item.RazonSocial;
                row.ValorTotal = item.ValorTotal;
                row.EstadoComprobante = db.tblEstadoComprobante.Where(ec => ec.IdEstadoComprobante == item.EstadoComprobante).Select(ec => ec.Descripcion).FirstOrDefault();
                row.TokenComprobante = item.TokenComprobante;
                data.Add(row);
            }
            return data;
        }

        

        /// <summary>
        /// Stores the caller's context as given; all later queries run on it.
        /// </summary>
        public DTRecepcionComprobante(ref drabevo_FEEntities Db)
        {
            db = Db;
        }
    }
}
