/*
 * Schema type bit flags marked Obsolete, so any use draws a compiler warning. Any equals 127, the
 * OR of all seven single bits.
 */
using System;

namespace Dispatch
{
	[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
	[Flags]
	internal enum JsonSchemaType
	{
		None = 0,
		String = 1,
		Float = 2,
		Integer = 4,
		Boolean = 8,
		Object = 16,
		Array = 32,
		Null = 64,
		Any = 127
	}
}
