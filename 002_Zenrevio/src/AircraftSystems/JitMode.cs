/*
 * JIT compiler choices; Default is 0 and is the zero-initialized value.
 */
namespace AircraftSystems
{
    internal enum JitMode
    {
        Default,
        LegacyJit,
        RyuJit,
        Llvm
    }
}
