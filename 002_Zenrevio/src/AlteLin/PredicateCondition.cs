/*
 * Adapts a parameterless bool delegate into a condition. IsSatisfied calls the delegate directly
 * on every read, while the category text comes from a handler fetched through Module1.Invoke.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public class PredicateCondition : Condition2
	{
		public delegate bool PredicateHandler();
		private PredicateCondition.PredicateHandler predicate;
		internal override bool IsSatisfied
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.predicate();
			}
		}
		/// <summary>
		/// isActive defaults to false; TrueCondition and FalseCondition pass true. A null predicate
		/// is stored as given and fails only when IsSatisfied invokes it.
		/// </summary>
		public PredicateCondition(PredicateCondition.PredicateHandler predicate, bool isActive = false)
		{
			this.predicate = predicate;
			IsActive = isActive;
		}
		internal override string Category
		{
			get
			{
				try
				{
					return ((PredicateCondition.DescribeHandler)Module1.Invoke.Invoke(14103))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		private delegate string DescribeHandler(PredicateCondition condition);
	}
}
