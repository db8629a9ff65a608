namespace FlightSimInterop
{
    /// <summary>Options a store is made with; the callers pass them through unread.</summary>
    [System.Flags]
    internal enum StoreOptions
    {
        None = 0
    }

    /// <summary>
    /// Untyped named store under <see cref="Store{T}"/>: it holds one value, which Store&lt;T&gt;
    /// reads and writes as a T.
    /// </summary>
    internal class Store
    {
        public Store(string name, StoreOptions options)
            : this(name, -1, options, false)
        {
        }

        /// <summary>The flag says the index is given; without it the store has none (-1).</summary>
        public Store(string name, int index, StoreOptions options, bool hasIndex)
        {
            Name = name;
            Index = hasIndex ? index : -1;
            Options = options;
        }

        public string Name { get; }

        public int Index { get; }

        public StoreOptions Options { get; }

        public object Value { get; set; }
    }
}
