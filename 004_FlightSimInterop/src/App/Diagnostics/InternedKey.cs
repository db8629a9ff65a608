namespace App.Diagnostics
{
    /// <summary>
    /// Caches the hash at construction, so the key's name must not change after it is created.
    /// </summary>
    sealed class InternedKey
    {
        private readonly string _name;
        private readonly int _hashCode;

        internal InternedKey(string b)
        {
            // Interning makes equal names share one string instance.
            _name = string.Intern(b);
            _hashCode = b.GetHashCode();
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object b)
        {
            return ((EqualsHandler)Module1.Invoke.Invoke(1483)).Invoke(this, b);
        }

        private delegate bool EqualsHandler(InternedKey key, object other);
    }
}
