// Stand-in for MySQL's Entity Framework 4 provider (MySql.Data.Entity 6.9.12), which no package registry
// serves. MySql.Data's MySqlClientFactory loads MySqlProviderServices from this assembly. It maps the SSDL's
// store types and turns the command trees of this application's queries and saves into MySQL SQL, with
// every value sent as a parameter; MySql.Data does the real work.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace MySql.Data.MySqlClient
{
    /// <summary>
    /// Builds one MySqlCommand per Entity Framework command tree, turning query trees (filter,
    /// project, sort, limit, inner join) and insert, update and delete trees into MySQL text with
    /// each constant added as a numbered parameter, and supplies a manifest that maps three store
    /// types to EDM types.
    /// </summary>
    public sealed class MySqlProviderServices : DbProviderServices
    {
        internal static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            var command = new MySqlCommand();
            command.CommandText = new SqlGenerator(command).Generate(tree);
            return CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Always reports 5.5 without reading the connection, unlike the real provider, which
            // takes the token from the server's version.
            return "5.5";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MySqlProviderManifest();
        }
    }

    class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// Declares only int, varchar and datetime, far fewer store types than the real MySQL
        /// manifest lists.
        /// </summary>
        const string Types = @"<ProviderManifest Namespace=""MySql"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest""><Types>
<Type Name=""int"" PrimitiveTypeKind=""Int32"" />
<Type Name=""varchar"" PrimitiveTypeKind=""String""><FacetDescriptions><MaxLength Minimum=""1"" Maximum=""65535"" DefaultValue=""255"" Constant=""false"" /><Unicode DefaultValue=""true"" Constant=""true"" /><FixedLength DefaultValue=""false"" Constant=""true"" /></FacetDescriptions></Type>
<Type Name=""datetime"" PrimitiveTypeKind=""DateTime""><FacetDescriptions><Precision DefaultValue=""0"" Constant=""true"" /></FacetDescriptions></Type>
</Types></ProviderManifest>";

        public MySqlProviderManifest() : base(XmlReader.Create(new StringReader(Types))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edmType = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            if (edmType.PrimitiveTypeKind != PrimitiveTypeKind.String)
                return TypeUsage.CreateDefaultTypeUsage(edmType);
            Facet maxLength;
            return storeType.Facets.TryGetValue("MaxLength", false, out maxLength) && maxLength.Value is int
                ? TypeUsage.CreateStringTypeUsage(edmType, true, false, (int)maxLength.Value)
                : TypeUsage.CreateStringTypeUsage(edmType, true, false);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // Throws for every EDM type, unlike the real manifest, which maps EDM types to MySQL
            // store types.
            throw new NotSupportedException();
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Gives no store schema or mapping information, unlike the real manifest, which
            // returns it as XML.
            throw new NotSupportedException();
        }
    }

    class SqlGenerator
    {
        // What a variable of the tree stands for: a table alias, projected columns, or a join's inputs.
        class Row
        {
            public string Alias;
            public Dictionary<string, string> Columns;
            public Dictionary<string, Row> Fields;

            public string Column(string name)
            {
                return Columns != null ? Columns[name] : (Alias == null ? "" : Alias + ".") + Quote(name);
            }
        }

        class Select
        {
            public string From, Where, OrderBy, Limit;
            public Dictionary<string, string> Columns;
            public Row Row;
        }

        readonly MySqlCommand command;
        readonly Dictionary<string, Row> variables = new Dictionary<string, Row>();

        public SqlGenerator(MySqlCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
                command.Parameters.Add(new MySqlParameter { ParameterName = parameter.Key });
            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Sql(Relation(query.Query));

            var modification = (DbModificationCommandTree)tree;
            var table = Quote(((DbScanExpression)modification.Target.Expression).Target.Name);
            variables[modification.Target.VariableName] = new Row();
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                var sql = "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Scalar(c.Property)))
                    + ") VALUES (" + string.Join(", ", clauses.Select(c => Scalar(c.Value))) + ")";
                if (insert.Returning == null)
                    return sql;
                var returning = Columns((DbNewInstanceExpression)insert.Returning);
                return sql + "; SELECT " + List(returning) + " FROM " + table
                    + " WHERE ROW_COUNT() > 0 AND " + returning.Values.First() + " = LAST_INSERT_ID()";
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + table + " SET "
                    + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property) + " = " + Scalar(c.Value)))
                    + " WHERE " + Scalar(update.Predicate);
            return "DELETE FROM " + table + " WHERE " + Scalar(((DbDeleteCommandTree)tree).Predicate);
        }

        Select Relation(DbExpression expression)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Filter:
                {
                    var filter = (DbFilterExpression)expression;
                    var select = Bind(filter.Input, s => s.Limit == null);
                    select.Where = (select.Where == null ? "" : select.Where + " AND ") + Scalar(filter.Predicate);
                    return select;
                }
                case DbExpressionKind.Project:
                {
                    var project = (DbProjectExpression)expression;
                    var select = Bind(project.Input, s => true);
                    select.Columns = Columns((DbNewInstanceExpression)project.Projection);
                    return select;
                }
                case DbExpressionKind.Sort:
                {
                    var sort = (DbSortExpression)expression;
                    var select = Bind(sort.Input, s => s.Limit == null);
                    select.OrderBy = string.Join(", ", sort.SortOrder.Select(k => Scalar(k.Expression) + (k.Ascending ? "" : " DESC")));
                    return select;
                }
                case DbExpressionKind.Limit:
                {
                    var limit = (DbLimitExpression)expression;
                    var select = Relation(limit.Argument);
                    select.Limit = Scalar(limit.Limit);
                    return select;
                }
                case DbExpressionKind.InnerJoin:
                {
                    var join = (DbJoinExpression)expression;
                    var row = new Row { Fields = new Dictionary<string, Row>() };
                    var from = Join(join.Left, row) + " INNER JOIN " + Join(join.Right, row);
                    return new Select { From = from + " ON " + Scalar(join.JoinCondition), Row = row };
                }
            }
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        // Keeps the input in the same SELECT where the clause can be added to it, so that ORDER BY stays
        // on the SELECT that returns the rows; else the input becomes a derived table.
        Select Bind(DbExpressionBinding binding, Func<Select, bool> canAdd)
        {
            var alias = Quote(binding.VariableName);
            Select select;
            if (binding.Expression.ExpressionKind == DbExpressionKind.Scan)
                select = new Select { From = Quote(((DbScanExpression)binding.Expression).Target.Name) + " AS " + alias };
            else
            {
                select = Relation(binding.Expression);
                if (!canAdd(select))
                    select = new Select { From = "(" + Sql(select) + ") AS " + alias };
            }
            if (select.Row == null)
                select.Row = new Row { Alias = alias };
            variables[binding.VariableName] = select.Columns != null ? new Row { Columns = select.Columns } : select.Row;
            return select;
        }

        string Join(DbExpressionBinding binding, Row row)
        {
            var select = Bind(binding, s => false);
            row.Fields[binding.VariableName] = variables[binding.VariableName];
            return select.From;
        }

        Dictionary<string, string> Columns(DbNewInstanceExpression row)
        {
            var properties = ((RowType)row.ResultType.EdmType).Properties;
            var columns = new Dictionary<string, string>();
            for (int i = 0; i < row.Arguments.Count; i++)
                columns[properties[i].Name] = Scalar(row.Arguments[i]);
            return columns;
        }

        Row RowOf(DbExpression expression)
        {
            if (expression.ExpressionKind == DbExpressionKind.VariableReference)
                return variables[((DbVariableReferenceExpression)expression).VariableName];
            var property = (DbPropertyExpression)expression;
            return RowOf(property.Instance).Fields[property.Property.Name];
        }

        string Scalar(DbExpression expression)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)expression;
                    return RowOf(property.Instance).Column(property.Property.Name);
                case DbExpressionKind.Constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.Add(new MySqlParameter(name, ((DbConstantExpression)expression).Value));
                    return "@" + name;
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)expression).ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Not:
                    return "NOT " + Scalar(((DbNotExpression)expression).Argument);
                case DbExpressionKind.Equals:
                    return Binary(expression, " = ");
                case DbExpressionKind.GreaterThan:
                    return Binary(expression, " > ");
                case DbExpressionKind.And:
                    return Binary(expression, " AND ");
                case DbExpressionKind.Function:
                    var function = (DbFunctionExpression)expression;
                    return (function.Function.Name == "IndexOf" ? "LOCATE" : function.Function.Name.ToUpperInvariant())
                        + "(" + string.Join(", ", function.Arguments.Select(Scalar)) + ")";
            }
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        string Binary(DbExpression expression, string op)
        {
            var binary = (DbBinaryExpression)expression;
            return "(" + Scalar(binary.Left) + op + Scalar(binary.Right) + ")";
        }

        static string Sql(Select select)
        {
            return "SELECT " + (select.Columns == null ? "*" : List(select.Columns)) + " FROM " + select.From
                + (select.Where == null ? "" : " WHERE " + select.Where)
                + (select.OrderBy == null ? "" : " ORDER BY " + select.OrderBy)
                + (select.Limit == null ? "" : " LIMIT " + select.Limit);
        }

        static string List(Dictionary<string, string> columns)
        {
            return string.Join(", ", columns.Select(c => c.Value + " AS " + Quote(c.Key)));
        }

        static string Quote(string name)
        {
            return "`" + name + "`";
        }
    }
}
