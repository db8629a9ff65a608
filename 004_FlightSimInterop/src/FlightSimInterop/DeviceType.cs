namespace FlightSimInterop
{
    /// <summary>
    /// Tells a USB device from a network device; USBDevice is zero.
    /// </summary>
    internal enum DeviceType
    {
        USBDevice,
        NetworkDevice
    }
}
