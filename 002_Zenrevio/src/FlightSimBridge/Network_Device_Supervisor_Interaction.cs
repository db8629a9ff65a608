/*
 * An interface exposing an untyped item array, and an enum choosing a USB or a network device.
 */
using System;
using System.Windows.Forms;

namespace FlightSimBridge
{
    internal interface IItemSource
    {
        Array Items { get; }
    }

    internal enum DeviceKind
    {
        USBDevice,
        NetworkDevice
    }
}
