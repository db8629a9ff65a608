/*
 * The nested keypad panel overrides DeviceName so that it always reports the fixed name "CDU".
 */
using System.Runtime.CompilerServices;

namespace AlteLin
{
    internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider
    {
        private abstract partial class CduDeviceBase
        {
        }

        private partial class CduKeypadPanel : CduDeviceBase
        {
            public override string DeviceName
            {
                // NoInlining stops the JIT from inlining this getter into its callers.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => "CDU";
            }
        }
    }
}
