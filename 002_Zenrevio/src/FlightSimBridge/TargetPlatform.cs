/*
 * Build target architectures. AnyCpu is 0 and therefore the default.
 */
namespace FlightSimBridge;

internal enum TargetPlatform
{
	AnyCpu,
	X86,
	X64,
	Arm,
	Arm64
}
