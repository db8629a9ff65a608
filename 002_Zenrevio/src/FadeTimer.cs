/*
 * Keeps a fade's fixed duration and initial value, with start and end values, a running flag and a
 * Stopwatch for timing; Active starts true and is a plain settable flag.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

internal class FadeTimer
{
	private readonly double duration;

	private double initialValue;

	private double startValue;

	private double endValue;

	private bool running;

	private readonly Stopwatch stopwatch = new Stopwatch();

	private bool active = true;

	public bool Active
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return active;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			active = value;
		}
	}

	public FadeTimer(double duration, double value)
	{
		this.duration = duration;
		initialValue = value;
	}
}
