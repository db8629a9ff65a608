/*
 * Two scheduler contracts keyed by a short token: one plain, and one covariant whose Release
 * returns a T. Queue takes a continuation, its state and thread-pool flags.
 */
using System;

namespace Aircraft_Systems
{
    interface IResultWorkItemScheduler
    {
        AsyncStatus Acquire(short token);
        void Queue(Action<object> continuation, object state, short token, ThreadPoolFlags flags);
        void Release(short token);
    }

    interface IResultWorkItemScheduler<out T>
    {
        AsyncStatus Acquire(short token);
        void Queue(Action<object> continuation, object state, short token, ThreadPoolFlags flags);
        T Release(short token);
    }

}
