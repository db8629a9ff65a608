using System;

namespace App.Codec
{
	/// <summary>
	/// Base for value objects that compare by the key from GetEqualityKey instead of by reference.
	/// </summary>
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
			// Equality compares hash codes only, so two keys with the same hash count as equal.
			return HashOf(this) == HashOf(obj);
		}

		/// <summary>
		/// Subclasses must override this; the default returns the object itself, so GetHashCode
		/// would recurse without end.
		/// </summary>
		protected virtual Object GetEqualityKey()
		{
			return this;
		}

		public override int GetHashCode()
		{
			return GetEqualityKey().GetHashCode();
		}

		public override string ToString()
		{
			return GetEqualityKey().ToString();
		}

		protected static bool AreEquivalent(T a, T b)
		{
			if (a == b)
				return true;
			if (a == null || b == null)
				return false;
			return a.Equals(b);
		}

		internal static int HashOf(Object obj)
		{
			return obj.GetHashCode();
		}

		internal static string TextOf(Object obj)
		{
			return obj.ToString();
		}

		internal static bool ObjectEquals(Object a, Object b)
		{
			return a.Equals(b);
		}
	}
}
