// Stand-in for the LINQ preview's System.Query.QueryExpression: builds a filter lambda from text
// (parsed by System.Linq.Dynamic.Core) and a Queryable.Where call around a query's expression.
using System.Expressions;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text.RegularExpressions;
using LinqExpressions = System.Linq.Expressions;

namespace System.Query
{
    public static class QueryExpression
    {
        /// <summary>
        /// Reads a filter such as "city = 'Redmond'": = compares, member names match in any case,
        /// and single-quoted strings are strings (the parser takes them as double-quoted ones).
        /// </summary>
        public static Expression Lambda(string filter, ParameterExpression parameter) =>
            DynamicExpressionParser.ParseLambda(new[] { (LinqExpressions.ParameterExpression)parameter.Node },
                typeof(bool), Regex.Replace(filter, "'([^']*)'", "\"$1\""));

        public static Expression Where(Expression source, Expression lambda)
        {
            var predicate = (LinqExpressions.LambdaExpression)lambda.Node;
            return LinqExpressions.Expression.Call(typeof(Queryable), nameof(Queryable.Where),
                new[] { predicate.Parameters[0].Type }, source.Node, LinqExpressions.Expression.Quote(predicate));
        }
    }
}
