/*
 * Exposes a read-only integer Index for the implementing object.
 */
namespace AircraftSystems {
    internal interface IIndexed {
        int Index {
            get;
        }

    }
}
