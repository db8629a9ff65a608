/*
 * Base for types whose equality, hash and text all come from one equality component that
 * subclasses supply. By default the component is the object itself, which falls back to reference
 * identity and the base ToString.
 */
using System.Runtime.CompilerServices;
namespace AircraftSystems {
    internal abstract class ValueObject<T> where T : class {
        public override bool Equals(object obj) {
            // A value of another type becomes null through the as cast and so compares unequal.
            return Equals(obj as T);
        }
        public bool Equals(T value) {
            if (value != null) {
                // Equality is decided by comparing the equality components themselves.
                object component = GetEqualityComponent();
                // With the default component equal to this, comparing it through Equals would
                // re-enter this method without end, so plain reference identity is used instead.
                if (ReferenceEquals(component, this)) {
                    return ReferenceEquals(this, value);
                }
                ValueObject<T> other = value as ValueObject<T>;
                // When the argument is not a ValueObject<T>, this component is compared directly
                // with the argument itself.
                object otherComponent = other != null ? other.GetEqualityComponent() : value;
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
                // The identity hash avoids GetHash, which would call this same override again and
                // recurse.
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
        protected static bool AreEqual(T left,T right) {
            // With T constrained to class, == here compares references and never calls a derived
            // operator, so LicenseKey's == can rely on this without looping.
            if (left == right) {
                return true;
            }
            if (left == null || right == null) {
                return false;
            }
            return IsEqual(left, right);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ValueObject() {
        }
        internal static int GetHash(object value) {
            return value.GetHashCode();
        }
        internal static string GetText(object value) {
            return value.ToString();
        }
        /// <summary>
        /// left must not be null; a null component from GetEqualityComponent throws a
        /// NullReferenceException here.
        /// </summary>
        internal static bool IsEqual(object left,object right) {
            return left.Equals(right);
        }
    }
}
