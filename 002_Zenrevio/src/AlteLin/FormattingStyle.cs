namespace AlteLin
{
    /// <summary>
    /// Specifies formatting options that customize the text and whitespace that a JSON serializer serializes.
    /// </summary>
    public enum FormattingStyle
    {
        /// <summary>
        /// No special formatting is applied. This is the default.
        /// </summary>
        None,

        /// <summary>
        /// Causes child objects to be indented according to the serializer's indentation and indent character settings.
        /// </summary>
        Indented
    }
}
