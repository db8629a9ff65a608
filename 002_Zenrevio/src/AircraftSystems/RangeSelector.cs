/*
 * Reads the static Instance and discards it, so whatever that access sets up happens now.
 */
namespace AircraftSystems
{
    internal partial class RangeSelector : ControlBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EnsureInitialized() => _ = Instance;
    }
}
