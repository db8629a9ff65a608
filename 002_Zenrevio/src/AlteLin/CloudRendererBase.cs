/*
 * Gives each derived renderer type one lazily created shared instance and a static Enabled switch
 * that forwards to that instance's Settings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace AlteLin
{
    internal abstract class CloudRendererBase<T0> : CloudRendererBase where T0 : CloudRendererBase<T0>, new()
    {
        public static T0 Instance
        {
            get
            {
                // The first read builds T0 via the parameterless constructor that new() guarantees
                // and caches it.
                return CloudRendererBase<T0>.instance ?? (CloudRendererBase<T0>.instance = Activator.CreateInstance<T0>());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void ResetInstance()
        {
            // The next Instance read then builds a fresh object.
            CloudRendererBase<T0>.instance = default;
        }

        public static bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CloudRendererBase<T0>.Instance.Settings.Enabled;
            }
            set
            {
                CloudRendererBase<T0>.Instance.Settings.Enabled = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CloudRendererBase()
        {
        }

        /// <summary>
        /// Static in a generic class, so each T0 has its own slot.
        /// </summary>
        private static T0 instance;
    }
}
