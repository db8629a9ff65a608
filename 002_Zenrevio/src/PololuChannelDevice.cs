/*
 * Wraps one Pololu USB device whose outputs are addressed by channel number. The base constructor
 * registers it by serial number first; then a _X8k2XXwfFv4oyhrbeTFHPM9msSy is built from the same
 * list item, and the _42XsfUBNfSfN9SIsA9ff3TAJnNm list from its _2ynCiSBWxiw8cy1JEUudCSvj8F5
 * result is kept.
 */
using CyvoTor;
using System;
using System.Collections.Generic;

class PololuChannelDevice : PololuDevice {
    internal _X8k2XXwfFv4oyhrbeTFHPM9msSy Controller;
    List<_rJPNf4VKh38R7kEpdVae9vo3tQf> channelSettings;
    Dictionary<int, UInt16> targets = new Dictionary<int, UInt16>();
    Dictionary<int, bool> enabledChannels = new Dictionary<int, bool>();

    internal PololuChannelDevice( Pololu.UsbWrapper.DeviceListItem item )
        : base( item ) {
        Controller = new _X8k2XXwfFv4oyhrbeTFHPM9msSy( item );
        channelSettings = Controller._2ynCiSBWxiw8cy1JEUudCSvj8F5()._42XsfUBNfSfN9SIsA9ff3TAJnNm;
    }

    internal void SetEnabled( int channel, bool enabled ) { }

    internal void SetTarget( int channel, double value ) { }

    internal override HardwareEntry GetHardwareEntry() {
        // The address is the serial number plus a trailing dot, for example "ABC" becomes "ABC.".
        return new HardwareEntry( new HardwareDefinition( ChipID.Pololu, SerialNumber + ".", "Main", "D" ) );
    }
}
