/*
 * Thrust limit selections numbered 0 to 10, with no gaps or shared values.
 */
namespace ObdeTro {
    internal enum ThrustLimitEnum : int {
        TO = 0,
        TO1 = 1,
        TO2 = 2,
        CLB = 3,
        CLB1 = 4,
        CLB2 = 5,
        GA = 6,
        AUTO = 7,
        CON = 8,
        CRZ = 9,
        CUTBACK = 10,
    }
}
