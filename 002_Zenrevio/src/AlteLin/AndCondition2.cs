/*
 * Node that Condition2.And builds over two child conditions. Its truth value and its category text
 * each come from a handler fetched from Module1.Invoke by a fixed integer key and called with this
 * node.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class AndCondition2 : Condition2
	{
		private Condition2 left;
		private Condition2 right;
		internal override bool IsSatisfied
		{
			get
			{
				try
				{
					return ((AndCondition2.EvaluateHandler)Module1.Invoke.Invoke(14104))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		public AndCondition2(Condition2 left, Condition2 right)
		{
			this.left = left;
			this.right = right;
			// Active only when both children are active. For example, TrueCondition combined with
			// a PredicateCondition left at its default isActive gives an inactive node.
			IsActive = (left.IsActive && right.IsActive);
		}
		internal override string Category
		{
			get
			{
				try
				{
					return ((AndCondition2.DescribeHandler)Module1.Invoke.Invoke(14105))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		private delegate bool EvaluateHandler(AndCondition2 condition);
		private delegate string DescribeHandler(AndCondition2 condition);
	}
}
