/*
 * Indicator colors are numbered from one, so zero is not a named value.
 */
namespace App.Codec
{
    enum IndicatorColor
    {
        Green = 1,
        Amber = 2,
        Red = 3,
        None = 4
    }
}
