/*
 * Gives subclasses value equality through one key object: Equals, GetHashCode and ToString all ask
 * GetKey. A key equal to the instance itself means identity semantics, with the runtime's
 * reference hash and the default type-name text; subclasses override GetKey to compare by a
 * derived value instead.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop {
	internal abstract class EqualityBase<T0> where T0 : class {
		public override bool Equals(object obj) {
			// An argument that is not a T0 becomes null here, so the typed overload returns false
			// for it.
			return Equals(obj as T0);
		}

		public bool Equals(T0 value) {
			EqualityBase<T0> other = value as EqualityBase<T0>;
			if (other != null) {
				// Compares the keys of the two objects; without a key, compares references.
				object key = GetKey();
				object otherKey = other.GetKey();
				// If either side keeps the default self key, only the same instance is equal, so a
				// keyed object never equals an unkeyed one.
				if (key == (object)this || otherKey == (object)other) {
					return (object)this == (object)other;
				}
				return EqualsOf(key, otherKey);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual object GetKey() {
			return this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode() {
			object key = GetKey();
			if (key == (object)this) {
				return RuntimeHelpers.GetHashCode(this);
			}
			return GetHashCodeOf(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			object key = GetKey();
			if (key == (object)this) {
				return base.ToString();
			}
			return ToStringOf(key);
		}

		/// <summary>
		/// Same reference or both null gives true and exactly one null gives false; otherwise the
		/// virtual Equals override compares the keys.
		/// </summary>
		protected static bool AreSameReference(T0 left, T0 right) {
			if ((object)left == (object)right) {
				return true;
			}
			if ((object)left == null || (object)right == null) {
				return false;
			}
			return EqualsOf(left, right);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected EqualityBase() {
		}

		internal static int GetHashCodeOf(object value) {
			return value.GetHashCode();
		}

		internal static string ToStringOf(object value) {
			return value.ToString();
		}

		internal static bool EqualsOf(object left, object right) {
			return left.Equals(right);
		}
	}
}
