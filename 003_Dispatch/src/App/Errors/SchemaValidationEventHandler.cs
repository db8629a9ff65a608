/*
 * Delegate for schema validation events; it is marked obsolete, so every use is flagged at build
 * time.
 */
using System;

namespace App.Errors
{
	[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
	internal delegate void SchemaValidationEventHandler(object sender, _yZkz6ImYkzh1e4N4gnquKRtkoL e);
}
