/*
 * Holds a single protocol version constant, 0x32, which is decimal 50.
 */
namespace AircraftSystems
{
    enum ProtocolVersion
    {
        version = 0x32
    }
}
