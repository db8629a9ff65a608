/*
 * Numeric codes for address kinds; Auto and Pipe share the value 1.
 */
namespace AircraftSystems {
    public enum AddressKind : int {
        Auto = 1,
        Pipe = 1,
        IPv4 = 2,
        IPv6 = 23,
    }
}
