// Stand-in for MySql.Data.EntityFramework (the EF6 provider), holding only what this project needs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;

namespace MySqlConnector.EntityFramework
{
    /// <summary>
    /// Writes MariaDB SQL for the command trees Entity Framework hands the provider: store
    /// procedure calls, queries (scan, collection of constants, filter, project, sort, skip, limit, group by) and
    /// insert/update/delete. Anything else throws NotSupportedException naming the expression kind.
    /// </summary>
    internal sealed class MySqlSqlGenerator
    {
        private readonly MySqlCommand command = new MySqlCommand();
        private readonly Dictionary<string, Func<string, string>> variables = new Dictionary<string, Func<string, string>>();
        private readonly HashSet<string> aliases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>One SELECT being built; relational nodes are merged into it while SQL allows.</summary>
        private sealed class Select
        {
            public string From, Where, GroupBy, OrderBy, Limit, Offset;
            public List<KeyValuePair<string, string>> Columns; // null: every column of From
            public Func<string, string> Row;                    // column reference when Columns is null

            public Func<string, string> Resolver
            {
                get { var columns = Columns; return columns == null ? Row : (c => columns.First(k => k.Key == c).Value); }
            }

            public override string ToString()
            {
                string sql = "SELECT " + (Columns == null ? "*" : string.Join(", ", Columns.Select(c => c.Value + " AS " + Quote(c.Key))))
                    + " FROM " + From;
                if (Where != null) sql += " WHERE " + Where;
                if (!string.IsNullOrEmpty(GroupBy)) sql += " GROUP BY " + GroupBy;
                if (OrderBy != null) sql += " ORDER BY " + OrderBy;
                if (Limit != null || Offset != null) sql += " LIMIT " + (Limit ?? "18446744073709551615") + (Offset != null ? " OFFSET " + Offset : "");
                return sql;
            }
        }

        internal static MySqlCommand CreateCommand(DbCommandTree tree)
        {
            var g = new MySqlSqlGenerator();
            var cmd = g.command;
            foreach (var p in tree.Parameters) g.AddParameter(p.Key, p.Value, null);
            switch (tree)
            {
                case DbQueryCommandTree query:
                    var select = g.Relation(query.Query, "Extent");
                    if (select.Columns == null)
                        select.Columns = RowProperties(query.Query.ResultType).Select(p => new KeyValuePair<string, string>(p.Name, select.Row(p.Name))).ToList();
                    cmd.CommandText = select.ToString();
                    break;
                case DbFunctionCommandTree function:
                    var f = function.EdmFunction;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = f.StoreFunctionNameAttribute ?? f.Name;
                    break;
                case DbInsertCommandTree insert:
                    string table = g.BindTarget(insert.Target);
                    var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                    cmd.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", sets.Select(s => g.Scalar(s.Property)))
                        + ") VALUES (" + string.Join(", ", sets.Select(s => g.Scalar(s.Value))) + ")";
                    if (insert.Returning != null)
                    {
                        // Keys the insert did not set are the identity column, read back by LAST_INSERT_ID().
                        var keys = ((EntityType)((DbScanExpression)insert.Target.Expression).Target.ElementType).KeyMembers.Select(k =>
                        {
                            var set = sets.FirstOrDefault(s => ((DbPropertyExpression)s.Property).Property.Name == k.Name);
                            return Quote(k.Name) + " = " + (set != null ? g.Scalar(set.Value) : "LAST_INSERT_ID()");
                        });
                        cmd.CommandText += "; " + g.Returning(insert.Returning, table, "ROW_COUNT() > 0 AND " + string.Join(" AND ", keys));
                    }
                    break;
                case DbUpdateCommandTree update:
                    table = g.BindTarget(update.Target);
                    string where = g.Scalar(update.Predicate);
                    var assignments = update.SetClauses.Cast<DbSetClause>().Select(s => g.Scalar(s.Property) + " = " + g.Scalar(s.Value)).ToList();
                    if (assignments.Count == 0)
                    {
                        string key = Quote(((DbScanExpression)update.Target.Expression).Target.ElementType.KeyMembers[0].Name);
                        assignments.Add(key + " = " + key);
                    }
                    cmd.CommandText = "UPDATE " + table + " SET " + string.Join(", ", assignments) + " WHERE " + where;
                    if (update.Returning != null)
                        cmd.CommandText += "; " + g.Returning(update.Returning, table, "ROW_COUNT() > 0 AND " + where);
                    break;
                case DbDeleteCommandTree delete:
                    table = g.BindTarget(delete.Target);
                    cmd.CommandText = "DELETE FROM " + table + " WHERE " + g.Scalar(delete.Predicate);
                    break;
                default:
                    throw new NotSupportedException("Command tree kind '" + tree.CommandTreeKind + "' is not supported by the MySqlConnector provider.");
            }
            return cmd;
        }

        // ---- modification helpers ----

        private string BindTarget(DbExpressionBinding target)
        {
            variables[target.VariableName] = Quote;
            return TableName(((DbScanExpression)target.Expression).Target);
        }

        private string Returning(DbExpression returning, string table, string where)
        {
            var row = (DbNewInstanceExpression)returning;
            var columns = RowProperties(row.ResultType).Zip(row.Arguments, (p, a) => Scalar(a) + " AS " + Quote(p.Name));
            return "SELECT " + string.Join(", ", columns) + " FROM " + table + " WHERE " + where;
        }

        // ---- relational expressions ----

        private Select Relation(DbExpression e, string alias)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    alias = NewAlias(alias);
                    var set = scan.Target;
                    return new Select
                    {
                        From = (set.DefiningQuery != null ? "(" + set.DefiningQuery + ")" : TableName(set)) + " AS " + Quote(alias),
                        Row = c => Quote(alias) + "." + Quote(c),
                    };
                case DbNewInstanceExpression rows when rows.ResultType.EdmType is CollectionType:
                    // A collection of constants, such as the single row a filter that is always false stands on.
                    alias = NewAlias(alias);
                    return new Select { From = "(" + string.Join(" UNION ALL ", rows.Arguments.Select(a => "SELECT " + Scalar(a) + " AS X")) + ") AS " + Quote(alias),
                        Row = c => Quote(alias) + "." + Quote(c) };
                case DbFilterExpression filter:
                    var s = Bind(filter.Input, x => x.GroupBy == null && x.Limit == null && x.Offset == null);
                    string predicate = Scalar(filter.Predicate);
                    s.Where = s.Where == null ? predicate : "(" + s.Where + ") AND (" + predicate + ")";
                    return s;
                case DbProjectExpression project:
                    s = Bind(project.Input, x => true);
                    if (!(project.Projection is DbNewInstanceExpression row) || !(row.ResultType.EdmType is RowType))
                        throw Unsupported(project.Projection, "projection that is not a row");
                    s.Columns = RowProperties(row.ResultType).Zip(row.Arguments, (p, a) => new KeyValuePair<string, string>(p.Name, Scalar(a))).ToList();
                    return s;
                case DbSortExpression sort:
                    s = Bind(sort.Input, x => x.Limit == null && x.Offset == null);
                    s.OrderBy = OrderBy(sort.SortOrder);
                    return s;
                case DbSkipExpression skip:
                    s = Bind(skip.Input, x => x.Limit == null && x.Offset == null);
                    s.OrderBy = OrderBy(skip.SortOrder);
                    s.Offset = Scalar(skip.Count);
                    return s;
                case DbLimitExpression limit:
                    if (limit.WithTies) throw Unsupported(limit, "WITH TIES");
                    s = Relation(limit.Argument, alias);
                    if (s.Limit != null) s = Wrap(s, alias);
                    s.Limit = Scalar(limit.Limit);
                    return s;
                case DbGroupByExpression group:
                    var input = group.Input;
                    s = Relation(input.Expression, input.VariableName);
                    if (s.GroupBy != null || s.Limit != null || s.Offset != null) s = Wrap(s, input.VariableName);
                    variables[input.VariableName] = variables[input.GroupVariableName] = s.Resolver;
                    var names = RowProperties(group.ResultType).Select(p => p.Name).ToList();
                    var keys = group.Keys.Select(Scalar).ToList();
                    var columns = keys.Select((k, i) => new KeyValuePair<string, string>(names[i], k)).ToList();
                    columns.AddRange(group.Aggregates.Select((a, i) => new KeyValuePair<string, string>(names[keys.Count + i], Aggregate(a))));
                    s.Columns = columns;
                    s.GroupBy = string.Join(", ", keys);
                    s.OrderBy = null;
                    return s;
                default:
                    // Relational kinds not handled above, such as joins, cross and outer apply,
                    // union all, distinct, intersect and except, throw NotSupportedException in
                    // this stub, while the MySQL EF6 provider translates joins, unions and
                    // DISTINCT into SQL.
                    throw Unsupported(e, null);
            }
        }

        /// <summary>Visits a binding's input, wraps it in a subquery unless the caller's clause can be
        /// merged into it, and makes the binding variable refer to its columns.</summary>
        private Select Bind(DbExpressionBinding binding, Func<Select, bool> canMerge)
        {
            var s = Relation(binding.Expression, binding.VariableName);
            if (!canMerge(s)) s = Wrap(s, binding.VariableName);
            variables[binding.VariableName] = s.Resolver;
            return s;
        }

        private Select Wrap(Select inner, string alias)
        {
            alias = NewAlias(alias);
            return new Select { From = "(" + inner + ") AS " + Quote(alias), Row = c => Quote(alias) + "." + Quote(c) };
        }

        private string NewAlias(string name)
        {
            string alias = name;
            for (int i = 1; !aliases.Add(alias); i++) alias = name + i;
            return alias;
        }

        private string OrderBy(IList<DbSortClause> keys)
            => string.Join(", ", keys.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));

        private string Aggregate(DbAggregate aggregate)
        {
            if (!(aggregate is DbFunctionAggregate f)) throw new NotSupportedException("Aggregate '" + aggregate.GetType().Name + "' is not supported by the MySqlConnector provider.");
            string name;
            switch (f.Function.Name)
            {
                case "Count": case "BigCount": name = "COUNT"; break;
                case "Sum": case "Min": case "Max": name = f.Function.Name.ToUpperInvariant(); break;
                case "Avg": name = "AVG"; break;
                default: throw new NotSupportedException("Aggregate function '" + f.Function.Name + "' is not supported by the MySqlConnector provider.");
            }
            return name + "(" + (f.Distinct ? "DISTINCT " : "") + string.Join(", ", f.Arguments.Select(Scalar)) + ")";
        }

        // ---- scalar expressions ----

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant: return Constant((DbConstantExpression)e);
                case DbExpressionKind.Null: return "NULL";
                case DbExpressionKind.ParameterReference: return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    if (property.Instance is DbVariableReferenceExpression v && variables.TryGetValue(v.VariableName, out var resolve))
                        return resolve(property.Property.Name);
                    throw Unsupported(e, "property of " + property.Instance.ExpressionKind);
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Plus: return Arithmetic(e, " + ");
                case DbExpressionKind.Minus: return Arithmetic(e, " - ");
                case DbExpressionKind.Multiply: return Arithmetic(e, " * ");
                case DbExpressionKind.Divide: return Arithmetic(e, " / ");
                case DbExpressionKind.Modulo: return Arithmetic(e, " % ");
                case DbExpressionKind.UnaryMinus: return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Not: return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull: return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Like:
                    var like = (DbLikeExpression)e;
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern)
                        + (like.Escape.ExpressionKind == DbExpressionKind.Null ? "" : " ESCAPE " + Scalar(like.Escape)) + ")";
                case DbExpressionKind.In:
                    var @in = (DbInExpression)e;
                    return "(" + Scalar(@in.Item) + " IN (" + string.Join(", ", @in.List.Select(Scalar)) + "))";
                case DbExpressionKind.Case:
                    var c = (DbCaseExpression)e;
                    return "(CASE" + string.Concat(c.When.Select((w, i) => " WHEN " + Scalar(w) + " THEN " + Scalar(c.Then[i])))
                        + " ELSE " + Scalar(c.Else) + " END)";
                case DbExpressionKind.Cast:
                    var cast = (DbCastExpression)e;
                    return CastTo(Scalar(cast.Argument), cast.ResultType);
                case DbExpressionKind.Function: return Function((DbFunctionExpression)e);
                case DbExpressionKind.Element:
                    var element = Relation(((DbElementExpression)e).Argument, "Element");
                    return "(" + element + ")";
                default:
                    // Scalar kinds not handled above throw here, Exists among them, which LINQ's
                    // Any and All produce; the MySQL EF6 provider writes it as an EXISTS subquery.
                    throw Unsupported(e, null);
            }
        }

        private string Binary(DbExpression e, string op)
        {
            var b = (DbBinaryExpression)e;
            return "(" + Scalar(b.Left) + op + Scalar(b.Right) + ")";
        }

        private string Arithmetic(DbExpression e, string op)
            => "(" + string.Join(op, ((DbArithmeticExpression)e).Arguments.Select(Scalar)) + ")";

        private string Constant(DbConstantExpression e)
        {
            switch (e.Value)
            {
                case bool b: return b ? "1" : "0";
                case byte _: case short _: case int _: case long _: case decimal _:
                    return Convert.ToString(e.Value, CultureInfo.InvariantCulture);
                case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                default: // strings, dates and the rest travel as parameters
                    string name = "c" + command.Parameters.Count;
                    AddParameter(name, e.ResultType, e.Value);
                    return "@" + name;
            }
        }

        private static string CastTo(string value, TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String: return "CAST(" + value + " AS CHAR)";
                case PrimitiveTypeKind.Byte: case PrimitiveTypeKind.Int16: case PrimitiveTypeKind.Int32: case PrimitiveTypeKind.Int64:
                    return "CAST(" + value + " AS SIGNED)";
                case PrimitiveTypeKind.Decimal:
                    type.Facets.TryGetValue(MySqlProviderManifest.PrecisionFacetName, false, out Facet p);
                    type.Facets.TryGetValue(MySqlProviderManifest.ScaleFacetName, false, out Facet s);
                    return "CAST(" + value + " AS DECIMAL(" + (p?.Value ?? 18) + ", " + (s?.Value ?? 0) + "))";
                case PrimitiveTypeKind.Double: case PrimitiveTypeKind.Single: return "CAST(" + value + " AS DOUBLE)";
                case PrimitiveTypeKind.DateTime: return "CAST(" + value + " AS DATETIME)";
                case PrimitiveTypeKind.Boolean: return value;
            }
            throw new NotSupportedException("Cast to '" + type.EdmType.Name + "' is not supported by the MySqlConnector provider.");
        }

        private static readonly Dictionary<string, string> SameShape = new Dictionary<string, string>
        {
            ["Concat"] = "CONCAT", ["Trim"] = "TRIM", ["LTrim"] = "LTRIM", ["RTrim"] = "RTRIM",
            ["ToLower"] = "LOWER", ["ToUpper"] = "UPPER", ["Length"] = "CHAR_LENGTH", ["Substring"] = "SUBSTRING",
            ["Left"] = "LEFT", ["Right"] = "RIGHT", ["Replace"] = "REPLACE", ["Reverse"] = "REVERSE",
            ["Year"] = "YEAR", ["Month"] = "MONTH", ["Day"] = "DAY", ["Hour"] = "HOUR", ["Minute"] = "MINUTE", ["Second"] = "SECOND",
            ["Abs"] = "ABS", ["Floor"] = "FLOOR", ["Ceiling"] = "CEILING", ["Round"] = "ROUND",
        };

        private string Function(DbFunctionExpression e)
        {
            var f = e.Function;
            var a = e.Arguments.Select(Scalar).ToList();
            if (f.NamespaceName != "Edm")
                throw new NotSupportedException("Store function '" + f.FullName + "' is not supported in queries by the MySqlConnector provider.");
            if (SameShape.TryGetValue(f.Name, out string sql)) return sql + "(" + string.Join(", ", a) + ")";
            switch (f.Name)
            {
                case "Contains": return "(LOCATE(" + a[1] + ", " + a[0] + ") > 0)";
                case "StartsWith": return "(LEFT(" + a[0] + ", CHAR_LENGTH(" + a[1] + ")) = " + a[1] + ")";
                case "EndsWith": return "(RIGHT(" + a[0] + ", CHAR_LENGTH(" + a[1] + ")) = " + a[1] + ")";
                case "IndexOf": return "LOCATE(" + a[0] + ", " + a[1] + ")";
                case "CurrentDateTime": return "NOW()";
                case "TruncateTime": return "CAST(DATE(" + a[0] + ") AS DATETIME)";
            }
            // Canonical functions outside the lists above, such as the AddDays or DiffDays
            // families, throw here, while the MySQL EF6 provider maps those date functions to
            // MySQL expressions.
            throw new NotSupportedException("Canonical function '" + f.Name + "' is not supported by the MySqlConnector provider.");
        }

        // ---- helpers ----

        private void AddParameter(string name, TypeUsage type, object value)
        {
            var parameter = new MySqlParameter { ParameterName = name, Value = value ?? DBNull.Value };
            if (type.EdmType is PrimitiveType primitive)
            {
                switch (primitive.PrimitiveTypeKind)
                {
                    case PrimitiveTypeKind.Boolean: parameter.DbType = DbType.Boolean; break;
                    case PrimitiveTypeKind.Byte: parameter.DbType = DbType.Byte; break;
                    case PrimitiveTypeKind.Int16: parameter.DbType = DbType.Int16; break;
                    case PrimitiveTypeKind.Int32: parameter.DbType = DbType.Int32; break;
                    case PrimitiveTypeKind.Int64: parameter.DbType = DbType.Int64; break;
                    case PrimitiveTypeKind.Decimal: parameter.DbType = DbType.Decimal; break;
                    case PrimitiveTypeKind.Double: parameter.DbType = DbType.Double; break;
                    case PrimitiveTypeKind.DateTime: parameter.DbType = DbType.DateTime; break;
                    case PrimitiveTypeKind.String: parameter.DbType = DbType.String; break;
                }
            }
            command.Parameters.Add(parameter);
        }

        private static IEnumerable<EdmProperty> RowProperties(TypeUsage type)
        {
            var edmType = type.EdmType is CollectionType collection ? collection.TypeUsage.EdmType : type.EdmType;
            return ((RowType)edmType).Properties;
        }

        private static string TableName(EntitySetBase set) => Quote(set.Table ?? set.Name);

        private static string Quote(string name) => "`" + name.Replace("`", "``") + "`";

        private static NotSupportedException Unsupported(DbExpression e, string detail)
            => new NotSupportedException("Expression kind '" + e.ExpressionKind + "'" + (detail != null ? " (" + detail + ")" : "")
                + " is not supported by the MySqlConnector provider.");
    }
}
