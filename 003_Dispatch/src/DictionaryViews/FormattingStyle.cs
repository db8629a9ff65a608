/*
 * Output layout choice: None, the zero default, or Indented.
 */
namespace DictionaryViews
{
    internal enum FormattingStyle
    {
        None = 0,
        Indented = 1,
    }
}
