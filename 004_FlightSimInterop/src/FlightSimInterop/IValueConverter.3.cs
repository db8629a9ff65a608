using System;
using System.CodeDom.Compiler;
using System.Dynamic;

namespace FlightSimInterop
{
    [GeneratedCode("simple-json", "1.0.0")]
    internal interface IValueConverter
    {
        bool TryParse(object input, out object output);
        object ConvertTo(object json, Type type);
    }
}
