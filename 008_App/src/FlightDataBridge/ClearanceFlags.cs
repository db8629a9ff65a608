/*
 * Clearance flags. Each member is a distinct power of two, so values combine with bitwise OR and
 * are tested by masking, for example IFR | LEFTTURN = 9.
 */
namespace FlightDataBridge {
    internal enum ClearanceFlags {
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
