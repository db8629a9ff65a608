/*
 * Converts an object to a ServiceExpression; fallbackConverter maps other objects to expressions.
 */
namespace DryIoc
{
    public interface IConvertibleToExpression
    {
        ServiceExpression ToExpression(System.Func<object, ServiceExpression> fallbackConverter);
    }
}
