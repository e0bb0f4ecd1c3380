using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;
using CALLEMEX.DLL.Datatable.Core;

namespace CALLEMEX.DLL.Datatable.Util
{
    /// <summary>
    /// Tells which kind of value a grid's search text is.
    /// </summary>
    public static class DTRegex
    {
        public static bool testOnlyNumbers(string value)
        {
            return value != null && Regex.IsMatch(value, @"^\d+$");
        }

        public static bool testDecimal(string value)
        {
            return value != null && Regex.IsMatch(value, @"^\d+[.,]\d+$");
        }

        public static bool testJSDate(string value)
        {
            return value != null && DateTime.TryParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }
    }

    public static class DTExtensions
    {
        /// <summary>
        /// Orders the query by the grid's sort columns, each mapped by its data name to the entity
        /// property of the same name; columns that name no property are skipped. Without any, the
        /// first property keeps the order stable for paging.
        /// </summary>
        public static IQueryable<T> OrderData<T>(this IQueryable<T> query, List<DTOrder> order, List<DTColumn> columns)
        {
            var parameter = Expression.Parameter(typeof(T), "tbl");
            bool first = true;
            foreach (var item in order ?? new List<DTOrder>())
            {
                if (columns == null || item.column < 0 || item.column >= columns.Count) continue;
                var property = typeof(T).GetProperty(columns[item.column].data ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null) continue;
                bool descending = string.Equals(item.dir, "desc", StringComparison.OrdinalIgnoreCase);
                string method = (first ? "OrderBy" : "ThenBy") + (descending ? "Descending" : "");
                query = ApplyOrder(query, parameter, property, method);
                first = false;
            }
            return first ? ApplyOrder(query, parameter, typeof(T).GetProperties()[0], "OrderBy") : query;
        }

        private static IQueryable<T> ApplyOrder<T>(IQueryable<T> query, ParameterExpression parameter, PropertyInfo property, string method)
        {
            var selector = Expression.Lambda(Expression.Property(parameter, property), parameter);
            var call = Expression.Call(typeof(Queryable), method, new[] { typeof(T), property.PropertyType }, query.Expression, Expression.Quote(selector));
            return query.Provider.CreateQuery<T>(call);
        }
    }
}
