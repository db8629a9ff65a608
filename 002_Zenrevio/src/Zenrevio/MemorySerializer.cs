using System;

namespace ZenreVio
{
    internal abstract class MemorySerializer<parentVersion> where parentVersion : class
    {
        protected MemorySerializer()
        {
        }

        protected static bool CheckActivator(parentVersion a, parentVersion propStoreLength)
        {
            if (a == propStoreLength)
            {
                return true;
            }

            if ((null == a) || (null == propStoreLength))
            {
                return false;
            }

            return a.Equals(propStoreLength);
        }

        public override bool Equals(object obj)
        {
            return LoadMethod(obj as parentVersion);
        }

        public bool LoadMethod(parentVersion a)
        {
            return (null != a) ? (GetHashCode() == a.GetHashCode()) : false;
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
