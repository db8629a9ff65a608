/*
 * Processor targets, from AnyCpu at zero through X86, X64, Arm and Arm64.
 */
using CduClient;


#nullable disable
namespace CduClient;

internal enum TargetPlatform
{
	AnyCpu,
	X86,
	X64,
	Arm,
	Arm64
}
