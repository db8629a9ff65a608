/*
 * Adapts a cancellation token into a task that completes successfully once cancellation is
 * requested.
 */
using System.Threading;
using System.Threading.Tasks;

namespace App.Naming
{
    internal static class CancellationTokenExtensions
    {
        public static Task WhenCanceled(this CancellationToken cancellationToken)
        {
            var completionSource = new TaskCompletionSource<bool>();
            // An already-canceled token runs this callback immediately, so the returned task is
            // already complete.
            cancellationToken.Register(state => ((TaskCompletionSource<bool>)state).SetResult(true), completionSource);
            return completionSource.Task;
        }
    }
}
