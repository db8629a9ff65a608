using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using CyvoTor;

namespace AlteLin
{
    /// <summary>
    /// Holds static loading state shared by every caller; nothing here guards it against concurrent
    /// access.
    /// </summary>
    class ReleaseLoader
    {
        internal static bool isLoading;
        internal static int retryCount;

        private static ReleasesDataCollection releases;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Version GetVersion()
        {
            // Returns a new Version, which is 0.0 each call rather than any loaded release
            // version.
            return new System.Version();
        }

        private delegate void ProcessItemDelegate(uint p0);
        /// <summary>
        /// The work runs through the delegate that Module1.Invoke returns for index 0. Any
        /// exception from it reaches the caller unchanged.
        /// </summary>
        internal static void ProcessItem(uint c)
        {
            try
            {
                ((ProcessItemDelegate)Module1.Invoke.Invoke(0))(c);
            }
            catch
            {
                throw;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetLoading()
        {
            // The check before clearing means an idle loader is left untouched, so calling this
            // twice has no further effect.
            if (isLoading)
            {
                isLoading = false;
            }
        }
        private delegate void RefreshDelegate();
        /// <summary>
        /// Runs through the delegate at index 1 and takes no arguments.
        /// </summary>
        internal static void Refresh()
        {
            try
            {
                ((RefreshDelegate)Module1.Invoke.Invoke(1))();
            }
            catch
            {
                throw;
            }
        }
        [StructLayout(LayoutKind.Auto)]
        private struct LoadReleasesStateMachine : IAsyncStateMachine
        {
            public int State;
            public AsyncVoidMethodBuilder builder;

            private TaskAwaiter<ReleasesDataCollection> awaiter;

            private delegate void MoveNextDelegate(ref LoadReleasesStateMachine p0);
            void IAsyncStateMachine.MoveNext()
            {
                try
                {
                    ((MoveNextDelegate)Module1.Invoke.Invoke(2))(ref this);
                }
                catch
                {
                    throw;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                builder.SetStateMachine(stateMachine);
            }
        }
    }
}
