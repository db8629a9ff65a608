namespace App.Naming
{
    /// <summary>
    /// A flags enum, so All is Objects and Arrays combined.
    /// </summary>
    [System.Flags]
    internal enum ReferenceKinds
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
    }
}
