/*
 * Four merge strategies numbered 0 to 3, Concat being the default.
 */
using System.Xml.XPath;

namespace FlightSimInterop
{
    public enum MergeStrategy
    {
        Concat,
        Union,
        Replace,
        Merge
    }
}
