/*
 * Enumerates runway designators 01 to 36 and the eight compass points, with NONE as 0.
 */
namespace Dispatch
{
    internal enum RunwayDirection
    {
        NONE = 0,
        /// <summary>
        /// Values follow implicitly, so each R member equals its number: R01 is 1 and R36 is 36.
        /// </summary>
        R01,
        R02,
        R03,
        R04,
        R05,
        R06,
        R07,
        R08,
        R09,
        R10,
        R11,
        R12,
        R13,
        R14,
        R15,
        R16,
        R17,
        R18,
        R19,
        R20,
        R21,
        R22,
        R23,
        R24,
        R25,
        R26,
        R27,
        R28,
        R29,
        R30,
        R31,
        R32,
        R33,
        R34,
        R35,
        R36,
        /// <summary>
        /// The compass points continue from NORTH at 37, clockwise through the intercardinals, to
        /// NORTHWEST at 44.
        /// </summary>
        NORTH,
        NORTHEAST,
        EAST,
        SOUTHEAST,
        SOUTH,
        SOUTHWEST,
        WEST,
        NORTHWEST
    }
}
