/*
 * Picks whether numbers are held as double (0) or decimal (1).
 */
namespace AircraftSystems {
    public enum NumericRepresentation : int {
        Double = 0,
        Decimal = 1,
    }
}
