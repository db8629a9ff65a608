/*
 * Seven measurement units, numbered from World at 0 through Millimeter at 6.
 */
namespace App.Serialization
{
    enum MeasureUnit
    {
        World = 0x00000000,
        Display = 0x00000001,
        Pixel = 0x00000002,
        Point = 0x00000003,
        Inch = 0x00000004,
        Document = 0x00000005,
        Millimeter = 0x00000006,
    }
}
