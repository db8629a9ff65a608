/*
 * Resets the caller's JoystickAxis through ref to its type's default value.
 */
using ValvaFen;

namespace ZenreVio
{
    internal sealed class WindowConverter
    {
        internal static void DisableDisk(ref JoystickAxis parentVersion)
        {
            parentVersion = default(JoystickAxis);
        }
    }
}
