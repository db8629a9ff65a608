/*
 * Declares a converter that reports whether it handles a Type and converts an object.
 */
using System;

namespace FlightSimInterop
{
    internal interface ITypeConverter
    {
        object Convert(object value);
        bool CanConvert(Type type);
    }
}
