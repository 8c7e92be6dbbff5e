// Part of the PostgreSQL provider stand-in: turns an Entity Framework command tree into one NpgsqlCommand.
// Every value goes in as a parameter. Each relational node becomes a SELECT, or is merged into the SELECT of
// its input where SQL allows it (a sort with its skip and limit, a filter, a projection); a variable maps
// each column path of its row ("Extent1.Name") to the SQL that reads it.
namespace PostgreSqlEntityProvider
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common.CommandTrees;
    using System.Data.Metadata.Edm;
    using System.Linq;
    using Npgsql;
    using Columns = System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>;

    internal sealed class SqlGenerator
    {
        private readonly NpgsqlCommand command = new NpgsqlCommand();
        private readonly Dictionary<string, Columns> scope = new Dictionary<string, Columns>();
        private int aliases;

        private sealed class Select
        {
            public string From, Where, GroupBy, OrderBy, Offset, Limit;
            public bool Projected;
            public Columns Columns;

            /// <summary>
            /// Neither projected, ordered nor cut, so a filter or a grouping can go into the same SELECT.
            /// </summary>
            public bool Plain
            {
                get { return !Projected && OrderBy == null && Offset == null && Limit == null; }
            }
        }

        public static NpgsqlCommand Generate(DbCommandTree tree)
        {
            SqlGenerator generator = new SqlGenerator();
            foreach (KeyValuePair<string, TypeUsage> parameter in tree.Parameters)
            {
                // Tree parameters get only a DbType, with no size, precision or scale from their
                // facets, which SqlClient sets on its parameters.
                generator.command.Parameters.Add(new NpgsqlParameter(parameter.Key, DbTypeOf(parameter.Value)));
            }
            generator.command.CommandText = generator.Statement(tree);
            return generator.command;
        }

        private string Statement(DbCommandTree tree)
        {
            DbQueryCommandTree query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return Render(Relation(query.Query));
            }
            // Only insert, update and delete trees are handled; a function command tree, which
            // providers such as SqlClient turn into a stored procedure call, fails this cast with
            // an InvalidCastException.
            DbModificationCommandTree modification = (DbModificationCommandTree)tree;
            EntitySetBase set = ((DbScanExpression)modification.Target.Expression).Target;
            string table = Quote(set.Name);
            scope[modification.Target.VariableName] = set.ElementType.Members.Select(m => Pair(m.Name, Quote(m.Name))).ToList();
            DbInsertCommandTree insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                // The tree's Returning projection is not rendered, so no store-generated values
                // such as a serial key come back after an insert, unlike SqlClient, which selects
                // them in the same command.
                return "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property))) +
                    ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Value))) + ")";
            }
            DbUpdateCommandTree update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                // An update likewise ignores Returning, so store-computed columns are not read
                // back.
                return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property) + " = " + Scalar(c.Value))) +
                    " WHERE " + Scalar(update.Predicate);
            }
            return "DELETE FROM " + table + " WHERE " + Scalar(((DbDeleteCommandTree)tree).Predicate);
        }

        private string Render(Select select)
        {
            string text = "SELECT " + string.Join(", ", select.Columns.Select((c, i) => c.Value + " AS \"k" + i + "\""));
            text += (select.From == null ? "" : " FROM " + select.From) + (select.Where == null ? "" : " WHERE " + select.Where);
            text += (select.GroupBy == null ? "" : " GROUP BY " + select.GroupBy) + (select.OrderBy == null ? "" : " ORDER BY " + select.OrderBy);
            return text + (select.Limit == null ? "" : " LIMIT " + select.Limit) + (select.Offset == null ? "" : " OFFSET " + select.Offset);
        }

        /// <summary>
        /// A FROM item for a select, and the columns it gives; a select that is no more than its FROM
        /// is used as it stands, any other one becomes a subquery.
        /// </summary>
        private string Source(Select select, bool subquery, out Columns columns)
        {
            if (select.Plain && select.Where == null && !subquery)
            {
                columns = select.Columns;
                return select.From;
            }
            string alias = "t" + aliases++;
            columns = select.Columns.Select((c, i) => Pair(c.Key, alias + ".\"k" + i + "\"")).ToList();
            return "(" + Render(select) + ") AS " + alias;
        }

        private Select Wrap(Select select)
        {
            Columns columns;
            return new Select { From = Source(select, false, out columns), Columns = columns };
        }

        private Select Bind(DbExpressionBinding binding, Func<Select, bool> extendable)
        {
            Select select = Relation(binding.Expression);
            if (!extendable(select))
            {
                select = Wrap(select);
            }
            scope[binding.VariableName] = select.Columns;
            return select;
        }

        private Select Relation(DbExpression expression)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    {
                        EntitySetBase set = (EntitySetBase)((DbScanExpression)expression).Target;
                        string alias = "t" + aliases++;
                        return new Select { From = Quote(set.Name) + " AS " + alias, Columns = set.ElementType.Members.Select(m => Pair(m.Name, alias + "." + Quote(m.Name))).ToList() };
                    }
                case DbExpressionKind.Filter:
                    {
                        DbFilterExpression filter = (DbFilterExpression)expression;
                        Select select = Bind(filter.Input, s => s.Plain);
                        string predicate = Scalar(filter.Predicate);
                        select.Where = select.Where == null ? predicate : "(" + select.Where + " AND " + predicate + ")";
                        return select;
                    }
                case DbExpressionKind.Project:
                    {
                        DbProjectExpression project = (DbProjectExpression)expression;
                        Select select = Bind(project.Input, s => !s.Projected);
                        select.Columns = Flatten(project.Projection, "");
                        select.Projected = true;
                        return select;
                    }
                case DbExpressionKind.Sort:
                    {
                        DbSortExpression sort = (DbSortExpression)expression;
                        Select select = Bind(sort.Input, s => !s.Projected && s.Limit == null && s.Offset == null);
                        select.OrderBy = OrderBy(sort.SortOrder);
                        return select;
                    }
                case DbExpressionKind.Skip:
                    {
                        DbSkipExpression skip = (DbSkipExpression)expression;
                        Select select = Bind(skip.Input, s => !s.Projected && s.Limit == null && s.Offset == null);
                        select.OrderBy = OrderBy(skip.SortOrder);
                        select.Offset = Scalar(skip.Count);
                        return select;
                    }
                case DbExpressionKind.Limit:
                    {
                        DbLimitExpression limit = (DbLimitExpression)expression;
                        Select select = Relation(limit.Argument);
                        select = select.Limit == null ? select : Wrap(select);
                        // WithTies is not read, so a limit keeps exactly the given number of rows
                        // even where ties would add more, where SqlClient emits TOP with WITH
                        // TIES.
                        select.Limit = Scalar(limit.Limit);
                        return select;
                    }
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    {
                        DbJoinExpression join = (DbJoinExpression)expression;
                        Columns columns = new Columns();
                        string left = Input(join.Left, false, columns), right = Input(join.Right, false, columns);
                        string kind = expression.ExpressionKind == DbExpressionKind.InnerJoin ? " JOIN " : " LEFT JOIN ";
                        return new Select { From = "(" + left + kind + right + " ON " + Scalar(join.JoinCondition) + ")", Columns = columns };
                    }
                case DbExpressionKind.OuterApply:
                    {
                        DbApplyExpression apply = (DbApplyExpression)expression;
                        Columns columns = new Columns();
                        string left = Input(apply.Input, false, columns), right = Input(apply.Apply, true, columns);
                        return new Select { From = "(" + left + " LEFT JOIN LATERAL " + right + " ON TRUE)", Columns = columns };
                    }
                case DbExpressionKind.UnionAll:
                    {
                        DbUnionAllExpression union = (DbUnionAllExpression)expression;
                        Select left = Relation(union.Left), right = Relation(union.Right);
                        string alias = "t" + aliases++;
                        return new Select
                        {
                            From = "((" + Render(left) + ") UNION ALL (" + Render(right) + ")) AS " + alias,
                            Columns = left.Columns.Select((c, i) => Pair(c.Key, alias + ".\"k" + i + "\"")).ToList()
                        };
                    }
                case DbExpressionKind.GroupBy:
                    {
                        DbGroupByExpression group = (DbGroupByExpression)expression;
                        Select select = Relation(group.Input.Expression);
                        select = select.Plain ? select : Wrap(select);
                        scope[group.Input.VariableName] = scope[group.Input.GroupVariableName] = select.Columns;
                        List<EdmMember> members = ((StructuralType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Members.ToList();
                        Columns columns = group.Keys.Select((k, i) => Pair(members[i].Name, Scalar(k))).ToList();
                        columns.AddRange(group.Aggregates.Select((a, i) => Pair(members[group.Keys.Count + i].Name, Aggregate((DbFunctionAggregate)a))));
                        select.GroupBy = group.Keys.Count == 0 ? null : string.Join(", ", Enumerable.Range(1, group.Keys.Count));
                        select.Columns = columns;
                        select.Projected = true;
                        return select;
                    }
                // Other relational kinds, among them Distinct, CrossJoin, FullOuterJoin,
                // CrossApply, Except and Intersect, throw here, where full providers such as
                // SqlClient translate them into SQL.
                default:
                    throw new NotSupportedException("Relational expression " + expression.ExpressionKind + ".");
            }
        }

        /// <summary>
        /// A FROM item for a join input; its columns join the row of the join under the input's variable.
        /// </summary>
        private string Input(DbExpressionBinding binding, bool lateral, Columns row)
        {
            Columns columns;
            string source = Source(Relation(binding.Expression), lateral, out columns);
            scope[binding.VariableName] = columns;
            row.AddRange(columns.Select(c => Pair(Path(binding.VariableName, c.Key), c.Value)));
            return source;
        }

        private string Aggregate(DbFunctionAggregate aggregate)
        {
            string name = aggregate.Function.Name.ToUpperInvariant();
            // Only the first argument is used and the aggregate's Distinct flag is not read, so a
            // distinct count or sum covers every row, unlike SqlClient, which writes DISTINCT into
            // the call.
            string text = name + "(" + Scalar(aggregate.Arguments[0]) + ")";
            // PostgreSQL counts in bigint, while Entity Framework's Count is an Int32.
            return name == "COUNT" ? "CAST(" + text + " AS int4)" : text;
        }

        private string OrderBy(IList<DbSortClause> keys)
        {
            return string.Join(", ", keys.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        /// <summary>
        /// The columns of a value: a primitive gives one, a row or entity one per primitive under it.
        /// </summary>
        private Columns Flatten(DbExpression expression, string path)
        {
            if (expression.ResultType.EdmType is PrimitiveType)
            {
                return new Columns { Pair(path, Scalar(expression)) };
            }
            DbNewInstanceExpression instance = expression as DbNewInstanceExpression;
            if (instance != null)
            {
                List<EdmMember> members = ((StructuralType)instance.ResultType.EdmType).Members.ToList();
                return instance.Arguments.SelectMany((a, i) => Flatten(a, Path(path, members[i].Name))).ToList();
            }
            string variable;
            string prefix = Reference(expression, out variable);
            return scope[variable].Where(c => prefix == "" || c.Key == prefix || c.Key.StartsWith(prefix + ".", StringComparison.Ordinal))
                .Select(c => Pair(Path(path, prefix == "" ? c.Key : c.Key.Substring(Math.Min(c.Key.Length, prefix.Length + 1))), c.Value)).ToList();
        }

        private static string Reference(DbExpression expression, out string variable)
        {
            DbPropertyExpression property = expression as DbPropertyExpression;
            if (property != null)
            {
                return Path(Reference(property.Instance, out variable), property.Property.Name);
            }
            if (expression.ExpressionKind != DbExpressionKind.VariableReference)
            {
                throw new NotSupportedException("Member access on " + expression.ExpressionKind + ".");
            }
            variable = ((DbVariableReferenceExpression)expression).VariableName;
            return "";
        }

        private string Scalar(DbExpression expression)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    {
                        NpgsqlParameter parameter = new NpgsqlParameter("c" + command.Parameters.Count, DbTypeOf(expression.ResultType));
                        parameter.Value = ((DbConstantExpression)expression).Value;
                        command.Parameters.Add(parameter);
                        return "@" + parameter.ParameterName;
                    }
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)expression).ParameterName;
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + StoreType(expression.ResultType) + ")";
                case DbExpressionKind.Cast:
                    // The cast names the bare store type without facets, so a cast to numeric or
                    // text carries no precision, scale or length as SqlClient's casts do; a kind
                    // missing from StoreTypes throws KeyNotFoundException.
                    return "CAST(" + Scalar(((DbCastExpression)expression).Argument) + " AS " + StoreType(expression.ResultType) + ")";
                case DbExpressionKind.Property:
                case DbExpressionKind.VariableReference:
                    {
                        string variable;
                        string path = Reference(expression, out variable);
                        return scope[variable].First(c => c.Key == path).Value;
                    }
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                    {
                        DbComparisonExpression comparison = (DbComparisonExpression)expression;
                        string[] operators = { "=", "<>", "<", "<=", ">", ">=" };
                        DbExpressionKind[] kinds = { DbExpressionKind.Equals, DbExpressionKind.NotEquals, DbExpressionKind.LessThan, DbExpressionKind.LessThanOrEquals, DbExpressionKind.GreaterThan, DbExpressionKind.GreaterThanOrEquals };
                        return "(" + Scalar(comparison.Left) + " " + operators[Array.IndexOf(kinds, expression.ExpressionKind)] + " " + Scalar(comparison.Right) + ")";
                    }
                case DbExpressionKind.And:
                    return "(" + Scalar(((DbAndExpression)expression).Left) + " AND " + Scalar(((DbAndExpression)expression).Right) + ")";
                case DbExpressionKind.Or:
                    return "(" + Scalar(((DbOrExpression)expression).Left) + " OR " + Scalar(((DbOrExpression)expression).Right) + ")";
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)expression).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)expression).Argument) + " IS NULL)";
                case DbExpressionKind.Case:
                    {
                        DbCaseExpression @case = (DbCaseExpression)expression;
                        return "CASE" + string.Concat(@case.When.Select((w, i) => " WHEN " + Scalar(w) + " THEN " + Scalar(@case.Then[i]))) + " ELSE " + Scalar(@case.Else) + " END";
                    }
                case DbExpressionKind.Element:
                    return "(" + Render(Relation(((DbElementExpression)expression).Argument)) + ")";
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Render(Relation(((DbIsEmptyExpression)expression).Argument)) + "))";
                // Other scalar kinds, among them function calls, arithmetic such as Plus and
                // Minus, Like and IsOf, throw here, where SqlClient renders them.
                default:
                    throw new NotSupportedException("Scalar expression " + expression.ExpressionKind + ".");
            }
        }

        private static string StoreType(TypeUsage type)
        {
            return PostgreSqlProviderManifest.StoreTypes[((PrimitiveType)type.EdmType).PrimitiveTypeKind];
        }

        private static DbType DbTypeOf(TypeUsage type)
        {
            return (DbType)Enum.Parse(typeof(DbType), ((PrimitiveType)type.EdmType).PrimitiveTypeKind.ToString());
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static string Path(string prefix, string name)
        {
            return prefix == "" ? name : name == "" ? prefix : prefix + "." + name;
        }

        private static KeyValuePair<string, string> Pair(string key, string value)
        {
            return new KeyValuePair<string, string>(key, value);
        }
    }
}
