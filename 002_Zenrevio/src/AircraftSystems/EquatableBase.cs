using System.Runtime.CompilerServices;

namespace AircraftSystems
{
    /// <summary>
    /// Derived classes override CreateSelfObject to choose what identity is based on; the default
    /// is the instance itself.
    /// </summary>
    internal abstract class EquatableBase<T0> where T0 : class
    {
        public override bool Equals(object b)
        {
            return IsEqualTo(b as T0);
        }

        public bool IsEqualTo(T0 b)
        {
            if (b == null)
            {
                return false;
            }
            EquatableBase<T0> other = b as EquatableBase<T0>;
            if (other == null)
            {
                return false;
            }
            // Equality compares the identity objects; the default identity compares references.
            object x = CreateSelfObject();
            object y = other.CreateSelfObject();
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
            return self == this ? RuntimeHelpers.GetHashCode(this) : ComputeHashCode(self);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            object self = CreateSelfObject();
            return self == this ? base.ToString() : FormatObject(self);
        }

        protected static bool ReferenceOrValueEquals(T0 b, T0 c)
        {
            if ((object)b == (object)c)
            {
                return true;
            }
            if (b == null || c == null)
            {
                return false;
            }
            // Both sides are non-null here, so calling Equals on b is safe from null dereference.
            return AreEqual(b, c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected EquatableBase()
        {
        }

        internal static int ComputeHashCode(object b)
        {
            // This throws NullReferenceException on null; callers must check for null first.
            return b.GetHashCode();
        }

        internal static string FormatObject(object b)
        {
            return b.ToString();
        }

        internal static bool AreEqual(object b, object c)
        {
            return b.Equals(c);
        }
    }
}
