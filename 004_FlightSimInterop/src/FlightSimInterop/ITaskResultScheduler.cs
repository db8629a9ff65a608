/*
 * Declares two scheduler interfaces keyed by a short token; they differ only in Cancel, which
 * returns nothing or a TResult.
 */
namespace FlightSimInterop
{
    using System;

    internal interface ITaskResultScheduler
    {
        TaskStatus Schedule(short token);

        void ScheduleCallback(Action<object> continuation, object state, short token, SchedulingOptions flags);

        void Cancel(short token);
    }

    /// <summary>
    /// The out modifier makes this covariant, so ITaskResultScheduler&lt;string&gt; converts to
    /// ITaskResultScheduler&lt;object&gt;.
    /// </summary>
    internal interface ITaskResultScheduler<out TResult>
    {
        TaskStatus Schedule(short token);

        void ScheduleCallback(Action<object> continuation, object state, short token, SchedulingOptions flags);

        TResult Cancel(short token);
    }
}
