/*
 * Defines data structs for the bridge: two with sequential, one-byte-packed layouts whose field
 * order and size are fixed, and one ordinary record of a flight item's fields.
 */
#pragma warning disable 1591

using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;

using file = System.IO.File;

using ObdeTro;
using GalveVio;

namespace FlightSimInterop {
    /// <summary>
    /// Five 4-byte fields with no padding give a 20-byte layout: X at offset 0, Y at 4, Z at 8,
    /// Status at 12 and Timestamp at 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PositionPacket {
        public float PositionX;
        public float PositionY;
        public float PositionZ;
        public int Status;
        public uint Timestamp;
    }

    internal struct FlightRecord {
        public int Id;
        public int ParentId;
        public int GroupId;
        public byte Kind;
        public string Name;
        public string Title;
        public string Description;
        public bool IsEnabled;
        public bool IsVisible;
        public byte Category;
        public byte Channel;
        public byte Flags;
        public byte[] Data;
        public byte Level;
        public byte Priority;
        public bool IsLocked;
    }

    /// <summary>
    /// Packing places the fields back to back in 22 bytes: the channels at 0–7, the biases at 8–13,
    /// the mode bytes at 14 and 15, and the three words at 16, 18 and 20.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct HardwareStatus {
        public ushort ChannelA;
        public ushort ChannelB;
        public ushort ChannelC;
        public ushort ChannelD;
        public short BiasX;
        public short BiasY;
        public short BiasZ;
        public byte ModeA;
        public byte ModeB;
        public ushort LowWord;
        public ushort MidWord;
        public ushort HighWord;
    }
}
