/*
 * Groups the settings for one device connection as plain public fields: port, speed, timeout,
 * identity strings, flags and firmware numbers.
 */
namespace App.Codec
{
    struct ConnectionParams
    {
        public int
        Port;
        public int
        BaudRate;
        public int
        Timeout;
        public byte
        DeviceId;
        public string
        Name;
        public string
        Address;
        public string
        SerialNumber;
        public bool Enabled;
        public bool AutoConnect;
        public byte
        Mode;
        public byte
        Channel;
        public byte
        Options;
        /// <summary>
        /// The struct is copied on assignment, but Buffer is an array, so the copies share the same
        /// bytes.
        /// </summary>
        public byte[]
        Buffer;
        public byte
        FirmwareMajor;
        public byte
        FirmwareMinor;
        public bool UseChecksum;
    }
}
