namespace FlightSimInterop
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")]
    internal interface IJsonValueConverter
    {
        bool TryConvert(object value, out object result);
        object ConvertTo(object value, Type type);
    }
}
