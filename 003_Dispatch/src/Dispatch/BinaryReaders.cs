/*
 * Reads a binary scene format back into objects. The public ParseBytes entry point and the list
 * and item readers forward to delegates obtained from Module1.Invoke, while the generic helpers
 * below read data directly. Each list opens with an int32 count that ReadCount validates, followed
 * by that many items. Fixed-layout items are copied straight from bytes through MemoryHelper.
 * Polymorphic items are read by peeking a leading int32 key, looking its type up in a key-to-type
 * table, and marshaling the bytes into a new instance of that type.
 */
namespace Dispatch
{
    static class BinaryReaders
    {
        /// <summary>
        /// Like every wrapper here, it fetches an object from Module1.Invoke.Invoke with a fixed
        /// integer key, casts it to the delegate type of matching name and calls it; an object of
        /// another type makes the cast throw InvalidCastException, and the bare rethrow passes any
        /// exception on with its stack trace intact.
        /// </summary>
        public static SceneData ParseBytes(byte[] r) { try { return ((ParseBytesDelegate)(Module1.Invoke.Invoke(3814)))(r); } catch { throw; } }

        static System.Collections.Generic.List<byte[]> ReadByteArrays(System.IO.BinaryReader r) { try { return ((ReadByteArraysDelegate)(Module1.Invoke.Invoke(3815)))(r); } catch { throw; } }

        static System.Collections.Generic.List<Binding> ReadFirstList(System.IO.BinaryReader r) { try { return ((ReadFirstListDelegate)(Module1.Invoke.Invoke(3816)))(r); } catch { throw; } }

        static System.Collections.Generic.List<PathRef> ReadSecondList(System.IO.BinaryReader r) { try { return ((ReadSecondListDelegate)(Module1.Invoke.Invoke(3817)))(r); } catch { throw; } }

        static PathRef ReadSecondItem(System.IO.BinaryReader r) { try { return ((ReadSecondItemDelegate)(Module1.Invoke.Invoke(3818)))(r); } catch { throw; } }

        static Binding ReadFirstItem(System.IO.BinaryReader r) { try { return ((ReadFirstItemDelegate)(Module1.Invoke.Invoke(3819)))(r); } catch { throw; } }

        static Binding ReadFirstItemB(System.IO.BinaryReader r) { try { return ((ReadFirstItemBDelegate)(Module1.Invoke.Invoke(3820)))(r); } catch { throw; } }

        static Binding ReadFirstItemC(System.IO.BinaryReader r) { try { return ((ReadFirstItemCDelegate)(Module1.Invoke.Invoke(3821)))(r); } catch { throw; } }

        static Binding ReadFirstItemD(System.IO.BinaryReader r) { try { return ((ReadFirstItemDDelegate)(Module1.Invoke.Invoke(3822)))(r); } catch { throw; } }

        static Binding ReadFirstItemE(System.IO.BinaryReader r) { try { return ((ReadFirstItemEDelegate)(Module1.Invoke.Invoke(3823)))(r); } catch { throw; } }

        static PathAddMode ReadThirdItem(System.IO.BinaryReader r) { try { return ((ReadThirdItemDelegate)(Module1.Invoke.Invoke(3824)))(r); } catch { throw; } }

        static PathAddMode ReadThirdItemB(System.IO.BinaryReader r) { try { return ((ReadThirdItemBDelegate)(Module1.Invoke.Invoke(3825)))(r); } catch { throw; } }

        static PathAddMode ReadThirdItemC(System.IO.BinaryReader r) { try { return ((ReadThirdItemCDelegate)(Module1.Invoke.Invoke(3826)))(r); } catch { throw; } }

        static System.Collections.Generic.List<AssetRecord> ReadFourthList(System.IO.BinaryReader r) { try { return ((ReadFourthListDelegate)(Module1.Invoke.Invoke(3827)))(r); } catch { throw; } }

        static System.Collections.Generic.List<Pen2> ReadFifthList(System.IO.BinaryReader r) { try { return ((ReadFifthListDelegate)(Module1.Invoke.Invoke(3828)))(r); } catch { throw; } }

        static Pen2 ReadFifthItem(System.IO.BinaryReader r) { try { return ((ReadFifthItemDelegate)(Module1.Invoke.Invoke(3829)))(r); } catch { throw; } }

        static AssetRecord ReadFourthItem(System.IO.BinaryReader r) { try { return ((ReadFourthItemDelegate)(Module1.Invoke.Invoke(3830)))(r); } catch { throw; } }

        /// <summary>
        /// Reads the int32 count that opens a list and rejects counts that cannot fit. On a
        /// seekable stream, the count times the smallest item size must not exceed the bytes left:
        /// with 10 items of at least 8 bytes and 50 bytes remaining, 80 &gt; 50 and it throws. The
        /// product is computed in long so a count near int.MaxValue cannot overflow, and a
        /// minItemSize below 1 is treated as 1. On a non-seekable stream only the sign is checked.
        /// </summary>
        static int ReadCount(System.IO.BinaryReader r, int minItemSize)
        {
            var c = r.ReadInt32();
            if (c < 0)
                throw new System.IO.InvalidDataException("Negative element count.");
            var s = r.BaseStream;
            if (s.CanSeek && (long)c * System.Math.Max(1, minItemSize) > s.Length - s.Position)
                throw new System.IO.InvalidDataException("Element count exceeds remaining data.");
            return c;
        }

        static System.Collections.Generic.List<R> ReadStructList<R>(System.IO.BinaryReader r)
        {
            // On a seekable stream, bounding the count by the item size first keeps the capacity
            // given to the List constructor from reserving more than the data could fill.
            var c = ReadCount(r, MemoryHelper.SizeOf<R>());
            var v = new System.Collections.Generic.List<R>(c);
            for (int i = 0; i < c; i++)
                v.Add(ReadStruct<R>(r));

            return v;
        }

        /// <summary>
        /// Copies exactly SizeOf&lt;R&gt; bytes into an R; a short read means the stream ended
        /// mid-item, so it throws rather than decoding a partial value. Taking a reference to the
        /// first byte requires R to have a nonzero size.
        /// </summary>
        static R ReadStruct<R>(System.IO.BinaryReader r)
        {
            var size = MemoryHelper.SizeOf<R>();
            var bytes = r.ReadBytes(size);
            if (bytes.Length < size)
                throw new System.IO.EndOfStreamException();
            ref var r0 = ref bytes[0];
            return MemoryHelper.ReadFrom<R>(ref r0);
        }

        static System.Collections.Generic.List<R> ReadMarshaledList<R>(System.IO.BinaryReader r, System.Collections.Generic.Dictionary<int, System.Type> lookup)
        {
            // Four is the minimum item size for the bound check because ReadMarshaled reads each
            // item's int32 type key from the item's own bytes.
            var c = ReadCount(r, sizeof(int));
            var v = new System.Collections.Generic.List<R>(c);
            for (int i = 0; i < c; i++)
                v.Add(ReadMarshaled<R>(r, lookup));

            return v;
        }

        static R ReadMarshaled<R>(System.IO.BinaryReader r, System.Collections.Generic.Dictionary<int, System.Type> lookup)
        {
            // Peeks the type key and steps back four bytes so the key is read again as the start
            // of the structure. Setting Position needs a seekable stream, and a key missing from
            // lookup throws KeyNotFoundException. For example, key 2 with BrushTypes selects
            // BrushType2, and Marshal.SizeOf of that type is read starting at the key's position.
            var key = r.ReadInt32();
            r.BaseStream.Position -= 4;
            var type = lookup[key];
            return ReadMarshaled<R>(r, type);
        }

        /// <summary>
        /// Reads Marshal.SizeOf(type) bytes, pins them and lets PtrToStructure fill a newly created
        /// instance in place. Because the instance is filled in place, each type must be a class
        /// with sequential or explicit layout and a public parameterless constructor. It must also
        /// be assignable to R, or the final cast throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static unsafe R ReadMarshaled<R>(System.IO.BinaryReader r, System.Type type)
        {
            var size = System.Runtime.InteropServices.Marshal.SizeOf(type);
            var bytes = r.ReadBytes(size);
            if (bytes.Length < size)
                throw new System.IO.EndOfStreamException();
            fixed (byte* a1 = bytes)
            {
                var box = System.Activator.CreateInstance(type);
                System.Runtime.InteropServices.Marshal.PtrToStructure((System.IntPtr)a1, box);
                return (R)box;
            }
        }

        /// <summary>
        /// Key-to-type table of the shape ReadMarshaled takes as lookup; when passed there, the
        /// int32 heading an item picks its type, here from keys 1 to 3.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<int, System.Type> BrushTypes = new System.Collections.Generic.Dictionary<int, System.Type>
        {
            { 1, typeof(FillBrush) },
            { 2, typeof(BrushType2) },
            { 3, typeof(BrushType3) },
        };
        /// <summary>
        /// Keys 2 and 8 have no entry, so an item headed by either would throw at ReadMarshaled's
        /// dictionary lookup.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<int, System.Type> ElementTypes = new System.Collections.Generic.Dictionary<int, System.Type>
        {
            { 1, typeof(ElementType1) },
            { 3, typeof(ElementType3) },
            { 4, typeof(ElementType4) },
            { 5, typeof(ElementType5) },
            { 6, typeof(ElementType6) },
            { 7, typeof(ElementType7) },
            { 9, typeof(ElementType9) },
            { 10, typeof(ElementType10) },
            { 11, typeof(ElementType11) },
            { 12, typeof(ElementType12) }
        };
        /// <summary>
        /// Covers every key from 1 to 30; the entries are listed out of key order, which a
        /// Dictionary ignores.
        /// </summary>
        static readonly System.Collections.Generic.Dictionary<int, System.Type> CommandTypes = new System.Collections.Generic.Dictionary<int, System.Type>
        {
            { 3, typeof(Command3) },
            { 1, typeof(Command1) },
            { 2, typeof(ResetTransformCommand) },
            { 4, typeof(Command4) },
            { 5, typeof(Command5) },
            { 7, typeof(Command7) },
            { 6, typeof(Command6) },
            { 8, typeof(Command8) },
            { 9, typeof(Command9) },
            { 10, typeof(Command10) },
            { 11, typeof(Command11) },
            { 12, typeof(Command12) },
            { 13, typeof(Command13) },
            { 14, typeof(Command14) },
            { 15, typeof(Command15) },
            { 16, typeof(Command16) },
            { 17, typeof(SaveStateCommand) },
            { 18, typeof(RestoreStateCommand) },
            { 19, typeof(Command19) },
            { 20, typeof(Command20) },
            { 21, typeof(Command21) },
            { 22, typeof(Command22) },
            { 23, typeof(Command23) },
            { 24, typeof(Command24) },
            { 25, typeof(Command25) },
            { 26, typeof(Command26) },
            { 27, typeof(Command27) },
            { 28, typeof(Command28) },
            { 29, typeof(Command29) },
            { 30, typeof(Command30) }
        };
        /// <summary>
        /// Unlike the other three tables, this field is not readonly, so the reference can be
        /// replaced at run time.
        /// </summary>
        static System.Collections.Generic.Dictionary<int, System.Type> RecordTypes = new System.Collections.Generic.Dictionary<int, System.Type>
        {
            { 1, typeof(RecordType1) },
            { 2, typeof(RecordType2) }
        };

        /// <summary>
        /// Delegate types that the Module1.Invoke results are cast to, one per wrapper method
        /// above, each with that method's parameter and return types.
        /// </summary>
        delegate SceneData ParseBytesDelegate(byte[] _);
        delegate System.Collections.Generic.List<byte[]> ReadByteArraysDelegate(System.IO.BinaryReader _);
        delegate System.Collections.Generic.List<Binding> ReadFirstListDelegate(System.IO.BinaryReader _);
        delegate System.Collections.Generic.List<PathRef> ReadSecondListDelegate(System.IO.BinaryReader _);
        delegate PathRef ReadSecondItemDelegate(System.IO.BinaryReader _);
        delegate Binding ReadFirstItemDelegate(System.IO.BinaryReader _);
        delegate Binding ReadFirstItemBDelegate(System.IO.BinaryReader _);
        delegate Binding ReadFirstItemCDelegate(System.IO.BinaryReader _);
        delegate Binding ReadFirstItemDDelegate(System.IO.BinaryReader _);
        delegate Binding ReadFirstItemEDelegate(System.IO.BinaryReader _);
        delegate PathAddMode ReadThirdItemDelegate(System.IO.BinaryReader _);
        delegate PathAddMode ReadThirdItemBDelegate(System.IO.BinaryReader _);
        delegate PathAddMode ReadThirdItemCDelegate(System.IO.BinaryReader _);
        delegate System.Collections.Generic.List<AssetRecord> ReadFourthListDelegate(System.IO.BinaryReader _);
        delegate System.Collections.Generic.List<Pen2> ReadFifthListDelegate(System.IO.BinaryReader _);
        delegate Pen2 ReadFifthItemDelegate(System.IO.BinaryReader _);
        delegate AssetRecord ReadFourthItemDelegate(System.IO.BinaryReader _);
    }
}
