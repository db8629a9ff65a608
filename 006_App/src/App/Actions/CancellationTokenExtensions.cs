/*
 * Turns a cancellation token into a task that completes successfully once the token is cancelled.
 */
using System.Threading.Tasks;

namespace App.Actions
{
    using System.Threading;

    internal static class CancellationTokenExtensions
    {
        public static Task ToTask(this CancellationToken cancellationToken)
        {
            var completionSource = new TaskCompletionSource<bool>();
            // With an already cancelled token the callback runs at once, so the task is returned
            // completed.
            cancellationToken.Register(state => { ((TaskCompletionSource<bool>)state).SetResult(true); },
                                       completionSource);
            return completionSource.Task;
        }
    }
}
