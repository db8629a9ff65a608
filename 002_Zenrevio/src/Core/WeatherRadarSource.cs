using System;
using System.Numerics;
using System.Net.NetworkInformation;
using Dispatch;
using WebServer;
namespace Core
{
    /// <summary>
    /// Abstract base for a weather radar source. It keeps a static revision number and a static
    /// instance slot alongside per-object FSUIPC offsets in the "ASN" group. Those offsets are
    /// field initializers, so InvokeBridge.Bridge is read each time a subclass instance is built,
    /// before the base constructor runs. Subclasses supply ReadSample.
    /// </summary>
    public abstract class WeatherRadarSource : TrackedObject2
    {
        public static ushort Revision;
        /// <summary>
        /// Static, so a single slot is shared by all subclasses; nothing in this class assigns it.
        /// </summary>
        internal static WeatherRadarSource Instance;
        ObdeTro.PrerenderedCloudIntensity _cloudIntensity;
        bool _hasData;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static WeatherRadarSource() { }

        /// <summary>
        /// Each subclass implements this read and returns a bool paired with a double.
        /// </summary>
        protected abstract System.ValueTuple<bool, double> ReadSample();

        /// <summary>
        /// Each decimal address matches the field's hex suffix, e.g. 34304 = 0x8600 and 34344 =
        /// 0x8628. All offsets share the "ASN" group, the same bridge and a zero default.
        /// </summary>
        FsuipcOffset<byte> _asn8600 = new FsuipcOffset<byte>(InvokeBridge.Bridge, "ASN", 34304, 0x00, false);
        FsuipcOffset<ushort> _asn8602 = new FsuipcOffset<ushort>(InvokeBridge.Bridge, "ASN", 34306, 0x00, false);
        FsuipcOffset<short> _asn8604 = new FsuipcOffset<short>(InvokeBridge.Bridge, "ASN", 34308, 0x00, false);
        FsuipcOffset<short> _asn8606 = new FsuipcOffset<short>(InvokeBridge.Bridge, "ASN", 34310, 0x00, false);
        FsuipcOffset<float> _asn8628 = new FsuipcOffset<float>(InvokeBridge.Bridge, "ASN", 34344, 0x00000000, false);
        FsuipcOffset<float> _asn862C = new FsuipcOffset<float>(InvokeBridge.Bridge, "ASN", 34348, 0x00000000, false);
        FsuipcOffset<short> _asn8630 = new FsuipcOffset<short>(InvokeBridge.Bridge, "ASN", 34352, 0x00, false);
        FsuipcOffset<ushort> _asn861C = new FsuipcOffset<ushort>(InvokeBridge.Bridge, "ASN", 34332, 0x00, false);
        FsuipcOffset<short> _asn861E = new FsuipcOffset<short>(InvokeBridge.Bridge, "ASN", 34334, 0x00, false);
        FsuipcOffset<byte> _asn8624 = new FsuipcOffset<byte>(InvokeBridge.Bridge, "ASN", 34340, 0x00, false);
        /// <summary>
        /// A bare file name with no directory part.
        /// </summary>
        string _radarFileName = "radar.bin";
        protected WeatherRadarSource() : base() { }
    }
}
