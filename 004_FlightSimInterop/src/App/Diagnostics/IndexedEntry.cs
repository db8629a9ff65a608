namespace App.Diagnostics
{
    /// <summary>
    /// Pairs a header with its index position.
    /// </summary>
    internal struct IndexedEntry
    {
        public int Index;
        public ExtendedHeader Header;
    }
}
