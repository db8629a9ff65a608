/*
 * Four JIT kinds; Default is the zero value.
 */
namespace FlightSimBridge
{
	internal enum JitKind
	{
		Default,
		LegacyJit,
		RyuJit,
		Llvm
	}
}
