/*
 * Distance bands; Near (0) is the default.
 */
namespace Annotations
{
    internal enum RangeBand
    {
        Near = 0,
        Center = 1,
        Far = 2,
    }
}
