/*
 * Clears the caller's nullable byte through ref, leaving it without a value.
 */
namespace ZenreVio
{
    internal sealed class ViewSettings
    {
        internal static void DisableDisk(ref byte? parentVersion)
        {
            parentVersion = default(byte?);
        }
    }
}
