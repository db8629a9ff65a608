/*
 * Every field sits at offset 0, so the struct holds one value at a time and reading a field
 * reinterprets whatever bytes the last write left; writing one field overwrites the others. Its
 * size is that of the largest field, at least the eight bytes of DoubleValue. Int32Value and
 * IntValue name the same four bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations 
    {
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    internal struct NativeValueUnion {
        [FieldOffset(0)]
        public SizePair ObjectHandle;
        [FieldOffset(0)]
        public Single FloatValue;
        [FieldOffset(0)]
        public Double DoubleValue;
        [FieldOffset(0)]
        public Int32 Int32Value;
        [FieldOffset(0)]
        public Int32 IntValue;
        [FieldOffset(0)]
        public UInt32 UIntValue;
        [FieldOffset(0)]
        public DeviceVersion BlockHandle;
        [FieldOffset(0)]
        public SlotRecord DelegateHandle;
        [FieldOffset(0)]
        public BoundingBox StringHandle;
        [FieldOffset(0)]
        public IndexedEntry ArrayHandle;
        }
    }
