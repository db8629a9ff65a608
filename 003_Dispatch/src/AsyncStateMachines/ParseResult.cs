namespace AsyncStateMachines
{
    internal enum ParseResult
    {
        /// <summary>
        /// None (0) differs from Success, so an unset result never counts as success.
        /// </summary>
        None,
        Success,
        Overflow,
        Invalid
    }
}
