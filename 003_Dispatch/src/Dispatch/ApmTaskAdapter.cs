/*
 * Exposes a Task<T0> as an IAsyncResult for Begin/End callers: BeginTaskAsync hands
 * BackgroundRunner a closure that awaits the source task, copies its outcome into a completion
 * source and then invokes the callback. It returns that source's task, which EndTaskAsync casts
 * back and passes to TaskHelper.GetResult.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Dispatch;

namespace Dispatch
{
    internal static class ApmTaskAdapter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EndTaskAsync(IAsyncResult c)
        {
            TaskHelper.GetResult((Task) c);
        }

        public static IAsyncResult BeginTaskAsync<T0>(
          Task<T0> c,
          AsyncCallback d,
          object e)
        {
            BeginTaskClosure2<T0> closure = new BeginTaskClosure2<T0>()
            {
                SourceTask = c,
                Callback = d,
                Completion = new TaskCompletionSource<T0>(e, TaskCreationOptions.RunContinuationsAsynchronously)
            };
            BackgroundRunner.Run(new Action(closure.RunBeginDelegate));
            return closure.Completion.Task;
        }

        private static async void CompleteFromTask<T0>(
          Task<T0> c,
          AsyncCallback d,
          TaskCompletionSource<T0> e)
        {
            try
            {
                try
                {
                    TaskCompletionSource<T0> completion = e;
                    T0 result = await c.ConfigureAwait(false);
                    completion.TrySetResult(result);
                }
                catch (OperationCanceledException ex)
                {
                    // A canceled source task completes the returned task as canceled with the same
                    // token, not as faulted.
                    e.TrySetCanceled(ex.CancellationToken);
                }
                catch (Exception ex)
                {
                    e.TrySetException(ex);
                }
            }
            finally
            {
                // Runs in finally, after the outcome is stored, so a callback that calls
                // EndTaskAsync finds the task complete; a null callback is skipped.
                d?.Invoke(e.Task);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T0 EndTaskAsync<T0>(IAsyncResult c)
        {
            // The cast throws InvalidCastException unless c is a Task<T0> of this same T0.
            return TaskHelper.GetResult<T0>((Task<T0>) c);
        }

        private sealed class BeginTaskClosure2<T0>
        {
            public Task<T0> SourceTask;
            public AsyncCallback Callback;
            public TaskCompletionSource<T0> Completion;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public BeginTaskClosure2()
            {
            }

            internal void RunBeginDelegate() => ApmTaskAdapter.CompleteFromTask<T0>(this.SourceTask, this.Callback, this.Completion);
        }
    }
}
