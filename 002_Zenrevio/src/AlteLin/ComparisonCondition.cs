/*
 * Holds two expressions and one of six CompareTypeEnum operators as a condition. The outcome and
 * the category text come from handlers fetched from Module1.Invoke by integer key, and each
 * handler receives this node with its stored operands and operator.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class ComparisonCondition : Condition2
	{
		/// <summary>
		/// The operator is chosen once, through the constructor, and stored in compareType.
		/// </summary>
		public enum CompareTypeEnum
		{
			Less,
			LessOrEqual,
			Greater,
			GreaterOrEqual,
			Equal,
			NotEqual
		}
		private Expression left;
		private Expression right;
		private ComparisonCondition.CompareTypeEnum compareType;
		internal override string Category
		{
			get
			{
				try
				{
					return ((ComparisonCondition.DescribeHandler)Module1.Invoke.Invoke(14116))(this);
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
					return ((ComparisonCondition.EvaluateHandler)Module1.Invoke.Invoke(14117))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		public ComparisonCondition(Expression left, Expression right, ComparisonCondition.CompareTypeEnum compareType)
		{
			this.left = left;
			this.right = right;
			this.compareType = compareType;
			// Active only if both operand expressions are active.
			IsActive = (left.IsActive && right.IsActive);
		}
		private delegate string DescribeHandler(ComparisonCondition condition);
		private delegate bool EvaluateHandler(ComparisonCondition condition);
	}
}
