using System.Runtime.CompilerServices;
namespace AircraftSystems {
    /// <summary>
    /// Base class for types compared by value through the component returned by
    /// GetEqualityComponent.
    /// </summary>
    internal abstract class ValueObject<T> where T : class {
        public override bool Equals(object b) {
            return Equals(b as T);
        }
        public bool Equals(T b) {
            if (b != null) {
                // Equality is decided by comparing the equality components themselves.
                object component = GetEqualityComponent();
                if (ReferenceEquals(component, this)) {
                    return ReferenceEquals(this, b);
                }
                ValueObject<T> other = b as ValueObject<T>;
                object otherComponent = other != null ? other.GetEqualityComponent() : b;
                return IsEqual(component, otherComponent);
            }
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual object GetEqualityComponent() {
            return this;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() {
            object component = GetEqualityComponent();
            if (ReferenceEquals(component, this)) {
                return RuntimeHelpers.GetHashCode(this);
            }
            return GetHash(component);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            object component = GetEqualityComponent();
            if (ReferenceEquals(component, this)) {
                return base.ToString();
            }
            return GetText(component);
        }
        protected static bool AreEqual(T b,T c) {
            // Inside this generic class, == on T is a reference comparison, so it does not call
            // back into a subclass's == operator.
            if (b == c) {
                return true;
            }
            if (b == null || c == null) {
                return false;
            }
            return IsEqual(b, c);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ValueObject() {
        }
        internal static int GetHash(object b) {
            return b.GetHashCode();
        }
        internal static string GetText(object b) {
            return b.ToString();
        }
        internal static bool IsEqual(object b,object c) {
            return b.Equals(c);
        }
    }
}
