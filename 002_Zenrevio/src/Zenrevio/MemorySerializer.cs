/*
 * Base for value-like classes: subclasses override FormatContext to pick the value whose hash code
 * and text stand in for the whole object in Equals, GetHashCode and ToString.
 */
using System;

namespace ZenreVio
{
    internal abstract class MemorySerializer<parentVersion> where parentVersion : class
    {
        protected MemorySerializer()
        {
        }

        /// <summary>
        /// The same reference, including two nulls, is equal; a single null is unequal; otherwise
        /// Equals decides.
        /// </summary>
        protected static bool CheckActivator(parentVersion left, parentVersion right)
        {
            if (left == right)
            {
                return true;
            }

            if ((null == left) || (null == right))
            {
                return false;
            }

            return left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            return LoadMethod(obj as parentVersion);
        }

        public bool LoadMethod(parentVersion other)
        {
            // Equality compares hash codes only, so two objects whose key values hash alike count
            // as equal.
            return (null != other) ? (GetHashCode() == other.GetHashCode()) : false;
        }

        protected virtual object FormatContext()
        {
            return this;
        }

        public override int GetHashCode()
        {
            return FormatContext().GetHashCode();
        }

        public override string ToString()
        {
            return FormatContext().ToString();
        }
    }
}
