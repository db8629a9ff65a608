/*
 * Kinds of navigation facility, with NONE at zero as the default.
 */
namespace Annotations {
    internal enum FacilityType {
        NONE,
        AIRPORT,
        INTERSECTION,
        VOR,
        NDB,
        USER,
        ATC
    }
}
