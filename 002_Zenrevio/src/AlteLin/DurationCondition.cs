/*
 * Timed wrapper built by Condition2.ForAtLeast and ForAtMost, which differ only in the flag
 * passed. Each instance owns a Stopwatch, and its truth and category text come from handlers
 * fetched from Module1.Invoke by integer key.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class DurationCondition : Condition2
	{
		private Stopwatch stopwatch = new Stopwatch();
		private Condition2 source;
		private double duration;
		private bool flag;
		private bool state;
		internal override string Category
		{
			get
			{
				try
				{
					return ((DurationCondition.DescribeHandler)Module1.Invoke.Invoke(14112))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		internal override bool IsSatisfied
		{
			get
			{
				try
				{
					return ((DurationCondition.EvaluateHandler)Module1.Invoke.Invoke(14113))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		/// <summary>
		/// flag defaults to false, the value ForAtLeast passes. state starts false, and IsActive is
		/// not copied from the source.
		/// </summary>
		public DurationCondition(Condition2 source, double duration, bool flag = false)
		{
			this.source = source;
			this.duration = duration;
			this.flag = flag;
		}
		private delegate string DescribeHandler(DurationCondition condition);
		private delegate bool EvaluateHandler(DurationCondition condition);
	}
}
