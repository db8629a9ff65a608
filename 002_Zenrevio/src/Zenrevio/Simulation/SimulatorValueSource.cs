/*
 * EnsureInitialized reads Instance5 and discards it, so any initialization that access triggers
 * runs when called.
 */
namespace ZenreVio.Simulation
{
    internal partial class SimulatorValueSource : ValueSource {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EnsureInitialized() => _ = Instance5;
    }
}
