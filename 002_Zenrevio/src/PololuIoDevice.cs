/*
 * Wraps one Pololu USB device that is read and written as a single IO value. The base constructor
 * registers it by serial number, and a _x6yEW72IB5Z6fu5QvaWkTff0XdC is then built from the same
 * list item. The driver's polling loop reaches the device through Refresh, which forwards to Poll.
 */
using CyvoTor;
using BeldaLor;
using System.Runtime.CompilerServices;

class PololuIoDevice : PololuDevice {
    internal _x6yEW72IB5Z6fu5QvaWkTff0XdC Channel;
    _jm6FCuqpZEFouSIrr7yMq96ryVg? lastState;
    bool suspended = true;

    internal PololuIoDevice( Pololu.UsbWrapper.DeviceListItem item )
        : base( item ) {
        Channel = new _x6yEW72IB5Z6fu5QvaWkTff0XdC( item );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    internal override void Refresh() {
        Poll();
    }

    internal void Poll() {
    }

    internal override HardwareEntry GetHardwareEntry() {
        return new HardwareEntry( new HardwareDefinition( ChipID.Pololu, SerialNumber + ".", "Main", "D" ) );
    }

    internal void SetState( int channel, bool state ) { }

    internal double? ReadValue() {
        return null;
    }

    internal override void OnUpdate() {
        base.OnUpdate();
    }

    internal void SetValue( HardwareAddress address, double value ) { }
}
