/*
 * Byte-packed sequential record that mixes uint and Int32 counters, doubles and fields of project
 * enum types, and ends in an array of items. The FieldLabel attribute on RecordItems names
 * RecordKey as its SizeField and RecordItem as its ItemType.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    /// <summary>
    /// Pack = 1 leaves no padding, so each field starts right after the previous one, and the
    /// offsets also depend on the underlying types of the enum fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TelemetryRecord
    {
        public uint RecordSize;
        public uint RecordVersion;
        public uint RecordFlags;
        public ClearanceFlags RecordSource;
        public NavMode RecordNavMode;
        public AtcAircraftState RecordCategory;
        public Int32 RecordStartIndex;
        public Int32 RecordEndIndex;
        public uint RecordKey;
        public double RecordWeight;
        public uint RecordBatch;
        public ApproachState RecordMode;
        public double RecordOffset;
        public double RecordScale;
        public RecordGroupKind RecordGroup;
        public ParkingType RecordParking;
        public ParkingType2 RecordUnit;
        public RecordLabelKind RecordLabel;
        public Int32 RecordCountA;
        public Int32 RecordCountB;
        public Int32 RecordCountC;
        public Int32 RecordCountD;
        public Int32 RecordCountE;
        public Int32 RecordCountF;
        public Int32 RecordCountG;
        public double RecordValueA;
        public double RecordValueB;
        public double RecordValueC;
        public Int32 RecordIndex;
        public ProcessRecord RecordDetailA;
        public DetailState RecordDetailB;
        public ConfirmationState RecordDetailC;
        public ClearanceState RecordDetailD;
        public Int32 RecordCountH;
        public double RecordMeasureA;
        public double RecordMeasureB;
        public double RecordMeasureC;
        /// <summary>
        /// The marshaler sees this as a one-element inline array of structs, while FieldLabel
        /// separately points at RecordKey.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.Struct)]

        [FieldLabel(SizeField = nameof(RecordKey), ItemType = typeof(RecordItem))]
        public object[] RecordItems;
    }
}
