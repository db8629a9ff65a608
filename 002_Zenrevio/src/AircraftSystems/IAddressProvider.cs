/*
 * Supplies a sequence of hardware addresses through a single method.
 */
namespace AircraftSystems {
    public interface IAddressProvider {
        System.Collections.Generic.IEnumerable<CyvoTor.HardwareAddress> GetHardwareAddresses();
    }
}
