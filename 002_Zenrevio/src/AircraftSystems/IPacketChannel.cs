/*
 * Declares two channel shapes whose calls are all keyed by a short token: Fetch reports a
 * TaskState, and Schedule queues a continuation with its state and context options. Release
 * returns nothing in the plain form and a T0 in the generic form, which is covariant through out.
 */
using System;
using Dispatch;

namespace AircraftSystems
{
    internal interface IPacketChannel
    {
        TaskState Fetch(short token);
        void Schedule(Action<object> continuation, object state, short token, ExecutionContextOptions options);
        void Release(short token);
    }

    internal interface IPacketChannel<out T0>
    {
        TaskState Fetch(short token);
        void Schedule(Action<object> continuation, object state, short token, ExecutionContextOptions options);
        T0 Release(short token);
    }
}
