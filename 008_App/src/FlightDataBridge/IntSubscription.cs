/*
 * A sealed subscription over int values that supports both sending and receiving. Start,
 * PublishCore and Subscribe each cast the object returned by Module1.Invoke.Invoke for their own
 * numeric key to a matching private delegate. Each then calls it with this subscription and its
 * own arguments.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    internal sealed class IntSubscription : Subscription<int>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntSubscription(Channel channel, string name)
            : base(channel, name)
        {
        }

        protected override void Start()
        {
            try
            {
                ((StartInvoker) Module1.Invoke.Invoke(3753)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        protected override void PublishCore(int value)
        {
            try
            {
                ((PublishInvoker) Module1.Invoke.Invoke(3754)).Invoke(this, value);
            }
            catch
            {
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        protected override void Subscribe(object value, Action<int> handler)
        {
            try
            {
                ((SubscribeInvoker) Module1.Invoke.Invoke(3755)).Invoke(this, value, handler);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each delegate type takes the subscription as its first parameter, so the fetched target
        /// receives this instance explicitly.
        /// </summary>
        private delegate void StartInvoker(IntSubscription subscription);

        private delegate void PublishInvoker(IntSubscription subscription, int value);

        private delegate void SubscribeInvoker(IntSubscription subscription, object value, Action<int> handler);
    }
}
