/*
 * Predicate contract deciding whether a reflected member is included.
 */
using System.Reflection;
using System.Runtime.Versioning;

namespace AircraftSystems
{
    internal interface IMemberFilter
    {
        bool IsMemberIncluded(MemberInfo member);
    }
}
