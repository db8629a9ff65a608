/*
 * Gives derived types value equality. A subclass overrides GetEqualityObject, and Equals,
 * GetHashCode and ToString all work from the object it returns. While the default
 * GetEqualityObject is in place, they fall back to reference identity and the object defaults.
 * CompareValues serves static comparison helpers in subclasses.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
	internal abstract class ValueObject<T0> where T0 : class
	{
		public override bool Equals(object obj)
		{
			// An argument that is not a T0 becomes null here, so comparing with another type
			// returns false.
			return Equals(obj as T0);
		}

		public bool Equals(T0 other)
		{
			if (other != null)
			{
				// Equality compares the equality objects of both values; a value that keeps the
				// default equality object is equal only to itself.
				ValueObject<T0> otherValue = other as ValueObject<T0>;
				// A T0 that does not derive from ValueObject<T0> is unequal even if its contents
				// match.
				if (otherValue == null)
				{
					return false;
				}
				object mine = GetEqualityObject();
				object theirs = otherValue.GetEqualityObject();
				if (ReferenceEquals(mine, this) || ReferenceEquals(theirs, otherValue))
				{
					return ReferenceEquals(this, otherValue);
				}
				return ValueObject<T0>.ObjectEquals(mine, theirs);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual object GetEqualityObject()
		{
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			object equalityObject = GetEqualityObject();
			// This mirrors Equals: values with equal equality objects take that object's hash, so
			// they hash alike as long as its own Equals and GetHashCode agree. A null equality
			// object makes this throw NullReferenceException, as Equals and ToString also do.
			return ReferenceEquals(equalityObject, this) ? base.GetHashCode() : ValueObject<T0>.GetHash(equalityObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			object equalityObject = GetEqualityObject();
			return ReferenceEquals(equalityObject, this) ? base.ToString() : ValueObject<T0>.StringOf(equalityObject);
		}

		protected static bool CompareValues(T0 left, T0 right)
		{
			// Because T0 is constrained to class, == here is a reference comparison, so two nulls
			// or the same instance return true without calling Equals.
			if (left == right)
			{
				return true;
			}
			if (left == null || right == null)
			{
				return false;
			}
			// left.Equals dispatches to the Equals(object) override, which passes on to Equals(T0)
			// and compares the equality objects.
			return ValueObject<T0>.ObjectEquals(left, right);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ValueObject()
		{
		}

		internal static int GetHash(object value)
		{
			return value.GetHashCode();
		}

		internal static string StringOf(object value)
		{
			return value.ToString();
		}

		internal static bool ObjectEquals(object left, object right)
		{
			return left.Equals(right);
		}
	}
}
