/*
 * Obsolete handler signature that receives the sender and the schema validation event details.
 */
using System;

namespace AircraftSystems
{
	[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
	internal delegate void JsonSchemaValidationHandler(object sender, SchemaValidationEventArgs e);
}
