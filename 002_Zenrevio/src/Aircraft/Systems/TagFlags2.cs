namespace Aircraft_Systems
{
    /// <summary>
    /// Categorize an object by its data tag state.
    /// </summary>
    [System.Flags]
    internal enum TagFlags2
    {
        /// <summary>
        /// Identity with no tag or blocker bits set.
        /// </summary>
        DEFAULT = 0,
        /// <summary>
        /// Identity with no blocker bit set.
        /// </summary>
        TAGGED = 1,
        /// <summary>
        /// Tag is unblocked.
        /// </summary>
        UNBLOCK = 2,
    }
}
