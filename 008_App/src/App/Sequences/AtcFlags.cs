/*
 * Single-bit ATC state flags that combine by bitwise OR. For example, IFR | LEFTTURN gives 0x9.
 */
namespace App.Sequences
{
    internal enum AtcFlags
    {
        IFR = 0x00000001,
        CHANGED_ALT = 0x00000002,
        CHANGED_HDG = 0x00000004,
        LEFTTURN = 0x00000008,
        ATCLEAREDALT = 0x00000010,
        ASSIGNALTONMISSED = 0x00000020,
        INFLIGHTIFRREQUEST = 0x00000040,
        FIRSTAPPROACHASSIGNMENT = 0x00000080,
        DECLAREDPUBLISHEDMISSED = 0x00000100,
        ARRIVALDESCENT = 0x00000200
    }
}
