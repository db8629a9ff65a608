using System;
using System.Numerics;
using System.Net.NetworkInformation;
namespace Core
{
    /// <summary>
    /// Declares the weather-radar fields read from the ASN offsets; derived classes supply the
    /// sample reading.
    /// </summary>
    public abstract class WeatherRadarSource : TrackedObject2
    {
        public static ushort Revision;
        internal static WeatherRadarSource Instance;
        ObdeTro.PrerenderedCloudIntensity _cloudIntensity;
        bool _hasData;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static WeatherRadarSource() { }

        /// <summary>
        /// The bool reports whether a sample was read; the double holds the value that goes with
        /// it.
        /// </summary>
        protected abstract System.ValueTuple<bool, double> ReadSample();

        /// <summary>
        /// Each offset is written in decimal while the field name shows it in hex, e.g. 34304 is
        /// 0x8600, so both must change together.
        /// </summary>
        BinaryField<byte> _asn8600 = new BinaryField<byte>(InvokeBridge.Bridge, "ASN", 34304, 0x00, false);
        BinaryField<ushort> _asn8602 = new BinaryField<ushort>(InvokeBridge.Bridge, "ASN", 34306, 0x00, false);
        BinaryField<short> _asn8604 = new BinaryField<short>(InvokeBridge.Bridge, "ASN", 34308, 0x00, false);
        BinaryField<short> _asn8606 = new BinaryField<short>(InvokeBridge.Bridge, "ASN", 34310, 0x00, false);
        /// <summary>
        /// The float fields sit four bytes apart, 0x8628 and 0x862C.
        /// </summary>
        BinaryField<float> _asn8628 = new BinaryField<float>(InvokeBridge.Bridge, "ASN", 34344, 0x00000000, false);
        BinaryField<float> _asn862C = new BinaryField<float>(InvokeBridge.Bridge, "ASN", 34348, 0x00000000, false);
        BinaryField<short> _asn8630 = new BinaryField<short>(InvokeBridge.Bridge, "ASN", 34352, 0x00, false);
        BinaryField<ushort> _asn861C = new BinaryField<ushort>(InvokeBridge.Bridge, "ASN", 34332, 0x00, false);
        BinaryField<short> _asn861E = new BinaryField<short>(InvokeBridge.Bridge, "ASN", 34334, 0x00, false);
        BinaryField<byte> _asn8624 = new BinaryField<byte>(InvokeBridge.Bridge, "ASN", 34340, 0x00, false);
        string _radarFileName = "radar.bin";
        protected WeatherRadarSource() : base() { }
    }
}
