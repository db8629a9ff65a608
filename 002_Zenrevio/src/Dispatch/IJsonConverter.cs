using System;
using System.CodeDom.Compiler;

namespace Dispatch
{
	[GeneratedCode("simple-json", "1.0.0")]
	internal interface IJsonConverter
	{
		bool TryConvert(object input, out object output);

		object ConvertTo(object value, Type type);
	}
}
