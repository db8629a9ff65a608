/*
 * Chooses double or decimal for numbers, with Double as zero.
 */
namespace App.Sequences
{
    internal enum NumericKind
    {
        Double = 0,
        Decimal = 1,
    }
}
