/*
 * Bit flags for a flight's ATC state; each value is a distinct power of two, so several can be
 * combined with bitwise OR.
 */
namespace Dispatch
{
    enum AtcFlightFlags
    {
        IFR = 1,
        CHANGED_ALT = 2,
        CHANGED_HDG = 4,
        LEFTTURN = 8,
        ATCLEAREDALT = 16,
        ASSIGNALTONMISSED = 32,
        INFLIGHTIFRREQUEST = 64,
        FIRSTAPPROACHASSIGNMENT = 128,
        DECLAREDPUBLISHEDMISSED = 256,
        ARRIVALDESCENT = 512
    }
}
