/*
 * Keeps an enabled switch and optional state for a proxy that serves as a device provider and
 * indicator source, and exposes a shared instance built by a factory that is looked up at each
 * access.
 */
using System.Runtime.CompilerServices;

namespace Dispatch
{
    internal partial class ServiceProxy : IDeviceProvider, IEntityIndicators
    {
        private bool isEnabled;
        private HostState hostState;
        private bool flag1 = false;
        private bool flag2 = false;
        private bool flag3 = false;
        private bool flag4 = false;
        private int? value1;
        private int? value2;

        public bool IsEnabled
        {
            // NoInlining keeps each accessor a real call instead of being folded into callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isEnabled = value;
            }
        }

        public static ServiceProxy Instance
        {
            get
            {
                try
                {
                    // Each access calls a fresh factory; a lookup result that isn't an
                    // InstanceFactory throws InvalidCastException.
                    return ((InstanceFactory)(object)Module1.Invoke.Invoke(5374)).Invoke();
                }
                catch
                {
                    // Rethrows with the original stack trace unchanged.
                    throw;
                }
            }
        }
    }
}
