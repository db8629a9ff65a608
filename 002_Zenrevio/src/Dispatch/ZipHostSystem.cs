/*
 * Bit flags for host systems, each a distinct power of two.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum ZipHostSystem
    {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8
    }
}
