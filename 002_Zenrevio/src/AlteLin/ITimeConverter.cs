/*
 * Converts a DateTime into another time representation.
 */
using System;

namespace AlteLin
{
    interface ITimeConverter
    {
        _AFllJ4TjDJKeuF6S9CXvIniJN8g ConvertTime(DateTime time);
    }
}
