using System;
using System.CodeDom.Compiler;

namespace FlightSimInterop {
  [GeneratedCode("simple-json", "1.0.0")]
  internal interface IJsonConverter {
    bool TryConvert(object input, out object output);
    object Convert(object value, Type type);
  }
}
