using System.CodeDom.Compiler;
using System;



namespace App.Diagnostics {
[GeneratedCode("simple-json", "1.0.0")]
internal interface IJsonConverter {
bool TrySerialize(object input,out object output); object Deserialize(object value,Type type);}}
