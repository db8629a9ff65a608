/*
 * Reuse policy: CanApply checks a Request, then Apply wraps the factory expression.
 */
namespace DryIoc
{
    public interface IReuse : IConvertibleToExpression
    {
        int Lifespan { get; }
        object Name { get; }
        bool CanApply(Request request);
        ServiceExpression Apply(Request request, ServiceExpression serviceFactoryExpr);
    }
}
