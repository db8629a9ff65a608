/*
 * Supplies a sequence of hardware addresses whenever it is asked.
 */
using System.Collections.Generic;

namespace FlightSimBridge;

public interface IHardwareAddressSource
{
  IEnumerable<CyvoTor.HardwareAddress> GetAddresses();
}
