/*
 * Predicate that decides whether a reflected member matches.
 */
using System.Reflection;

namespace FlightSimBridge
{
    interface IMemberFilter
    {
        bool IsMatch(MemberInfo member);
    }
}
