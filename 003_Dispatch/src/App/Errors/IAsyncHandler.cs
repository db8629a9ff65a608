/*
 * HandleAsync receives the request, a cancellation token and next, a delegate returning
 * Task<TResult>; TRequest is contravariant.
 */
using System;
using System.Resources;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace App.Errors
{
	internal interface IAsyncHandler<in TRequest, TResult>
	{
		System.Threading.Tasks.Task<TResult> HandleAsync(TRequest request, System.Threading.CancellationToken cancellationToken, System.Func<System.Threading.Tasks.Task<TResult>> next);
	}
}
