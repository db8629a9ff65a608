/*
 * Lets COM clients call the logging checks and writes through a late-bound dispatch class. Each
 * method passes its arguments straight to a static LogCore member and returns that result
 * unchanged. The class holds no state of its own, so it needs no call order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    /// <summary>
    /// AutoDispatch makes the class interface dispatch-only, so COM clients bind to these methods
    /// by name at run time.
    /// </summary>
    [Guid("ebc25cf6-9120-4283-b972-0e5520d0000F")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    class BridgeService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanLog(string name)
        {
            return LogCore.CanLog(name);
        }

        /// <summary>
        /// Differs from CanLog only in passing true as the second argument to LogCore.CanLog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanLogForced(string name)
        {
            return LogCore.CanLog(name,true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Exists(string name )
        {
            return LogCore.Exists(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Matches(string name,string pattern)
        {
            return LogCore.Matches(name,pattern);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(string text)
        {
            LogCore.Write(text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public string Describe()
        {
            return LogCore.State.ToString();
        }

    }

}
