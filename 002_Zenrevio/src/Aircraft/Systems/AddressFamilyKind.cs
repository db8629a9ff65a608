/*
 * Auto and Pipe share value 1, so they are indistinguishable at run time.
 */
namespace Aircraft_Systems
{
    internal enum AddressFamilyKind
    {
        Auto = 1,
        Pipe = 1,
        IPv4 = 2,
        IPv6 = 23,
    }
}
