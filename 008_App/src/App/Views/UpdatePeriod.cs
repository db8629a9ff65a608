/*
 * Update rates numbered from NEVER at 0 to SECOND at 4.
 */
namespace App.Views
{
    internal enum UpdatePeriod
    {
        NEVER,
        ONCE,
        VISUAL_FRAME,
        ON_SET,
        SECOND
    }
}
