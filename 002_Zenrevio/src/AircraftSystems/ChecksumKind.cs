/*
 * Three checksum choices numbered 0, 1 and 2 in declaration order.
 */
namespace AircraftSystems
{
    internal enum ChecksumKind
    {
        Option1,
        Option2,
        Option3
    }
}
