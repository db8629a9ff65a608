/*
 * Chooses between Double and Decimal; an unset value is Double.
 */
namespace Dispatch
{
    internal enum FloatingKind
    {
        Double = 0,
        Decimal = 1,
    }
}
