/*
 * Seven unit names from World to Millimeter, numbered zero through six.
 */
namespace App.Codec
{
    enum ImageAttributesHandle
    {
        World, Display, Pixel, Point, Inch, Document, Millimeter
    }
}
