namespace Aircraft_Systems
{
    /// <summary>
    /// Categorize an object by its data tag state.
    /// </summary>
    [System.Flags]
    internal enum ChangeTagFlags
    {
        /// <summary>
        /// Identity with no tag or blocker bits set.
        /// </summary>
        DEFAULT = 0,
        /// <summary>
        /// CHANGED is bit 0, so TAGGED and BLOCK sit on bits 1 and 2, unlike TagFlags2 where TAGGED
        /// is 1.
        /// </summary>
        CHANGED = 1,
        /// <summary>
        /// Identity with no blocker bit set.
        /// </summary>
        TAGGED = 2,
        /// <summary>
        /// Object is blocked.
        /// </summary>
        BLOCK = 4,
    }
}
