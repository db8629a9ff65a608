/*
 * Chooses Double or Decimal for numbers, with Double as the zero default.
 */
namespace DictionaryViews
{
    internal enum NumericKind
    {
        Double = 0,
        Decimal = 1,
    }
}
