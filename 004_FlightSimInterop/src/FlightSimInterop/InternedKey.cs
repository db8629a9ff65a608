/*
 * Wraps a string as a hash key: the text is interned and its hash cached at construction, while
 * equality comes from a handler fetched from Module1.Invoke.
 */
namespace FlightSimInterop
{
    internal sealed class InternedKey
    {
        private readonly string _value;

        private readonly int _hashCode;

        internal InternedKey(string value)
        {
            _value = string.Intern(value);
            // Hashing the argument gives the same result as hashing the interned copy, because
            // both strings hold the same text.
            _hashCode = value.GetHashCode();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            try
            {
                return ((EqualityHandler)(object)Module1.Invoke.Invoke(1484))(this, obj);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool EqualityHandler(InternedKey p0, object p1);
    }
}
