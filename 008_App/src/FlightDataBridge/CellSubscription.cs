/*
 * A subscription over Cell values that can receive but not send. Subscribe and Start cast the
 * object returned by Module1.Invoke.Invoke for their own numeric key to a matching private
 * delegate, then call it. PublishCore always throws.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    internal class CellSubscription : Subscription<Cell>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CellSubscription(Channel channel, string name)
            : base(channel, name)
        {
        }

        protected override void Subscribe(object value, Action<Cell> handler)
        {
            try
            {
                ((SubscribeInvoker) Module1.Invoke.Invoke(3751)).Invoke(this, value, handler);
            }
            catch
            {
                // A bare throw rethrows the same exception with its stack trace unchanged.
                throw;
            }
        }

        protected override void Start()
        {
            try
            {
                ((StartInvoker) Module1.Invoke.Invoke(3752)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PublishCore(Cell value)
        {
            // Publish on this type still runs Start the first time, then always ends in
            // NotSupportedException.
            throw new NotSupportedException();
        }

        private delegate void SubscribeInvoker(CellSubscription subscription, object value, Action<Cell> handler);

        private delegate void StartInvoker(CellSubscription subscription);
    }
}
