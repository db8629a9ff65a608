/*
 * Names a JIT compiler choice, with Default as 0.
 */
namespace AircraftSystems
{
	internal enum JitCompilerKind
	{
		Default,
		LegacyJit,
		RyuJit,
		Llvm
	}
}
