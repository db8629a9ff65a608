/*
 * Declares the enums and fixed-layout structs that carry data between managed code and native or
 * wire formats. The enums cover camera views, a numbered set of drawing commands, parse outcomes,
 * message-timeout flags, load modes and change flags. The structs come in two kinds. Sequential
 * Pack = 1 structs place their fields back to back with no padding. Explicit-layout drive records
 * pin each field to a byte offset after a six-byte header slot. Because those offsets and sizes
 * fix the byte image, changing a field type or offset changes every field after it.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightDataBridge
{
    /// <summary>
    /// Every member has an explicit value from 0 to 8, so the numbers do not depend on the order of
    /// declaration.
    /// </summary>
    internal enum CameraType
    {
        OBJECT_PANEL = 0,
        OBJECT_VIRTUAL = 1,
        OBJECT_CENTER = 2,
        OBJECT_PILOT = 3,
        TOWER = 4,
        FIXED = 5,
        WORLD_OBJECT = 6,
        LATLONALT_ORTHOGONAL = 7,
        OBJECT_AI_VIRTUAL = 8,
    }

    /// <summary>
    /// The command numbers run without gaps from 0 to 30. None is 0, which is also the value of an
    /// uninitialized field of this type.
    /// </summary>
    internal enum GraphicsCommand
    {
        None = 0,
        BeginControl = 1,
        EndControl = 2,
        Clear = 3,
        DrawArc = 4,
        DrawEllipse = 5,
        DrawImage = 6,
        DrawLine = 7,
        DrawLines = 8,
        DrawPath = 9,
        DrawRectangle = 10,
        DrawString = 11,
        FillEllipse = 12,
        FillPath = 13,
        FillPie = 14,
        FillPolygon = 15,
        FillRectangle = 16,
        ResetClip = 17,
        ResetTransform = 18,
        Restore = 19,
        RotateTransform = 20,
        Save = 21,
        ScaleTransform = 22,
        SetClip = 23,
        TranslateTransform = 24,
        SetTextRenderingHint = 25,
        SetSmoothingMode = 26,
        SetPixelOffsetMode = 27,
        SetInterpolationMode = 28,
        SetCompositingQuality = 29,
        SetCompositingMode = 30,
    }

    /// <summary>
    /// Parsed is 0, so default(ParseResult) reads as Parsed, not as a failure.
    /// </summary>
    internal enum ParseResult
    {
        Parsed = 0,
        NotParsed = 1,
        InvalidFormat = 2,
    }

    /// <summary>
    /// With Pack = 1 the six doubles take offsets 0 through 40. SimOnGround sits at 48 and
    /// IndicatedAirspeed at 52, for 56 bytes in total. Each attribute pairs a field with a variable
    /// name and unit string, and the field order fixes where each value lands.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PlaneStateData
    {
        [SimVarInfo("Plane Latitude", "degrees")]
        public double Latitude;
        [SimVarInfo("Plane Longitude", "degrees")]
        public double Longitude;
        [SimVarInfo("Plane Altitude", "feet")]
        public double Altitude;
        [SimVarInfo("Plane Pitch Degrees", "degrees")]
        public double PitchDegrees;
        [SimVarInfo("Plane Bank Degrees", "degrees")]
        public double BankDegrees;
        [SimVarInfo("Plane heading Degrees magnetic", "degrees")]
        public double MagneticHeadingDegrees;
        [SimVarInfo("Sim on ground", "bool")]
        public uint SimOnGround;
        [SimVarInfo("Airspeed indicated", "knots")]
        public uint IndicatedAirspeed;
    }

    /// <summary>
    /// Pack = 1 places Value directly after the four-byte Index, with no alignment gap.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IndexedValue
    {
        public int Index;
        public IndexedPayload Value;
    }

    /// <summary>
    /// The struct holds three unsigned ints packed into 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct UIntTriplet
    {
        public uint First;
        public uint Second;
        public uint Third;
    }

    /// <summary>
    /// SMTO_NORMAL is zero, so it means no other flag is set. The nonzero members are distinct bits
    /// that can be OR-ed together.
    /// </summary>
    [Flags]
    internal enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0u,
        SMTO_BLOCK = 1u,
        SMTO_ABORTIFHUNG = 2u,
        SMTO_NOTIMEOUTIFNOTHUNG = 8u,
    }

    internal enum LoadMode
    {
        Ignore = 0,
        Load = 1,
    }

    /// <summary>
    /// CHANGED and TAGGED are separate bits, so a value of 3 means both are set. DEFAULT means
    /// neither.
    /// </summary>
    [Flags]
    internal enum ChangeState
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
    }

    /// <summary>
    /// Offsets 0 to 5 are left to the header. Each flag is marshaled as a single byte (U1), not the
    /// default four-byte BOOL. The sixteen flags therefore fill offsets 6 to 21, and 6 + 16 = 22
    /// matches Size.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveStatusWord
    {
        [FieldOffset(0)]
        private RecordHeader head;
        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Ready_to_switch_on;
        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switched_on;
        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Operation_enabled;
        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault;
        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Voltage_enabled;
        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Quick_stop;
        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switch_on_disabled;
        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Warning;
        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_specific;
        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Remote;
        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Target_reached;
        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Internal_Limit_active;
        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Setpoint_acknowledge;
        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Following_error;
        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;
        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;
    }

    /// <summary>
    /// The offsets leave 11 bytes for bits (6 to 16) and 2 for the short at 17. After that come
    /// 4-byte fields at 19, 23, 27 and so on up to 55, and 55 + 4 = 59 matches Size. Most fields
    /// sit at odd, unaligned offsets, so moving any one of them shifts the image the other side
    /// expects.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 59)]
    public struct DriveParameters
    {
        [FieldOffset(0)]
        public RecordHeader head;
        [FieldOffset(6)]
        public AircraftControlState bits;
        [FieldOffset(17)]
        public short TrimSpeed;
        [FieldOffset(19)]
        public float TorqueScale;
        [FieldOffset(23)]
        public int PositionSetpoint;
        [FieldOffset(27)]
        public int TargetVelocity;
        [FieldOffset(31)]
        public float Frequency;
        [FieldOffset(35)]
        public float T_Amplitude;
        [FieldOffset(39)]
        public int T_DifferenceWeakener;
        [FieldOffset(43)]
        public int P_Amplitude;
        [FieldOffset(47)]
        public float TorqueCoefficient;
        [FieldOffset(51)]
        public int static_band;
        [FieldOffset(55)]
        public int dynamic_band;
    }
}
