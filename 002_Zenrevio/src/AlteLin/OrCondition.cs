/*
 * Node that Condition2.Or builds over two child conditions. Its truth value and category text are
 * produced by handlers fetched from Module1.Invoke by integer key.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class OrCondition : Condition2
	{
		private Condition2 left;
		private Condition2 right;
		internal override bool IsSatisfied
		{
			get
			{
				try
				{
					return ((OrCondition.EvaluateHandler)Module1.Invoke.Invoke(14106))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		public OrCondition(Condition2 left, Condition2 right)
		{
			this.left = left;
			this.right = right;
			// Uses && like AndCondition2, so this node is active only when both children are
			// active, not when either one is.
			IsActive = (left.IsActive && right.IsActive);
		}
		internal override string Category
		{
			get
			{
				try
				{
					return ((OrCondition.DescribeHandler)Module1.Invoke.Invoke(14107))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		private delegate bool EvaluateHandler(OrCondition condition);
		private delegate string DescribeHandler(OrCondition condition);
	}
}
