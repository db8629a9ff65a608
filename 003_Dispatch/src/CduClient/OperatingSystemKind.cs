/*
 * Operating system families, with Unknown at zero as the value of an unset field.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum OperatingSystemKind
{
	Unknown,
	Windows,
	Linux,
	Darwin,
	FreeBSD
}
