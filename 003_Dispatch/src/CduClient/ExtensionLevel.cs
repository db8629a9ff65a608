/*
 * Three extension levels, with Pure as zero and the default for an unset field.
 */
using CduClient;

namespace CduClient;

internal enum ExtensionLevel
{
	Pure,
	FSExtended,
	GalbeRiaExtended
}
