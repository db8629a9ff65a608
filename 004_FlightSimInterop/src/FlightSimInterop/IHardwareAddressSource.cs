/*
 * Supplies a sequence of HardwareAddress values from the CyvoTor namespace.
 */
namespace FlightSimInterop
{
    using CyvoTor;
    using System.Collections.Generic;

    internal interface IHardwareAddressSource
    {
        IEnumerable<HardwareAddress> GetHardwareAddresses();
    }
}
