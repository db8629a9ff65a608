/*
 * Describes a reuse policy with a lifespan and a name that tests a Request and wraps a factory
 * expression; the policy itself converts to an expression.
 */
using System.Linq.Expressions;

namespace DryIoc
{
    internal interface IReuse : IConvertibleToExpression
    {
        int Lifespan { get; }
        object Name { get; }
        bool CanApply(Request request);
        Expression Apply(Request request, Expression serviceFactoryExpr);
    }
}
