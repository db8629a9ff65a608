/*
 * Base for each Pololu USB device. Every constructed instance is kept in one static dictionary
 * keyed by serial number, and every shown access to it is made under a lock on that dictionary.
 * Lookups return null for an unknown serial. GetAllDevices and CloseAll copy the values before
 * they are used, so callers work on a snapshot.
 */
using CyvoTor;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

abstract class PololuDevice {
    public string SerialNumber {
        [MethodImpl( MethodImplOptions.NoInlining )] get;
        [MethodImpl( MethodImplOptions.NoInlining )] private set;
    }

    internal abstract HardwareEntry GetHardwareEntry();

    [MethodImpl( MethodImplOptions.NoInlining )]
    internal static IEnumerable<PololuDevice> GetAllDevices() {
        lock ( DevicesBySerial ) {
            return DevicesBySerial.Values.ToArray();
        }
    }

    internal PololuDevice( Pololu.UsbWrapper.DeviceListItem item ) {
        SerialNumber = item.serialNumber;
        lock ( DevicesBySerial ) {
            // Assigning through the indexer, not calling Add, means a second device with the same
            // serial replaces the first instead of throwing. This runs before any derived
            // constructor body.
            DevicesBySerial[item.serialNumber] = this;
        }
    }

    static internal PololuDevice FindBySerialNumber( string serialNumber ) {
        lock ( DevicesBySerial ) {
            PololuDevice device;
            if ( DevicesBySerial.TryGetValue( serialNumber, out device ) ) {
                return device;
            }
            return null;
        }
    }

    internal virtual void Refresh() {
    }

    internal static void CloseAll() {
        lock ( DevicesBySerial ) {
            // The copy keeps the loop valid if an OnUpdate on this thread adds or removes entries,
            // which the re-entrant lock does not prevent.
            foreach ( PololuDevice device in DevicesBySerial.Values.ToList() ) {
                device.OnUpdate();
            }
        }
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    internal virtual void OnUpdate() {
    }

    static internal Dictionary<string, PololuDevice> DevicesBySerial = new Dictionary<string, PololuDevice>();
}
