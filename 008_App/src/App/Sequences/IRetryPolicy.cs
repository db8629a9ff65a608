/*
 * Runs an async action for a given context and cancellation token, returning its TResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
namespace App.Sequences;
internal interface IRetryPolicy<in TContext, TResult>
{
	Task<TResult> ExecuteWithRetry(TContext context, CancellationToken cancellationToken, Func<Task<TResult>> action);
}
