/*
 * Keeps a static registry of every constructed tracked object and broadcasts to it: Initialize
 * calls Refresh on each, ResetAll calls OnReset on each, and GetName joins their non-null
 * descriptions with no separator. The subclasses use OnReset as a polling step: ConditionalTask
 * re-evaluates a condition, TimedTask throttles that to an interval, and ConditionalFlag latches
 * once its condition first holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

public abstract class TrackedObject2
{
	public TrackedObject2()
	{
		// Registration happens in the base constructor, and nothing here removes entries.
		lock (Instances)
		{
			Instances.Add (this);
		}
	}

	public static void Initialize()
	{
		lock (Instances)
		{
			// Callbacks run with the lock held; a callback that constructs a tracked object would
			// add to the list while ForEach walks it.
			Instances.ForEach (d => d.Refresh ());
		}
	}

	public static void ResetAll()
	{
		lock (Instances)
		{
			Instances.ForEach (d => d.OnReset ());
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

	protected virtual void Refresh()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

	protected virtual void OnReset()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

	protected virtual string GetDescription()
	{
		return null;
	}

	public static string GetName()
	{
		string[] arr;

		lock (Instances)
		{
			arr = Instances.Select (d => d.GetDescription ()).Where<string> (d => d != null).ToArray();
		}

		return String.Join(String.Empty, arr);
	}

	public static List<TrackedObject2> Instances = new List<TrackedObject2> ();
}

internal class ConditionalTask : TrackedObject2
{
	protected ConditionalTask.ConditionDelegate
		conditionCheck;
	protected ConditionalTask.CompletionDelegate
		completionCheck;
	protected bool
		isDone;

	internal bool IsDone
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			return isDone;
		}
	}

	internal ConditionalTask (ConditionalTask.ConditionDelegate condition, ConditionalTask.CompletionDelegate completion)
	{
		conditionCheck = condition;
		completionCheck = completion;
	}

	protected override void OnReset()
	{
		// A null completion check means the condition is always evaluated; otherwise isDone keeps
		// its old value while completion returns false.
		if (completionCheck == null || completionCheck())
		{
			isDone = conditionCheck ();
		}
	}

	internal delegate bool
		ConditionDelegate();

	internal delegate bool
		CompletionDelegate();
}

internal class TimedTask : ConditionalTask
{
	private TimeSpan
		interval;

	private System.Diagnostics.Stopwatch
		stopwatch = new System.Diagnostics.Stopwatch ();

	internal TimedTask (int milliseconds, ConditionDelegate condition) : base (condition, null)
	{
		interval = TimeSpan.FromMilliseconds((double) milliseconds);
		isDone = false;
	}

	protected override void OnReset()
	{
		// The first call evaluates and starts timing; with 500 ms, a call at 200 ms is skipped and
		// one at 600 ms evaluates and restarts.
		if (!stopwatch.IsRunning || stopwatch.Elapsed >= interval)
		{
			stopwatch.Restart();
			base.OnReset();
		}
	}
}

internal class ConditionalFlag : TrackedObject2
{
	private ConditionDelegate
		condition;
	private bool 
		latched,
		satisfied;

	internal bool IsSatisfied
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			return satisfied;
		}
	}

	internal ConditionalFlag (ConditionDelegate check)
	{
		satisfied = false;
		condition = check;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

	internal void MarkSatisfied()
	{
		satisfied = true;
	}

	internal bool Evaluate ()
	{
		return condition();
	}

	protected override void OnReset()
	{
		// Once latched, satisfied stays true; MarkSatisfied does not latch, so the next reset may
		// set it back to false.
		if (!latched)
		{
			satisfied = condition();

			if (satisfied)
			{
				latched = true;
			}
		}
	}

	internal delegate bool
		ConditionDelegate();
}
