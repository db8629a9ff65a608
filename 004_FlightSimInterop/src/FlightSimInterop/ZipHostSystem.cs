/*
 * Flags where None is zero and each host system takes its own bit, from 1 to 8.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum ZipHostSystem
    {
        None    =  0,
        DOS     =  1,
        Windows =  2,
        Unix    =  4,
        InfoZip1 = 8
    }
}
