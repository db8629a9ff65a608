/*
 * Predicate deciding whether a reflected member matches.
 */
using System.Reflection;

namespace AlteLin
{
    interface IMemberFilter
    {
        bool Matches(MemberInfo member);
    }
}
