/*
 * Converter that reports whether it handles a type and converts values to a target type.
 */
using System;

namespace FlightSimInterop
{
    internal interface IValueConverter
    {
        bool CanConvert(Type type);
        object ConvertValue(object value, Type targetType);
    }
}
