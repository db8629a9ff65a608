/*
 * Wraps an asynchronous action that produces T1, taking a contravariant T0 context and a
 * cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CduClient;

namespace CduClient;

internal interface IRetryPolicy<in T0, T1>
{
	Task<T1> ExecuteWithRetry(T0 context, CancellationToken cancellationToken, Func<Task<T1>> action);
}
