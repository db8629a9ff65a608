using System;
namespace Dispatch
{
    abstract class IdentityBase<T> where T : class
    {
        public override bool Equals(object b) => Equals(b as T);
        /// <summary>
        /// Equality compares only the hash codes of the identity objects, not the objects
        /// themselves.
        /// </summary>
        public bool Equals(T b)
        {
            if (b != null)
            {
                return GetHashCode() == b.GetHashCode();
            }
            return false;
        }
        /// <summary>
        /// Subclasses override this to supply the value that equality, hashing and ToString depend
        /// on. The default is the instance itself.
        /// </summary>
        protected virtual object GetIdentityObject()
        {
            return this;
        }
        public override int GetHashCode()
        {
            object identity = GetIdentityObject();
            return ReferenceEquals(identity, this) ? base.GetHashCode() : GetIdentityHash(identity);
        }
        public override string ToString()
        {
            object identity = GetIdentityObject();
            return ReferenceEquals(identity, this) ? base.ToString() : ConvertToDisplayString(identity);
        }
        protected static bool AreSameIdentity(T b, T c)
        {
            // The reference check comes first so that two nulls, or the same instance, return true
            // before Equals is ever called on a null.
            if (b == c)
            {
                return true;
            }
            else if (b == null)
            {
                return false;
            }
            else if (c == null)
            {
                return false;
            }
            else
            {
                return AreEqualObjects(b, c);
            }
        }
        internal static int GetIdentityHash(object b) => b.GetHashCode();
        internal static string ConvertToDisplayString(object b) => b.ToString();
        internal static bool AreEqualObjects(object b, object c) => b.Equals(c);
    }
}
