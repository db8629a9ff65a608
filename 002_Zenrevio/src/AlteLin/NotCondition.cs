/*
 * Node that Condition2.Not builds over a single operand. Its truth value and category text come
 * from handlers returned by Module1.Invoke for fixed integer keys.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class NotCondition : Condition2
	{
		private Condition2 operand;
		internal override string Category
		{
			get
			{
				try
				{
					return ((NotCondition.DescribeHandler)Module1.Invoke.Invoke(14118))(this);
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
					return ((NotCondition.EvaluateHandler)Module1.Invoke.Invoke(14119))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		public NotCondition(Condition2 operand)
		{
			this.operand = operand;
			// Takes the operand's active flag directly, since there is only one child.
			IsActive = operand.IsActive;
		}
		private delegate string DescribeHandler(NotCondition condition);
		private delegate bool EvaluateHandler(NotCondition condition);
	}
}
