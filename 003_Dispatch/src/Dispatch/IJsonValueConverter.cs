using System;
using System.CodeDom.Compiler;

namespace Dispatch
{
    [GeneratedCode("simple-json", "1.0.0")]
    internal interface IJsonValueConverter
    {
        bool TryDeserialize(object value, out object result);
        object ConvertValue(object value, Type type);
    }
}
