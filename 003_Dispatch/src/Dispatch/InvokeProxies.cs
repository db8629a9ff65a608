/*
 * Static proxies: a byte-array transform and extension methods that set or apply named Boolean
 * options on ChannelState and ChannelHandle. Each fetches a delegate from Module1.Invoke.Invoke by
 * a fixed key, casts it to its private delegate type, and calls it with the arguments given.
 * Exceptions are rethrown unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Dispatch
{
    internal static class InvokeProxies
    {
        /// <summary>
        /// Returns whatever array the fetched delegate produces from data.
        /// </summary>
        public static Byte[] Transform(Byte[] data)
        {
            try
            {
                return ((TransformFunc)Module1.Invoke.Invoke(3566))(data);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Extension on ChannelState; passes the option name and flag through unchanged.
        /// </summary>
        public static void SetChannelOption(this ChannelState channel, String option, Boolean enabled)
        {
            try
            {
                ((SetChannelOptionAction)Module1.Invoke.Invoke(3567))(channel, option, enabled);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Extension on ChannelHandle; passes the option name and flag through unchanged.
        /// </summary>
        public static void SetHandleOption(this ChannelHandle handle, String option, Boolean enabled)
        {
            try
            {
                ((SetHandleOptionAction)Module1.Invoke.Invoke(3568))(handle, option, enabled);
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// NoInlining keeps this overload as its own frame on the call stack; it forwards with
        /// enabled set to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Apply(this ChannelHandle handle, String option)
        {
            Apply(handle, option, false);
        }

        /// <summary>
        /// Both Apply overloads end here, calling the delegate fetched under one key.
        /// </summary>
        internal static void Apply(this ChannelHandle handle, String option, Boolean enabled)
        {
            try
            {
                ((ApplyOptionAction)Module1.Invoke.Invoke(3569))(handle, option, enabled);
            }
            catch
            {
                throw;
            }

        }

        private delegate Byte[] TransformFunc(Byte[] data);
        private delegate void SetChannelOptionAction(ChannelState channel, String option, Boolean enabled);
        private delegate void SetHandleOptionAction(ChannelHandle handle, String option, Boolean enabled);
        private delegate void ApplyOptionAction(ChannelHandle handle, String option, Boolean enabled);

    }
}
