/*
 * Gives subclasses value semantics: Equals, GetHashCode and ToString all defer to the key from
 * GetEqualityKey. When a subclass does not override it, the key is the object itself and each of
 * these falls back to identity. AreEquivalent deals with nulls and same references before calling
 * Equals, and it backs the subclasses' == operators.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal abstract class ValueObjectBase<T> where T : class
	{
		public override bool Equals(Object obj)
		{
			return Equals(obj as T);
		}
		
		public bool Equals(T obj)
		{
			if (obj == null)
				return false;
			// Equality compares the equality keys themselves; without a key, compares references.
			var other = obj as ValueObjectBase<T>;
			if (other == null)
				return false;
			Object key = GetEqualityKey();
			Object otherKey = other.GetEqualityKey();
			// If either side keeps the default self key, only the same instance counts as equal;
			// this also avoids the recursion that calling Object.Equals on a self key would cause.
			if (ReferenceEquals(key, this) || ReferenceEquals(otherKey, other))
				return ReferenceEquals(this, other);
			return Object.Equals(key, otherKey);
		}

		/// <summary>
		/// The default returns the object itself, which gives reference equality, hashing and
		/// text.
		/// </summary>
		protected virtual Object GetEqualityKey()
		{
			return this;
		}

		public override int GetHashCode()
		{
			Object key = GetEqualityKey();
			// RuntimeHelpers.GetHashCode gives the identity hash without going back into this
			// override.
			return ReferenceEquals(key, this) ? RuntimeHelpers.GetHashCode(this) : key.GetHashCode();
		}

		public override string ToString()
		{
			Object key = GetEqualityKey();
			return ReferenceEquals(key, this) ? base.ToString() : key.ToString();
		}

		protected static bool AreEquivalent(T left, T right)
		{
			// In generic code, == on a class-constrained T compares references, so it does not
			// call back into a subclass's == operator.
			if (left == right)
				return true;
			if (left == null || right == null)
				return false;
			return left.Equals(right);
		}

		internal static int HashOf(Object obj)
		{
			return obj.GetHashCode();
		}

		internal static string TextOf(Object obj)
		{
			return obj.ToString();
		}

		internal static bool ObjectEquals(Object left, Object right)
		{
			return left.Equals(right);
		}
	}
}
