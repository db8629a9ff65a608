/*
 * Gives subclasses value equality by key: a subclass overrides GetKey, and Equals, GetHashCode and
 * ToString all go through that key. When GetKey returns the object itself, they fall back to
 * identity. The static helpers forward to the object's own virtual methods.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
	internal abstract class EquatableBase<T0> where T0 : class
	{
		public override bool Equals(object other)
		{
			return Equals(other as T0);
		}

		public bool Equals(T0 other)
		{
			EquatableBase<T0> that = other as EquatableBase<T0>;
			if (that != null)
			{
				// Equality compares the two keys; without a key, compares references.
				object key = GetKey();
				object otherKey = that.GetKey();
				// If either side keeps the default GetKey, two distinct instances are unequal,
				// even when the other side has a real key.
				if (ReferenceEquals(key, this) || ReferenceEquals(otherKey, that))
				{
					return ReferenceEquals(this, that);
				}
				// ObjectsEqual calls key.Equals, so a null key from GetKey throws
				// NullReferenceException here, and likewise in GetHashCode and ToString.
				return ObjectsEqual(key, otherKey);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual object GetKey()
		{
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			object key = GetKey();
			return ReferenceEquals(key, this) ? RuntimeHelpers.GetHashCode(this) : HashOf(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			object key = GetKey();
			return ReferenceEquals(key, this) ? base.ToString() : TextOf(key);
		}

		protected static bool AreEqualOrNull(T0 left, T0 right)
		{
			// T0 is constrained to class, so == here compares references; it covers the same
			// instance and both-null cases.
			if (left == right)
			{
				return true;
			}
			if (left == null || right == null)
			{
				return false;
			}
			// left.Equals dispatches to the virtual Equals(object) override, which compares keys.
			return ObjectsEqual(left, right);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected EquatableBase()
		{
		}

		internal static int HashOf(object value)
		{
			return value.GetHashCode();
		}

		internal static string TextOf(object value)
		{
			return value.ToString();
		}

		internal static bool ObjectsEqual(object left, object right)
		{
			return left.Equals(right);
		}
	}
}
