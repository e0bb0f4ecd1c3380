/*
 * Defines the shapes of a server-side DataTables exchange. DTRequest and its parts carry what the
 * grid posts (draw counter, paging window, global search, sort entries and column descriptors)
 * together with page-specific key/value filters in custom. DTResponse carries the counts and row
 * data sent back. IDTModel<T> names the steps a grid model implements: building a search predicate
 * and a base predicate as expression trees over T, and shaping one page of entities into the
 * response data.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace CALLEMEX.DLL.Datatable.Core
{
    /// <summary>
    /// A server-side model for a DataTables grid over the entity T.
    /// </summary>
    public interface IDTModel<T>
    {
        DTResponse GetDTResponse(DTRequest request);
        Expression<Func<T, bool>> BuildSearchPredicate(DTSearch search);
        Expression<Func<T, bool>> BuildBasePredicate(DTRequest request);
        object BuildData(IList<T> data);
    }

    /// <summary>
    /// The request DataTables posts, plus the page's own filters in custom.
    /// </summary>
    public class DTRequest
    {
        public int draw { get; set; }
        public int start { get; set; }
        public int length { get; set; }
        /// <summary>
        /// search and all three lists start non-null, so a request bound without them can be read
        /// without null checks.
        /// </summary>
        public DTSearch search { get; set; } = new DTSearch();
        /// <summary>
        /// Each order entry points into columns by index, so the two lists have to be read
        /// together.
        /// </summary>
        public List<DTOrder> order { get; set; } = new List<DTOrder>();
        public List<DTColumn> columns { get; set; } = new List<DTColumn>();
        public List<DTCustom> custom { get; set; } = new List<DTCustom>();
    }

    public class DTSearch
    {
        public string value { get; set; } = "";
        public bool regex { get; set; }
    }

    public class DTOrder
    {
        public int column { get; set; }
        public string dir { get; set; }
    }

    public class DTColumn
    {
        public string data { get; set; }
        public string name { get; set; }
        public bool searchable { get; set; }
        public bool orderable { get; set; }
    }

    public class DTCustom
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    public class DTResponse
    {
        public int draw { get; set; }
        public int recordsTotal { get; set; }
        public int recordsFiltered { get; set; }
        public object data { get; set; }
    }
}
