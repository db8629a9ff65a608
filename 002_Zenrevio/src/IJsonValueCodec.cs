using System;
using System.CodeDom.Compiler;

[GeneratedCode("simple-json", "1.0.0")]
internal interface IJsonValueCodec
{
    bool TrySerialize(
        object input,
        out object output
    );

    object Deserialize(
        object value,
        Type type
    );
}
