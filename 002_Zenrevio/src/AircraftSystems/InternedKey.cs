/*
 * Wraps a string as a key whose hash code is computed once at construction and returned unchanged
 * afterwards, while equality is decided by a handler fetched from Module1.Invoke.
 */
using System.Runtime.CompilerServices;
using RuntimeSupport;

namespace AircraftSystems
{
    internal sealed class InternedKey
    {
        private readonly string name;

        private readonly int hashCache;

        internal InternedKey(
            string b
        )
        {
            name = string.Intern(b);
            // Computed only once; b must not be null, since both Intern and GetHashCode throw on
            // it.
            hashCache = b.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return hashCache;
        }

        public override bool Equals(object obj)
        {
            try
            {
                return ((EqualsHandler)Module1.Invoke.Invoke(7503))(this, obj);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool EqualsHandler(InternedKey key, object obj);
    }
}
