/*
 * Navigation aid kinds, with NONE at zero and the rest numbered in declaration order.
 */
namespace Dispatch
{
    enum NavAidType
    {
        NONE,
        AIRPORT,
        INTERSECTION,
        Vor,
        Ndb,
        USER,
        Atc
    }
}
