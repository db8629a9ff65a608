/*
 * Pairs a first and a second condition with an option flag and a firstSeen field that starts
 * false. The result and category text come from handlers returned by Module1.Invoke for integer
 * keys, each called with this node.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class SequenceCondition : Condition2
	{
		private Condition2 firstCondition;
		private Condition2 secondCondition;
		private bool optionFlag;
		private bool firstSeen;
		internal override bool IsSatisfied
		{
			get
			{
				try
				{
					return ((SequenceCondition.EvaluateHandler)Module1.Invoke.Invoke(14110))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		public SequenceCondition(Condition2 firstCondition, Condition2 secondCondition, bool unused, bool optionFlag = false)
		{
			this.firstCondition = firstCondition;
			this.optionFlag = optionFlag;
			this.secondCondition = secondCondition;
			// Active only when both conditions are active; optionFlag defaults to false.
			IsActive = (firstCondition.IsActive && secondCondition.IsActive);
		}
		internal override string Category
		{
			get
			{
				try
				{
					return ((SequenceCondition.DescribeHandler)Module1.Invoke.Invoke(14111))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		private delegate bool EvaluateHandler(SequenceCondition condition);
		private delegate string DescribeHandler(SequenceCondition condition);
	}
}
