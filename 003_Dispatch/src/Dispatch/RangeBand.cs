/*
 * Three bands, Near, Center and Far, numbered zero to two.
 */
namespace Dispatch
{
    internal enum RangeBand
    {
        Near = 0,
        Center = 1,
        Far = 2,
    }
}
