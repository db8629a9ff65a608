namespace AlteLin
{
    /// <summary>
    /// Specifies on how to handle read variables on locking (disconnecting).
    /// </summary>
    public enum ReferenceHandling
    {
        /// <summary>
        /// Do nothing (default). Applies both to reading and injecting.
        /// </summary>
        Ignore,

        /// <summary>
        /// Ensures that the read text variable is locked.
        /// </summary>
        Load
    }
}
