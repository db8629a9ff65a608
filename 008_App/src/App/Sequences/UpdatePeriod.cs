/*
 * Update rates, from NEVER at 0 to once per SECOND at 4.
 */
namespace App.Sequences
{
    internal enum UpdatePeriod
    {
        NEVER = 0,
        ONCE = 1,
        VISUAL_FRAME = 2,
        SIM_FRAME = 3,
        SECOND = 4,
    }
}
