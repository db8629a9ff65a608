/*
 * Two queues share one shape keyed by short tokens. The generic one returns T from Cancel and is
 * covariant, so an IAsyncCommandQueue<string> converts to IAsyncCommandQueue<object>.
 */
using System;

namespace Dispatch
{
	internal interface IAsyncCommandQueue
	{
		TaskState GetResult(short token);

		void OnCompleted(Action<object> continuation, object state, short token, _LUgCQ6QlmT38ETcFEWeCZouACEIA flags);

		void Cancel(short token);
	}

	internal interface IAsyncCommandQueue<out T>
	{
		TaskState GetResult(short token);

		void OnCompleted(Action<object> continuation, object state, short token, _LUgCQ6QlmT38ETcFEWeCZouACEIA flags);

		T Cancel(short token);
	}
}
