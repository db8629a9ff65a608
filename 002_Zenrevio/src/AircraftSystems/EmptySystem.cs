/*
 * Declares a system with no state or behaviour beyond its base class.
 */
using System.Runtime.CompilerServices;

namespace AircraftSystems {
    internal class EmptySystem : AircraftSystem {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmptySystem() {
        }
    }
}
