using System;

using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using System.Drawing.Printing;
using System.Drawing.Imaging;

internal static class TaskExtensions2
{
    internal static Task<object> AsObjectTask(this Task task)
    {
        try
        {

            // The cast requires Module1.Invoke to return a Func<Task, Task<object>> for this key;
            // anything else throws InvalidCastException.
            return ((Func<Task, Task<object>>)Module1.Invoke(18206))(task);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// A faulted task rethrows its first inner exception here, and value-type results are boxed.
    /// </summary>
    internal static async Task<object> AsObjectTask<T0>(this Task<T0> task)
    {
        return await task;
    }

    private delegate Task<object> ObjectTaskDelegate(Task p0);

    internal static void ObserveCompletion(this Task task)
    {
        try
        {
            ((Action<Task>)Module1.Invoke(18207))(task);
        }
        catch
        {
            throw;
        }
    }

    private delegate void ActionTaskDelegate(Task p0);

    internal static bool TryGetResult<T0>(this Task<T0> task, out T0 result)
    {
        // Faulted, canceled or unfinished tasks give false, so Result is read only when it cannot
        // block or throw.
        if (task.Status == TaskStatus.RanToCompletion)
        {
            result = task.Result;
            return true;
        }
        else
        {
            result = default(T0);
            return false;
        }
    }

    [StructLayout(LayoutKind.Auto)]
    private struct AwaitStateMachine : IAsyncStateMachine
    {
        public int State;

        public AsyncTaskMethodBuilder<object> Builder;

        public Task Source;

        private TaskAwaiter _awaiter;

        void IAsyncStateMachine.MoveNext()
        {
            try
            {
                ((MoveNextDelegate)Module1.Invoke(18208))(ref this);
            }
            catch
            {
                throw;
            }
        }

        [DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
        {
            Builder.SetStateMachine(stateMachine);
        }
        /// <summary>
        /// Passed by ref so the body's changes to State and _awaiter stay in this struct, not in a
        /// copy.
        /// </summary>
        private delegate void MoveNextDelegate(ref AwaitStateMachine p0);
    }

}
