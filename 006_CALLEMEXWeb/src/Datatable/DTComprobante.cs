/*
 * Answers DataTables server-side requests for tblComprobante rows using the Entity Framework
 * context given to the constructor. GetDTResponse gets a base filter from BuildBasePredicate,
 * which reads custom request keys and the session user. It counts that set, narrows it with
 * BuildSearchPredicate when the search box has text, then orders and pages it. BuildData turns
 * each row of the page into a dynamic object, and runs a separate lookup query for each company
 * tax ID, type name and status description. The db field must be set by the constructor before any
 * method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using CALLEMEX.DLL.Datatable;
using CALLEMEX.DLL.Datatable.Util;
using CALLEMEX.DLL.Datatable.Core;

using LinqKit;
using CALLEMEX.DLL;
using System.Globalization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Dynamic;
using System.Data.SqlClient;
using System.Data;

namespace CALLEMEX.Web.Datatable
{
    /// <summary>
    /// Implements IDTModel for receipts; every query and lookup goes through the shared db context.
    /// </summary>
    public class DTComprobante : IDTModel<tblComprobante>
    {
        // custom variables
        private drabevo_FEEntities db;

        /// <summary>
        /// Getting the DTResponse object by Given request.
        /// </summary>
        /// <param name="request">DTRequest object.</param>
        /// <returns>DTResponse object</returns>
        public DTResponse GetDTResponse(DTRequest request)
        {
            // Response object
            DTResponse response = new DTResponse();
            // draw props
            response.draw = request.draw;
            
            // Set IQueryable basePredicate
            var query = db.tblComprobante.Where(this.BuildBasePredicate(request));

            // Calculate record total
            response.recordsTotal = query.Count();
            // check search value if exist
            if (String.IsNullOrWhiteSpace(request.search.value.Trim().ToLower()))
            {
                // set filtered = total if doesnt have search value
                response.recordsFiltered = response.recordsTotal;
            }
            else
            {
                // if has search value, then re-filter it
                query = query.Where(BuildSearchPredicate(request.search));
                // Counted after the search filter but before paging, so the client can show
                // filtered and total counts while start and length slice one page.
                response.recordsFiltered = query.Count();
            }

            // Ordering data
            var data = query.OrderData(request.order, request.columns);

            // paging process
            List<tblComprobante> paging = data.Skip(request.start).Take(request.length).ToList();

            // Assign data
            response.data = BuildData(paging);

            // Return Response
            return response;
        }

        /// <summary>
        /// Build predicate for filtering data.
        /// </summary>
        /// <param name="search">Search value.</param>
        /// <returns>compiled predicate.</returns>
        public Expression<Func<tblComprobante, bool>> BuildSearchPredicate(DTSearch search)
        {
            // In LinqKit the starter's default is used only when no condition is added; the first
            // Or becomes the predicate itself, and each branch below adds at least one.
            var predicate = PredicateBuilder.New<tblComprobante>(true);

            // The tests run in order, so a string that passes the digits-only test never reaches
            // the decimal branch and never searches ValorTotal.
            if (DTRegex.testOnlyNumbers(search.value))
            {
                predicate = predicate.Or(tbl => tbl.RucCompania.Trim() != null && tbl.RucCompania.Trim().Contains(search.value));
                predicate = predicate.Or(tbl => tbl.IdentificacionComprador.Trim() != null && tbl.IdentificacionComprador.Trim().Contains(search.value));
            }
            else if (DTRegex.testDecimal(search.value))
            {
                // Matches against the text form of the total, so part of an amount also matches.
                predicate = predicate.Or(tbl => tbl.ValorTotal.ToString().Trim().Contains(search.value));
            }
            else if (DTRegex.testJSDate(search.value))
            {
                // For example "05/03/2024" parses as 5 March 2024 at midnight, and only rows whose
                // Fecha equals that exact value match.
                var fecha = DateTime.ParseExact(search.value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                predicate = predicate.Or(tbl => tbl.Fecha == fecha);
            }
            else
            {
                // Text that fits none of the patterns above searches the buyer's business name.
                predicate = predicate.Or(tbl => tbl.RazonSocialComprador.Trim() != null && tbl.RazonSocialComprador.Trim().Contains(search.value));
            }
            return predicate;
        }

        /// <summary>
        /// Build Base Predicate for filtering server-side.
        /// </summary>
        /// <param name="request">DTRequest object</param>
        /// <returns>compiled base predicate.</returns>
        public Expression<Func<tblComprobante, bool>> BuildBasePredicate(DTRequest request)
        {
            // Turns false when a receipt number is given, which makes the date range be ignored.
            bool exec = true;
            var fechaDesde = request.custom.Where(p => p.key == "FechaDesde").Select(p => p.value).FirstOrDefault();
            // DateTime.Parse uses the current culture; a missing or empty value leaves the bound
            // unset.
            DateTime? dtFechaDesde = (fechaDesde != null && fechaDesde != "") ? DateTime.Parse(fechaDesde) : null;
            var fechaHasta = request.custom.Where(p => p.key == "FechaHasta").Select(p => p.value).FirstOrDefault();
            DateTime? dtFechaHasta = (fechaHasta != null && fechaHasta != "") ? DateTime.Parse(fechaHasta) : null;

            var tipoComprobanteParse = request.custom.Where(p => p.key == "IdTipoComprobante").Select(p => p.value).FirstOrDefault();
            // A missing key gives 0, which turns the filter off; a non-numeric value makes
            // int.Parse throw.
            int? tipoComprobante = (tipoComprobanteParse != null) ? int.Parse(tipoComprobanteParse) : 0;
            string rucCompaniaValue = request.custom.Where(p => p.key == "RucCompania").Select(p => p.value).FirstOrDefault() ?? "";

            var estadoComprobanteParse = request.custom.Where(p => p.key == "IdEstadoComprobante").Select(p => p.value).FirstOrDefault() ;
            int? estadoComprobante = (estadoComprobanteParse != null) ? int.Parse(estadoComprobanteParse) : 0;
            // Missing values become empty strings, and the checks below treat an empty string as
            // no filter.
            string comprobanteValue = request.custom.Where(p => p.key == "Comprobante").Select(p => p.value).FirstOrDefault() ?? "";

            // Get session user
            LoggedUser user = (LoggedUser)System.Web.HttpContext.Current.Session["LoggedUser"];

            // Starts true so that every filter below can be And-ed on in turn.
            var predicate = PredicateBuilder.New<tblComprobante>(true);

            if (comprobanteValue != "")
                exec = false;

            if (exec)
            {
                if (dtFechaDesde.HasValue)
                {
                    // Rounds the start down to midnight by going through the short date string,
                    // e.g. 05/03/2024 14:30 becomes 05/03/2024 00:00:00.
                    dtFechaDesde = DateTime.Parse(dtFechaDesde.Value.ToShortDateString().Trim() + " 00:00:00");
                    predicate = predicate.And(tbl => System.DateTime.Compare(tbl.Fecha, dtFechaDesde.Value) >= 0);
                }

                if (dtFechaHasta.HasValue)
                {
                    // Moves the end bound to 23:59:59 of that day so the whole last day is
                    // included.
                    dtFechaHasta = DateTime.Parse(dtFechaHasta.Value.ToShortDateString().Trim() + " 23:59:59");
                    predicate = predicate.And(tbl => System.DateTime.Compare(tbl.Fecha, dtFechaHasta.Value) <= 0);
                }
            }
            
            if (tipoComprobante > 0)
                predicate = predicate.And(tbl => tbl.IdTipoComprobante == tipoComprobante);

            if (estadoComprobante > 0)
                predicate = predicate.And(tbl => tbl.EstadoComprobante == estadoComprobante);

            // Matches the full "Establecimiento-PuntoEmision-Secuencial" number, or any one part
            // that contains the text, e.g. "001-002-000000123" or just "123".
            if(comprobanteValue != "")
                predicate = predicate.And(tbl => tbl.Establecimiento + "-" + tbl.PuntoEmision + "-" + tbl.Secuencial == comprobanteValue || tbl.Secuencial.Contains(comprobanteValue) || tbl.Establecimiento.Contains(comprobanteValue) || tbl.PuntoEmision.Contains(comprobanteValue));

            if (rucCompaniaValue != "")
            {
                // If no company has this tax ID, the array is empty and no receipt matches.
                int[] idCompaniaArray = db.tblCompania.Where(tbl => tbl.Ruc != null && tbl.Ruc == rucCompaniaValue).Select(tbl => tbl.IdCompania).ToArray();
                // Each matching company ID is Or-ed in; a foreach variable is captured fresh on
                // each pass, so each lambda keeps its own ID.
                var companiaPredicate = PredicateBuilder.New<tblComprobante>(false);
                foreach (int idCompania in idCompaniaArray)
                {
                    companiaPredicate = companiaPredicate.Or(tbl => tbl.IdCompania.HasValue && tbl.IdCompania == idCompania);
                }
                predicate = predicate.And(companiaPredicate);
            }

            // A user tied to a company sees only that company's receipts; an IdCompania of 0 or
            // less adds no company limit.
            if(user.IdCompania > 0)
            {
                predicate = predicate.And(tbl => tbl.IdCompania == user.IdCompania);
            }

            // Soft-deleted rows are always left out.
            predicate = predicate.And(tbl => tbl.Activo == true);

            return predicate;
        }

        /// <summary>
        /// Build the list for anonymous object.
        /// </summary>
        /// <param name="source">source list</param>
        /// <returns>anonymous object.</returns>
        public object BuildData(IList<tblComprobante> source)
        {
            // Each row runs three lookup queries against db, so a page of N rows sends 3N extra
            // queries.
            List<object> result = new List<object>();

            foreach (var item in source)
            {
                dynamic d = new ExpandoObject();
                d.IdComprobante = item.IdComprobante;
                d.Fecha = item.Fecha;
                // A null company ID is compared as 0, which gives a null Ruc unless a company has
                // ID 0.
                d.RucCompania = db.tblCompania.Where(cia => cia.IdCompania == (item.IdCompania == null ? 0 : item.IdCompania)).Select(cia => cia.Ruc).FirstOrDefault();
                d.TipoComprobante = db.tblTipoComprobante.Where(tc => tc.IdTipoComprobante == item.IdTipoComprobante).Select(tc => tc.Nombre).FirstOrDefault();
                // Built in the same hyphenated form that the Comprobante filter compares against.
                d.NumeroComprobante = item.Establecimiento + "-" + item.PuntoEmision + "-" + item.Secuencial;
                d.Identificacion = item.IdentificacionComprador;
                d.RazonSocial = item.RazonSocialComprador;
                // A null total is shown as 0.
                d.ValorTotal = (item.ValorTotal == null) ? 0 : Convert.ToDouble(item.ValorTotal);
                d.EstadoComprobante = db.tblEstadoComprobante.Where(ec => ec.IdEstadoComprobante == item.EstadoComprobante).Select(ec => ec.Descripcion).FirstOrDefault();
                d.TokenComprobante = item.TokenComprobante;
                // Slashes become semicolons, accented vowels and ñ lose their accents, and angle
                // brackets are removed, e.g. "<Peña>/b" becomes "Pena;b".
                d.CorreoComprador = item.CorreoComprador.Replace("/", ";").Replace("á", "a").Replace("é", "e").Replace("í", "i").Replace("ó", "o").Replace("ú", "u").Replace("ñ", "n").Replace("<","").Replace(">","").ToString();
                d.CampoVisualizacion1 = item.CampoVisualizacion1;
                result.Add(d);
            }

            return result;
        }

        /// <summary>
        /// The context comes in by reference and is kept, not copied, so the caller owns its
        /// lifetime and must keep it open while this object is used.
        /// </summary>
        public DTComprobante(ref drabevo_FEEntities Db)
        {
            db = Db;
        }

    }
}
