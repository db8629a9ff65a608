/*
 * Holds a source condition, a duration, two option flags and its own Stopwatch, so each instance
 * times independently. Whether it holds and its category text come from handlers fetched from
 * Module1.Invoke by integer key.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class DelayedCondition : Condition2
	{
		private Stopwatch stopwatch = new Stopwatch();
		private Condition2 source;
		private bool firstOption;
		private bool state;
		private bool secondOption;
		private double duration;
		private bool triggered;
		internal override string Category
		{
			get
			{
				try
				{
					return ((DelayedCondition.DescribeHandler)Module1.Invoke.Invoke(14114))(this);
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
					return ((DelayedCondition.EvaluateHandler)Module1.Invoke.Invoke(14115))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		/// <summary>
		/// Both options default to false. IsActive is not copied from the source, and state and
		/// triggered start false.
		/// </summary>
		public DelayedCondition(Condition2 source, double duration, bool firstOption = false, bool secondOption = false)
		{
			this.firstOption = firstOption;
			this.source = source;
			this.duration = duration;
			this.secondOption = secondOption;
		}
		private delegate string DescribeHandler(DelayedCondition condition);
		private delegate bool EvaluateHandler(DelayedCondition condition);
	}
}
