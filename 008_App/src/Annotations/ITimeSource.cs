/*
 * Supplies a long tick count through GetTicks.
 */
namespace Annotations
{
    internal interface ITimeSource
    {
        long GetTicks();
    }
}
