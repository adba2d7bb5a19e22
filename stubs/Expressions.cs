// Stand-in for the LINQ preview's System.Expressions: the expression types that the form holds and
// passes on, each wrapping the System.Linq.Expressions node that does the work.
using LinqExpressions = System.Linq.Expressions;

namespace System.Expressions
{
    public class Expression
    {
        internal Expression(LinqExpressions.Expression node)
        {
            Node = node;
        }

        internal LinqExpressions.Expression Node { get; }

        public static implicit operator Expression(LinqExpressions.Expression node) => new Expression(node);

        public static ParameterExpression Parameter(Type type, string name) =>
            new ParameterExpression(LinqExpressions.Expression.Parameter(type, name));
    }

    public class ParameterExpression : Expression
    {
        internal ParameterExpression(LinqExpressions.ParameterExpression node) : base(node) { }
    }
}
