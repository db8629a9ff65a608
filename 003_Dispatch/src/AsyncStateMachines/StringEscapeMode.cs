namespace AsyncStateMachines
{
    internal enum StringEscapeMode
    {
        /// <summary>
        /// Explicit values mean reordering members keeps each member's number.
        /// </summary>
        Default = 0,
        EscapeNonAscii = 1,
        EscapeHtml = 2
    }
}
