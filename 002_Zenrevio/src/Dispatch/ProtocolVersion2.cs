/*
 * Holds a single protocol version number, 50, as an enum member.
 */
namespace Dispatch
{
    internal enum ProtocolVersion2
    {
        version = 50
    }
}
