/*
 * Abstract base for the condition nodes: subclasses supply IsSatisfied and Category. The fluent
 * methods wrap the current node in a new node (AndCondition2, OrCondition, XorCondition,
 * NotCondition, DurationCondition, ConstantCondition, PreviousIndicator, ConditionalSelectNode),
 * so trees are built by chaining calls. IsCached, Description, Apply, Parse and the numeric
 * helpers instead pass their arguments to a handler obtained from Module1.Invoke with a fixed
 * integer key, returning its result where there is one.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	public abstract class Condition2 : TrackedObject
	{
		internal abstract bool IsSatisfied
		{
			get;
		}
		public bool IsCached
		{
			get
			{
				try
				{
					return ((Condition2.EvaluateHandler)Module1.Invoke.Invoke(14093))(this);
				}
				catch
				{
					// The bare rethrow keeps the original exception and stack trace, so callers
					// see exactly what the handler threw.
					throw;
				}
			}
		}
		internal override string Description
		{
			get
			{
				try
				{
					return ((Condition2.DescribeHandler)Module1.Invoke.Invoke(14094))(this);
				}
				catch
				{
					throw;
				}
			}
		}
		private delegate bool EvaluateHandler(Condition2 condition);
		private delegate string DescribeHandler(Condition2 condition);
		/// <summary>
		/// Shared instances built from constant lambdas and created active. Combinators that AND
		/// their children's IsActive flags therefore stay active when one side is one of these.
		/// </summary>
		public static Condition2 TrueCondition = new PredicateCondition(new PredicateCondition.PredicateHandler(() => true), true);
		public static Condition2 FalseCondition = new PredicateCondition(new PredicateCondition.PredicateHandler(() => false), true);
		public Expression Combine(Expression whenTrue, Expression whenFalse)
		{
			return new ConditionalSelectNode(this, whenTrue, whenFalse);
		}
		public Condition2 And(Condition2 other)
		{
			return new AndCondition2(this, other);
		}
		public Condition2 Or(Condition2 other)
		{
			return new OrCondition(this, other);
		}
		public Condition2 Xor(Condition2 other)
		{
			return new XorCondition(this, other);
		}
		public Condition2 Not()
		{
			return new NotCondition(this);
		}
		/// <summary>
		/// Both duration helpers build a DurationCondition over this node. ForAtLeast passes false
		/// as its flag and ForAtMost passes true, which is the only difference between them.
		/// </summary>
		public Condition2 ForAtLeast(double duration)
		{
			return new DurationCondition(this, duration, false);
		}
		public Condition2 ForAtMost(double duration)
		{
			return new DurationCondition(this, duration, true);
		}
		public Condition2 GreaterThan(double value)
		{
			try
			{
				return ((Condition2.GreaterThanHandler)Module1.Invoke.Invoke(14095))(this, value);
			}
			catch
			{
				throw;
			}
		}
		private delegate Condition2 GreaterThanHandler(Condition2 condition, double value);
		public Condition2 LessThan(double value)
		{
			try
			{
				return ((Condition2.LessThanHandler)Module1.Invoke.Invoke(14096))(this, value);
			}
			catch
			{
				throw;
			}
		}
		private delegate Condition2 LessThanHandler(Condition2 condition, double value);
		public Condition2 EqualTo(double value)
		{
			try
			{
				return ((Condition2.EqualToHandler)Module1.Invoke.Invoke(14097))(this, value);
			}
			catch
			{
				throw;
			}
		}
		private delegate Condition2 EqualToHandler(Condition2 condition, double value);
		public Expression Calculate(Expression first, Expression second, Expression third, Expression fourth, Expression fifth, Condition2 other)
		{
			try
			{
				return ((Condition2.CalculateHandler)Module1.Invoke.Invoke(14098))(this, first, second, third, fourth, fifth, other);
			}
			catch
			{
				throw;
			}
		}
		private delegate Expression CalculateHandler(Condition2 condition, Expression first, Expression second, Expression third, Expression fourth, Expression fifth, Condition2 other);
		/// <summary>
		/// Wraps this condition and the value in a PreviousIndicator, passing null as the third
		/// argument.
		/// </summary>
		public Condition2 Assert(Expression value)
		{
			return new PreviousIndicator(this, value, null);
		}
		/// <summary>
		/// AsFalse and AsTrue wrap this node in a ConstantCondition whose flag is false or true
		/// respectively, keeping a reference to this node as its source.
		/// </summary>
		public Condition2 AsFalse()
		{
			return new ConstantCondition(this, false);
		}
		public Condition2 AsTrue()
		{
			return new ConstantCondition(this, true);
		}
		internal override void Apply()
		{
			try
			{
				((Condition2.ApplyHandler)Module1.Invoke.Invoke(14099))(this);
			}
			catch
			{
				throw;
			}
		}
		private delegate void ApplyHandler(Condition2 condition);
		public static Condition2 Parse(object context, string text)
		{
			try
			{
				return ((Condition2.ParseHandler)Module1.Invoke.Invoke(14100))(context, text);
			}
			catch
			{
				throw;
			}
		}
		private delegate Condition2 ParseHandler(object context, string text);
		protected Condition2()
		{
		}
		/// <summary>
		/// Nullable, so it can hold true, false or no value at all. It is internal, so other types
		/// in the assembly can read and set it.
		/// </summary>
		internal bool? cachedResult;
	}
}
