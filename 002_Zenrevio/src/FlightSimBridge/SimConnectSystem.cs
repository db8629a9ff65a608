/*
 * Sequentially laid-out structs for native data exchange, with no padding between fields because
 * Pack is 1, plus interfaces for record streams and XML persistence.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    /// <summary>
    /// A packed four-byte int that the attribute pairs with a named simulation variable and a Bool
    /// unit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AltitudeFreezeOption
    {
        [DataDescription("IS ALTITUDE FREEZE ON", "Bool")]
        public int Value;
    }

    /// <summary>
    /// An interface that writes, reads, converts and resets records, where conversion accepts
    /// either a record or text.
    /// </summary>
    internal interface IRecordStream
    {
        void Write(ILogEventSink record);

        ILogEventSink Read(string text);

        void Reset();

        ILogEventSink Convert(ILogEventSink record);

        ILogEventSink Convert(string text);
    }

    /// <summary>
    /// Marshals as 16 single bytes followed by four 24-byte inline blocks, 112 bytes in total.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedBuffer
    {
        public byte Field0;
        public byte Field1;
        public byte Field2;
        public byte Field3;
        public byte Field4;
        public byte Field5;
        public byte Field6;
        public byte Field7;
        public byte Field8;
        public byte Field9;
        public byte Field10;
        public byte Field11;
        public byte Field12;
        public byte Field13;
        public byte Field14;
        public byte Field15;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block3;
    }

    internal interface IXmlPersistable
    {
        string Title { get; set; }

        void LoadXml(System.Xml.Linq.XElement element);

        void SaveXml(System.Xml.Linq.XElement element);
    }

    /// <summary>
    /// Fifty-five inline entries followed directly by one checksum byte, with no padding between
    /// them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SizedTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public TableEntry[] Entries;

        public byte Checksum;
    }

    /// <summary>
    /// A single eight-byte double tagged as indicated airspeed in knots.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AirspeedReading
    {
        [DataDescription("Airspeed indicated", "knots")]
        public double Value;
    }
}
