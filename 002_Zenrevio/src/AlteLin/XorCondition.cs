/*
 * Node that Condition2.Xor builds over two child conditions. Its truth value and category text are
 * produced by handlers fetched from Module1.Invoke by fixed integer keys and called with this
 * node.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class XorCondition : Condition2
	{
		private Condition2 left;
		private Condition2 right;
		internal override bool IsSatisfied
		{
			get
			{
				try
				{
					return ((XorCondition.EvaluateHandler)Module1.Invoke.Invoke(14108))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		public XorCondition(Condition2 left, Condition2 right)
		{
			this.left = left;
			this.right = right;
			// Active only when both children are active, the same rule that AndCondition2 and
			// OrCondition use.
			IsActive = (left.IsActive && right.IsActive);
		}
		internal override string Category
		{
			get
			{
				try
				{
					return ((XorCondition.DescribeHandler)Module1.Invoke.Invoke(14109))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		private delegate bool EvaluateHandler(XorCondition condition);
		private delegate string DescribeHandler(XorCondition condition);
	}
}
