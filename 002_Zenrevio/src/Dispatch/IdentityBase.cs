/*
 * Gives subclasses value-style equality, hashing and display built on one identity object that a
 * subclass supplies through GetIdentityObject. Without an override the object itself is the
 * identity, so hashing and ToString fall back to the defaults of object. Equals(T) and
 * AreSameIdentity both end in a hash-code comparison, so two values count as equal when their
 * identity hashes match.
 */
using System;
namespace Dispatch
{
    abstract class IdentityBase<T> where T : class
    {
        public override bool Equals(object obj) => Equals(obj as T);
        public bool Equals(T value)
        {
            if (value != null)
            {
                return GetHashCode() == value.GetHashCode();
            }
            return false;
        }
        protected virtual object GetIdentityObject()
        {
            return this;
        }
        public override int GetHashCode()
        {
            object identity = GetIdentityObject();
            // The ReferenceEquals check tells whether a subclass overrode GetIdentityObject; only
            // then is the identity's own hash used instead of the default one.
            return ReferenceEquals(identity, this) ? base.GetHashCode() : GetIdentityHash(identity);
        }
        public override string ToString()
        {
            object identity = GetIdentityObject();
            return ReferenceEquals(identity, this) ? base.ToString() : ConvertToDisplayString(identity);
        }
        protected static bool AreSameIdentity(T left, T right)
        {
            // Because T is a class, == here compares references, so the same instance or two nulls
            // return true before any hash is computed.
            if (left == right)
            {
                return true;
            }
            else if (left == null)
            {
                return false;
            }
            else if (right == null)
            {
                return false;
            }
            else
            {
                // Equals(object) routes back to Equals(T), which compares the identity hashes of
                // both sides.
                return AreEqualObjects(left, right);
            }
        }
        internal static int GetIdentityHash(object value) => value.GetHashCode();
        internal static string ConvertToDisplayString(object value) => value.ToString();
        internal static bool AreEqualObjects(object left, object right) => left.Equals(right);
    }
}
