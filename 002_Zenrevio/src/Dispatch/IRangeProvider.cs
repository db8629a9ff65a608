/*
 * Supplies a numeric range as separate minimum and maximum double values.
 */
namespace Dispatch
{
    public interface IRangeProvider
    {
        double GetMinimum();
        double GetMaximum();
    }
}
