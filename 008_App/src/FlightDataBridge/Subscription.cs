/*
 * Base for typed subscriptions on a Channel. Each instance takes a request id from the channel
 * when it is built. It runs the subclass Start once, before the first Publish or Request. While
 * attached, it forwards each matching notification to the subclass Subscribe. Dispose only
 * detaches; it does not reset the started flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    internal abstract class Subscription<T0> : IDisposable
    {
        private readonly string name;
        private bool isSubscribed;
        protected readonly Channel channel;
        private readonly uint requestId;
        protected uint Generation;
        protected uint Options;
        private bool started;
        protected abstract void Subscribe(object value, Action<T0> handler);
        protected abstract void Start();
        protected abstract void PublishCore(T0 value);
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
        }

        public event Action<T0> Received;

        public bool IsSubscribed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isSubscribed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { isSubscribed = value; }
        }

        public Subscription(Channel channel, string name)
        {
            // Interning lets equal names share one string instance.
            this.name = string.Intern(name);
            this.channel = channel;
            requestId = channel._TAWdFBlk1JabDJSQFOJBolUomeD._8GdC37mR7muakIj1kMkPSbc1k4Ab();
        }

        private void EnsureStarted()
        {
            if (started) return;
            // The flag is set before Start runs, so a Start that throws is not retried on the next
            // call.
            started = true;
            Start();
        }

        public void Publish(T0 value)
        {
            if (!started) EnsureStarted();
            PublishCore(value);
        }

        private void OnNotification(Channel sender,
            Notification notification)
        {
            // Notifications for other request ids are ignored.
            if (notification._7GdNfBmRZhkbyBt6pyVlArqi78T != requestId) return;
            // The element at index 0 is passed on. Received is passed as its current delegate,
            // which is null when no handler is attached.
            Subscribe(notification._rOJtszaABTItHzkeV9eYyFAR1aW[0], Received);
        }

        public void Request(Message2 message)
        {
            if (!started) EnsureStarted();
            // Attach runs before the channel call, so the notification handler is already
            // registered when the request is sent.
            Attach();
            channel._3pj7UQEvlaVOUkeaV4dsgsDE5YT(Generation,
                requestId, Options, message, ChangeState.DEFAULT, 0u,
                0u, 0u);
        }

        public void Attach()
        {
            // The flag keeps the handler from being added twice, which would deliver each
            // notification twice.
            if (IsSubscribed) return;

            IsSubscribed = true;
            channel._kqxmihoBj0zlgW3yjmPfaGQ42XH +=
                new Channel._YZv7slvmLICy874WNnJDOKgUCwB(OnNotification);
        }

        public void Detach()
        {
            if (!IsSubscribed) return;

            IsSubscribed = false;
            channel._kqxmihoBj0zlgW3yjmPfaGQ42XH -=
                new Channel._YZv7slvmLICy874WNnJDOKgUCwB(OnNotification);
        }

        public void Dispose()
        {
            if (IsSubscribed) Detach();
        }
    }
}
