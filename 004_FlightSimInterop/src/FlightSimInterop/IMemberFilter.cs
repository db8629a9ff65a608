/*
 * Decides for each reflected MemberInfo whether to include it; true means include.
 */
namespace FlightSimInterop
{
    using System.Reflection;

    internal interface IMemberFilter
    {
        bool ShouldInclude(MemberInfo member);
    }
}
