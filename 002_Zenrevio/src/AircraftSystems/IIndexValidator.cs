/*
 * Reports whether an integer index is acceptable to the implementer.
 */
namespace AircraftSystems {
    internal interface IIndexValidator {
        bool IsValidIndex(int index);
    }
}
