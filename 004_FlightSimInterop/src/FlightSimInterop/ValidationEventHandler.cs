/*
 * Obsolete event handler delegate that carries a sender and ValidationArgs, so any reference to it
 * is flagged as obsolete at build time.
 */
using System;
namespace FlightSimInterop
{
	[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
	internal delegate void ValidationEventHandler(object sender, ValidationArgs e);
}
