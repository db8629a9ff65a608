/*
 * Converter that reports whether it handles a Type and converts an object value.
 */
using System;

namespace FlightSimBridge
{
    interface ITypeAdapter
    {
        bool CanConvert(Type type);

        object ConvertValue(object value);
    }
}
