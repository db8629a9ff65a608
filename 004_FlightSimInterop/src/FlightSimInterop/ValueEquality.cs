/*
 * Base class that builds value equality for subclasses from their hash codes, and requires each
 * subclass to supply ToString and GetHashCode.
 */
namespace FlightSimInterop
{
	using System;

#pragma warning disable RECS0025
	abstract class ValueEquality<T0> where T0 : class
	{
		public override bool Equals(object obj)
		{
			return Equals3(obj as T0);
		}

		public bool Equals3(T0 other)
		{
			// Equality here means equal GetHashCode results; a null other, or an object that is
			// not a T0, gives false.
			return other != null && GetHashCode() == other.GetHashCode();
		}

		protected static bool AreEqual(T0 left, T0 right)
		{
			// Because T0 is constrained to class, == compares references, so the same object or
			// two nulls return true at once.
			if (left == right)
			{
				return true;
			}

			if (left == null || right == null)
			{
				return false;
			}

			return left.Equals(right);
		}

		public abstract override string ToString();

		public abstract override int GetHashCode();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected ValueEquality()
		{
		}
	}
#pragma warning restore RECS0025
}
