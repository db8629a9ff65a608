/*
 * Wraps a source condition together with a fixed boolean flag. Evaluation and category text are
 * supplied by handlers fetched from Module1.Invoke by integer key.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class ConstantCondition : Condition2
	{
		private Condition2 source;
		private bool flag;
		private bool lastState;
		internal override bool IsSatisfied
		{
			get
			{
				try
				{
					return ((ConstantCondition.EvaluateHandler)Module1.Invoke.Invoke(14101))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		/// <summary>
		/// Does not copy IsActive from the source, unlike the logical combinators. lastState keeps
		/// its initial false.
		/// </summary>
		public ConstantCondition(Condition2 source, bool flag)
		{
			this.source = source;
			this.flag = flag;
		}
		internal override string Category
		{
			get
			{
				try
				{
					return ((ConstantCondition.DescribeHandler)Module1.Invoke.Invoke(14102))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		private delegate bool EvaluateHandler(ConstantCondition condition);
		private delegate string DescribeHandler(ConstantCondition condition);
	}
}
