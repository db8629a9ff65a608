/*
 * Gives subclasses value equality by routing Equals, GetHashCode and ToString through one identity
 * object from CreateSelfObject. The default identity is the instance itself, which keeps reference
 * semantics: an identity hash and the inherited ToString. A subclass that overrides
 * CreateSelfObject to return some value gets equality, hashing and text from that value, and can
 * build null-safe operators on ReferenceOrValueEquals.
 */
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
    internal abstract class EquatableBase<T0> where T0 : class
    {
        public override bool Equals(object obj)
        {
            // An argument that is not a T0 becomes null through the as cast, so it compares
            // unequal instead of throwing.
            return IsEqualTo(obj as T0);
        }

        public bool IsEqualTo(T0 value)
        {
            if (value == null)
            {
                return false;
            }
            EquatableBase<T0> other = value as EquatableBase<T0>;
            if (other == null)
            {
                return false;
            }
            // Equality compares the identity objects; the default identity compares references.
            object x = CreateSelfObject();
            object y = other.CreateSelfObject();
            // If either side keeps the default identity, only the same instance matches; for
            // example, an instance whose identity is a string never equals one whose identity is
            // itself.
            if (x == this || y == other)
            {
                return ReferenceEquals(x, y);
            }
            return object.Equals(x, y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual object CreateSelfObject()
        {
            return this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            object self = CreateSelfObject();
            // RuntimeHelpers.GetHashCode gives the identity hash and bypasses any override, so the
            // default case cannot call back into this method and recurse.
            return self == this ? RuntimeHelpers.GetHashCode(this) : ComputeHashCode(self);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            object self = CreateSelfObject();
            // base.ToString is used for the default identity because calling self.ToString would
            // re-enter this override.
            return self == this ? base.ToString() : FormatObject(self);
        }

        protected static bool ReferenceOrValueEquals(T0 left, T0 right)
        {
            // The object casts make this a plain reference test, so an operator == built on this
            // method never calls itself; two nulls are equal here.
            if ((object)left == (object)right)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Both sides are non-null here, so calling Equals on left is safe from null dereference.
            return AreEqual(left, right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected EquatableBase()
        {
        }

        internal static int ComputeHashCode(object value)
        {
            return value.GetHashCode();
        }

        internal static string FormatObject(object value)
        {
            return value.ToString();
        }

        internal static bool AreEqual(object left, object right)
        {
            // This dispatches to the virtual Equals, so a subclass's identity-based comparison
            // decides the result.
            return left.Equals(right);
        }
    }
}
