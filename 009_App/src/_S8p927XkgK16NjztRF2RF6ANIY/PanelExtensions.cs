/*
 * Extension on RecordTarget that applies a string value through a wider overload.
 */
using System.Runtime.CompilerServices;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    /// <summary>
    /// <para>Contains built-in extension methods.</para>
    /// </summary>
    internal static partial class PanelExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyRecord(this RecordTarget target, string value)
        {
            // Passes false as the third argument of the overload.
            ApplyRecord(target, value, false);
        }
    }
}
