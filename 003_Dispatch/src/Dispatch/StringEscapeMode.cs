/*
 * Three escape modes: Default at zero, then EscapeNonAscii and EscapeHtml.
 */
namespace Dispatch
{
    internal enum StringEscapeMode
    {
        Default = 0,
        EscapeNonAscii = 1,
        EscapeHtml = 2,
    }
}
