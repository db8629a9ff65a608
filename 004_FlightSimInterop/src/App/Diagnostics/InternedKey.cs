/*
 * Wraps an interned name as a key whose hash is computed once; equality is resolved per call
 * through a handler fetched at run time.
 */
namespace App.Diagnostics
{
    sealed class InternedKey
    {
        private readonly string _name;
        private readonly int _hashCode;

        internal InternedKey(string name)
        {
            _name = string.Intern(name);
            // Cached so GetHashCode stays constant; a null name already throws at string.Intern.
            _hashCode = name.GetHashCode();
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            return ((EqualsHandler)Module1.Invoke.Invoke(1483)).Invoke(this, obj);
        }

        private delegate bool EqualsHandler(InternedKey key, object other);
    }
}
