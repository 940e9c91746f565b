// Stand-in, part of the EF6 provider for PostgreSQL in this folder: writes the SQL for a command
// tree. Every relational node becomes a SELECT whose columns are the flattened members of its
// element type; every value, constants included, goes in as a parameter.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using Npgsql;

namespace NpgsqlEF6
{
    class SqlGenerator
    {
        static readonly NpgsqlProviderManifest Manifest = new NpgsqlProviderManifest();
        readonly NpgsqlCommand command = new NpgsqlCommand();
        int aliases;

        public static NpgsqlCommand Generate(DbCommandTree tree)
        {
            var generator = new SqlGenerator();
            foreach (var parameter in tree.Parameters)
                generator.AddParameter(parameter.Key, parameter.Value, null);
            generator.command.CommandText = generator.Statement(tree);
            return generator.command;
        }

        string AddParameter(string name, TypeUsage type, object value)
        {
            var kind = ((PrimitiveType)type.EdmType).PrimitiveTypeKind;
            command.Parameters.Add(new NpgsqlParameter { ParameterName = name, Value = value, DbType = (DbType)Enum.Parse(typeof(DbType), kind.ToString()) });
            return "@" + name;
        }

        string Statement(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Select(query.Query);
            var target = ((DbModificationCommandTree)tree).Target;
            var into = Source(target.Expression) + " AS " + Quote(target.VariableName);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
                return "INSERT INTO " + into + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name)))
                    + ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Value))) + ")" + Returning(insert.Returning);
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + into + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name) + " = " + Scalar(c.Value)))
                    + " WHERE " + Scalar(update.Predicate) + Returning(update.Returning);
            return "DELETE FROM " + into + " WHERE " + Scalar(((DbDeleteCommandTree)tree).Predicate);
        }

        string Returning(DbExpression returning)
        {
            return returning == null ? string.Empty : " RETURNING " + string.Join(", ", Expand(returning, string.Empty));
        }

        #region --- Relational nodes ---

        string Select(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT " + Columns(filter.Input) + " FROM " + From(filter.Input) + " WHERE " + Scalar(filter.Predicate);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + string.Join(", ", Expand(project.Projection, string.Empty)) + " FROM " + From(project.Input);
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    return "SELECT " + Columns(sort.Input) + " FROM " + From(sort.Input) + OrderBy(sort.SortOrder);
                case DbExpressionKind.Skip:
                    var skip = (DbSkipExpression)e;
                    return "SELECT " + Columns(skip.Input) + " FROM " + From(skip.Input) + OrderBy(skip.SortOrder) + " OFFSET " + Scalar(skip.Count);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    if (limit.Argument.ExpressionKind == DbExpressionKind.Sort || limit.Argument.ExpressionKind == DbExpressionKind.Skip)
                        return Select(limit.Argument) + " LIMIT " + Scalar(limit.Limit);
                    return Wrap(limit.Argument) + " LIMIT " + Scalar(limit.Limit);
                case DbExpressionKind.LeftOuterJoin:
                    var join = (DbJoinExpression)e;
                    return "SELECT " + Columns(join.Left, true) + ", " + Columns(join.Right, true) + " FROM " + From(join.Left)
                        + " LEFT OUTER JOIN " + From(join.Right) + " ON " + Scalar(join.JoinCondition);
                case DbExpressionKind.GroupBy:
                    var group = (DbGroupByExpression)e;
                    var names = ((RowType)((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType).Properties.Select(p => Quote(p.Name)).ToList();
                    var items = group.Keys.Select(Scalar).Concat(group.Aggregates.Cast<DbFunctionAggregate>().Select(a => Call(a.Function, a.Arguments))).ToList();
                    return "SELECT " + string.Join(", ", items.Select((item, i) => item + " AS " + names[i])) + " FROM " + From(group.Input.Expression, group.Input.VariableName)
                        + (group.Keys.Count == 0 ? string.Empty : " GROUP BY " + string.Join(", ", group.Keys.Select(Scalar)));
                case DbExpressionKind.Scan:
                    return Wrap(e);
                // Other kinds throw here, while the real generator also writes SQL for kinds such
                // as inner and cross joins, Apply and Distinct.
                default:
                    throw new NotSupportedException("Expression kind " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// Selects every column of a relational node under a new alias.
        /// </summary>
        string Wrap(DbExpression e)
        {
            var alias = "_" + ++aliases;
            return "SELECT " + Columns(((CollectionType)e.ResultType.EdmType).TypeUsage, alias, false) + " FROM " + From(e, alias);
        }

        string From(DbExpressionBinding binding)
        {
            return From(binding.Expression, binding.VariableName);
        }

        string From(DbExpression e, string alias)
        {
            return (e.ExpressionKind == DbExpressionKind.Scan ? Source(e) : "(" + Select(e) + ")") + " AS " + Quote(alias);
        }

        static string Source(DbExpression scan)
        {
            var set = ((DbScanExpression)scan).Target;
            return Quote(set.Schema ?? set.EntityContainer.Name) + "." + Quote(set.Table ?? set.Name);
        }

        /// <summary>
        /// The columns of a binding, named after its variable where they come out of a join.
        /// </summary>
        static string Columns(DbExpressionBinding binding, bool prefixed = false)
        {
            return Columns(binding.VariableType, binding.VariableName, prefixed);
        }

        static string Columns(TypeUsage type, string alias, bool prefixed)
        {
            return string.Join(", ", ColumnNames(type, string.Empty).Select(c => Quote(alias) + "." + Quote(c) + (prefixed ? " AS " + Quote(Join(alias, c)) : string.Empty)));
        }

        static IEnumerable<string> ColumnNames(TypeUsage type, string prefix)
        {
            var structural = type.EdmType as StructuralType;
            if (structural == null)
                return new[] { prefix.Length == 0 ? "value" : prefix };
            return structural.Members.OfType<EdmProperty>().SelectMany(p => ColumnNames(p.TypeUsage, Join(prefix, p.Name)));
        }

        string OrderBy(IList<DbSortClause> keys)
        {
            return " ORDER BY " + string.Join(", ", keys.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        /// <summary>
        /// The select list for a projection: a structural value gives one column for each member.
        /// </summary>
        IEnumerable<string> Expand(DbExpression e, string name)
        {
            var structural = e.ResultType.EdmType as StructuralType;
            if (structural == null)
                return new[] { Scalar(e) + " AS " + Quote(name.Length == 0 ? "value" : name) };
            var row = e as DbNewInstanceExpression;
            if (row != null)
                return structural.Members.OfType<EdmProperty>().Zip(row.Arguments, (p, a) => Expand(a, Join(name, p.Name))).SelectMany(c => c);
            var path = Path(e);
            return ColumnNames(e.ResultType, string.Empty).Select(c => Quote(path[0]) + "." + Quote(Join(path[1], c)) + " AS " + Quote(Join(name, c)));
        }

        /// <summary>
        /// The variable and the flattened column name that a chain of property reads stands for.
        /// </summary>
        static string[] Path(DbExpression e)
        {
            var property = e as DbPropertyExpression;
            if (property == null)
                return new[] { ((DbVariableReferenceExpression)e).VariableName, string.Empty };
            var path = Path(property.Instance);
            return new[] { path[0], Join(path[1], property.Property.Name) };
        }

        #endregion

        #region --- Scalar expressions ---

        static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
            { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " }
        };

        string Scalar(DbExpression e)
        {
            var binary = e as DbBinaryExpression;
            if (binary != null && Operators.ContainsKey(e.ExpressionKind))
                return "(" + Scalar(binary.Left) + Operators[e.ExpressionKind] + Scalar(binary.Right) + ")";
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return AddParameter("v" + command.Parameters.Count, e.ResultType, ((DbConstantExpression)e).Value);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + StoreTypeName(e.ResultType) + ")";
                case DbExpressionKind.Property:
                case DbExpressionKind.VariableReference:
                    var path = Path(e);
                    return Quote(path[0]) + "." + Quote(path[1].Length == 0 ? "value" : path[1]);
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Cast:
                    return "CAST(" + Scalar(((DbCastExpression)e).Argument) + " AS " + StoreTypeName(e.ResultType) + ")";
                case DbExpressionKind.Case:
                    var c = (DbCaseExpression)e;
                    return "CASE" + string.Concat(c.When.Select((w, i) => " WHEN " + Scalar(w) + " THEN " + Scalar(c.Then[i]))) + " ELSE " + Scalar(c.Else) + " END";
                case DbExpressionKind.Function:
                    var function = (DbFunctionExpression)e;
                    return Call(function.Function, function.Arguments);
                // Other scalar kinds, such as arithmetic and Like, throw here; the real generator
                // writes SQL for them.
                default:
                    throw new NotSupportedException("Expression kind " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// The canonical functions ToLower and Count; COUNT is cast back to the Int32 that EF reads.
        /// </summary>
        string Call(EdmFunction function, IList<DbExpression> arguments)
        {
            var args = "(" + string.Join(", ", arguments.Select(Scalar)) + ")";
            switch (function.FullName)
            {
                case "Edm.ToLower": return "LOWER" + args;
                case "Edm.Count": return "CAST(COUNT" + args + " AS int4)";
                // Only these two canonical functions are known here, and any other throws; the
                // real generator maps many string, date and math functions.
                default: throw new NotSupportedException("Function " + function.FullName);
            }
        }

        static string StoreTypeName(TypeUsage type)
        {
            return type.EdmType.NamespaceName == "Edm" ? Manifest.GetStoreType(type).EdmType.Name : type.EdmType.Name;
        }

        #endregion

        static string Join(string prefix, string name)
        {
            return prefix.Length == 0 ? name : prefix + "_" + name;
        }

        static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
