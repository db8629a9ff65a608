/*
 * Selects output escaping: default, non-ASCII characters, or HTML characters.
 */
namespace DictionaryViews
{
    internal enum EncodingMode
    {
        Default = 0,
        EscapeNonAscii = 1,
        EscapeHtml = 2,
    }
}
