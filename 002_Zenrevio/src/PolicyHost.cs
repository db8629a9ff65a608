/*
 * Drives a PolicyChecker from a System.Threading.Timer. It asks CreateTimer for a timer with a
 * 120-second due time, a period of intervalSeconds and the checker as state. OnTimer forwards this
 * host and that state to a handler fetched by key from Module1.Invoke, while ApplyCode simply
 * forwards to the checker.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

internal class PolicyHost
{
	private readonly PolicyChecker _checker;

	/// <summary>
	/// Keeping the timer in a field keeps it referenced by this host. A Timer with no remaining
	/// references can be garbage-collected and stop firing.
	/// </summary>
	private readonly Timer _timer;

	internal PolicyHost(PolicyChecker checker, int intervalSeconds)
	{
		_checker = checker;
		int num = 120;
		// The first delay is fixed at 120 seconds whatever intervalSeconds is. Only the repeat
		// period comes from the argument.
		_timer = CreateTimer(OnTimer, checker, TimeSpan.FromSeconds(num), TimeSpan.FromSeconds(intervalSeconds));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void ApplyCode(int? code)
	{
		_checker.ApplyCode(code);
	}

	private void OnTimer(object state)
	{
		try
		{
			((TimerHandler)(object)Module1.Invoke.Invoke(15108)).Invoke(this, state);
		}
		catch
		{
			throw;
		}
	}

	internal static Timer CreateTimer(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period)
	{
		try
		{
			return ((TimerFactory)(object)Module1.Invoke.Invoke(15109)).Invoke(callback, state, dueTime, period);
		}
		catch
		{
			throw;
		}
	}

	private delegate void TimerHandler(PolicyHost host, object state);

	private delegate Timer TimerFactory(TimerCallback callback, object state, TimeSpan dueTime, TimeSpan period);
}
