using System.Runtime.CompilerServices;

namespace FlightSimInterop {
	/// <summary>
	/// Base for value-like types: hashing and ToString both go through GetKey, which defaults to
	/// the object itself.
	/// </summary>
	internal abstract class EqualityBase<T0> where T0 : class {
		public override bool Equals(object b) {
			return Equals(b as T0);
		}

		/// <summary>
		/// A null argument or one of another type, passed in through the object overload, is never
		/// equal.
		/// </summary>
		public bool Equals(T0 b) {
			if (b != null) {
				// Compares the hash codes of the two objects.
				return GetHashCodeOf(this) == GetHashCodeOf(b);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual object GetKey() {
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode() {
			return GetHashCodeOf(GetKey());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			return ToStringOf(GetKey());
		}

		/// <summary>
		/// The object casts force reference comparison so an overloaded == on T0 is not re-entered.
		/// </summary>
		protected static bool AreSameReference(T0 b, T0 c) {
			if ((object)b == (object)c) {
				return true;
			}
			if ((object)b == null || (object)c == null) {
				return false;
			}
			return EqualsOf(b, c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected EqualityBase() {
		}

		internal static int GetHashCodeOf(object b) {
			return b.GetHashCode();
		}

		internal static string ToStringOf(object b) {
			return b.ToString();
		}

		internal static bool EqualsOf(object b, object c) {
			return b.Equals(c);
		}
	}
}
