/*
 * Measurement units numbered from World at zero through Millimeter at six.
 */
namespace App.Views
{
    internal enum MeasureUnit
    {
        World,
        Display,
        Pixel,
        Point,
        Inch,
        Document,
        Millimeter
    }
}
