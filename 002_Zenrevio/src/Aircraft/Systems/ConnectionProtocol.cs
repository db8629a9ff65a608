/*
 * Chooses one of two connection protocols; GENERIC_V2 is the zero default.
 */
namespace Aircraft_Systems
{
    internal enum ConnectionProtocol
    {
        GENERIC_V2,
        AWS
    }
}
