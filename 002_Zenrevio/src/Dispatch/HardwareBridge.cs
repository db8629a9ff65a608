using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    /// <summary>
    /// Hardware bridge reached through a single shared instance returned by Instance.
    /// </summary>
    internal class HardwareBridge : DeviceBridgeBase
    {
        /// <summary>
        /// Each read calls the InstanceFactory again. Whether that returns the same object depends
        /// on that factory.
        /// </summary>
        public static HardwareBridge Instance
        {
            get
            {
                try
                {
                    return ((InstanceFactory)Module1.Invoke.Invoke(989))();
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns a pair: a flag and a double, both straight from the ProbeHandler.
        /// </summary>
        protected override ValueTuple<bool, double> Probe()
        {
            try
            {
                return ((ProbeHandler)Module1.Invoke.Invoke(990))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads Instance and discards the result, only so the factory runs early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Initialize()
        {
            _ = Instance;
        }

        /// <summary>
        /// A public constructor, so more objects can exist besides the one Instance returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HardwareBridge()
        {
        }

        private delegate HardwareBridge InstanceFactory();

        private delegate ValueTuple<bool, double> ProbeHandler(HardwareBridge bridge);
    }
}
