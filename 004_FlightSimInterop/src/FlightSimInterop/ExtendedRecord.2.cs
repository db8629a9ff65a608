/*
 * Packed fixed-layout record that mixes version, flag and checksum words, enum-typed fields,
 * counters and retry settings, a position, motion values and a trailing payload array, so the
 * whole record can be marshaled as one contiguous block.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    /// <summary>
    /// Pack = 1 leaves no gaps, so every field's offset is the sum of the sizes of the fields
    /// before it; inserting or reordering a field moves all later offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ExtendedRecord
    {
        public uint Version;
        public uint Flags;
        public uint Reserved;
        public ApproachFlags Origin;
        public OwnerRef Owner;
        public TargetRef Target;
        public int LeftIndex;
        public int RightIndex;
        public uint Checksum;

        public double Weight;
        public uint Serial;
        public PlaybackMode Mode;
        public double Scale;
        public double Offset;
        public PatternDeparture Range;
        public CategoryCode Category;

        public StatusCode Status;
        public TrafficPatternLeg Kind;
        public int GroupCount;
        public int GroupLimit;
        public int BatchSize;
        public int QueueDepth;
        public int MaxRetries;
        public int RetryCount;
        public int RetryDelay;

        public double Latitude;
        public double Longitude;
        public double Altitude;

        public int Heading;
        public ChannelId Channel;
        public ConfirmationState Sink;
        public ConfirmState Confirmation;
        public GroundClearanceState Bounds;
        public int Sequence;

        public double Velocity;
        public double Acceleration;
        public double Jerk;

        /// <summary>
        /// The marshaler treats this as an inline array of exactly one struct element; the
        /// attribute names Checksum as the length member and RecordType as the element type.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.Struct)]
        [PayloadTypeAttribute(LengthMember = nameof(Checksum), ElementType = typeof(RecordType))]
        public object[] Payload;
    }
}
