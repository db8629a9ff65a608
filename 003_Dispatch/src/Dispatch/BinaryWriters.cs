/*
 * Writes scene data to bytes, with generic helpers that mirror BinaryReaders' ReadStruct and
 * ReadMarshaled. The public Serialize(SceneRegistry) entry point and most per-type writers forward
 * to delegates from Module1.Invoke. Fixed-layout structs are written through MemoryHelper and
 * layout-marshaled values through Marshal. A list is written by opening a PrefixedWriter, which
 * emits a zero int32 placeholder and records where the payload starts. The items are then written
 * while being counted, and the final count goes to SetCount, because a sequence's length is known
 * only after enumeration.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    static class BinaryWriters
    {
        /// <summary>
        /// Placeholder count that PrefixedWriter writes before a list's items are known.
        /// </summary>
        internal const int EmptyCount = 0;
        internal const int Signature = 1178882640;

        /// <summary>
        /// Starts a count-prefixed list at the writer's current position; PrefixedWriter's
        /// constructor does the writing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PrefixedWriter BeginPrefixed(System.IO.BinaryWriter r) { return new PrefixedWriter(r); }

        /// <summary>
        /// As with the readers, each wrapper casts the object Module1.Invoke.Invoke returns for a
        /// fixed key to its delegate type and calls it, rethrowing any exception unchanged.
        /// </summary>
        public static byte[] Serialize(SceneRegistry r) { try { return ((SerializeDelegate)(Module1.Invoke.Invoke(3831)))(r); } catch { throw; } }

        static void Serialize(SceneRegistry r, System.IO.BinaryWriter s) { try { ((WriteValueDelegate)(Module1.Invoke.Invoke(3832)))(r, s); } catch { throw; } }

        static void WriteByteArrays(System.Collections.Generic.IEnumerable<byte[]> r, System.IO.BinaryWriter s) { try { ((WriteByteArraysDelegate)(Module1.Invoke.Invoke(3833)))(r, s); } catch { throw; } }

        static void Serialize(System.Collections.Generic.IEnumerable<PathRef> r, System.IO.BinaryWriter s) { try { ((WriteSecondSeqDelegate)(Module1.Invoke.Invoke(3834)))(r, s); } catch { throw; } }

        /// <summary>
        /// Serializes one struct by copying its SizeOf&lt;R&gt; bytes through MemoryHelper into a
        /// new buffer, the counterpart of BinaryReaders.ReadStruct; R must have a nonzero size
        /// because the copy targets the first element.
        /// </summary>
        static void WriteStruct<R>(R r, System.IO.BinaryWriter s) where R : struct
        {
            var w = new byte[MemoryHelper.SizeOf<R>()];
            MemoryHelper.WriteTo<R>(ref w[0], r);
            s.Write(w);
        }

        /// <summary>
        /// Counts while writing because the sequence is enumerated only once and its length is not
        /// known up front. For three 8-byte items, the stream gets the 4-byte placeholder then 24
        /// bytes, and SetCount receives 3. An empty sequence leaves only the placeholder and passes
        /// 0.
        /// </summary>
        static void WriteStruct<R>(System.Collections.Generic.IEnumerable<R> r, System.IO.BinaryWriter s) where R : struct
        {
            var d = BeginPrefixed(s);
            var c = 0;
            foreach (var c0 in r)
            {
                c++;
                WriteStruct<R>(c0, s);
            }
            d.SetCount(c);
        }

        /// <summary>
        /// Sizes the buffer from the runtime object r, pins it and lets StructureToPtr lay r out in
        /// it. The false argument means nothing previously in the buffer is freed, which fits a
        /// freshly zeroed array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static unsafe void WriteMarshaled<R>(R r, System.IO.BinaryWriter s)
        {
            var w = new byte[Marshal.SizeOf<R>(r)];
            fixed (byte* a1 = w)
            {
                Marshal.StructureToPtr<R>(r, (System.IntPtr)a1, false);
            }
            s.Write(w);
        }

        /// <summary>
        /// Uses the same placeholder-then-count pattern as the struct list, but each item is
        /// written at its own marshaled size, so items of different runtime types may differ in
        /// length.
        /// </summary>
        static void WriteMarshaled<R>(System.Collections.Generic.IEnumerable<R> r, System.IO.BinaryWriter s)
        {
            var d = BeginPrefixed(s);
            var c = 0;
            foreach (var c0 in r)
            {
                c++;
                WriteMarshaled<R>(c0, s);
            }
            d.SetCount(c);
        }

        static void Serialize(System.Collections.Generic.IEnumerable<Pen2> r, System.IO.BinaryWriter s) { try { ((WriteFifthSeqDelegate)(Module1.Invoke.Invoke(3835)))(r, s); } catch { throw; } }

        static void Serialize(System.Collections.Generic.IEnumerable<AssetRecord> r, System.IO.BinaryWriter s) { try { ((WriteFourthSeqDelegate)(Module1.Invoke.Invoke(3836)))(r, s); } catch { throw; } }

        static void Serialize(Pen2 r, System.IO.BinaryWriter s) { try { ((WriteFifthDelegate)(Module1.Invoke.Invoke(3837)))(r, s); } catch { throw; } }

        static void Serialize(AssetRecord r, System.IO.BinaryWriter s) { try { ((WriteFourthDelegate)(Module1.Invoke.Invoke(3838)))(r, s); } catch { throw; } }

        /// <summary>
        /// Forwards the wrapped Value; the overload called is chosen at compile time from Value's
        /// declared type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Serialize(PathRef r, System.IO.BinaryWriter s) { Serialize(r.Value, s); }

        static void Serialize(System.Collections.Generic.List<PathAddMode> r, System.IO.BinaryWriter s) { try { ((WriteThirdListDelegate)(Module1.Invoke.Invoke(3839)))(r, s); } catch { throw; } }

        static void Serialize(PathAddMode r, System.IO.BinaryWriter s) { try { ((WriteThirdDelegate)(Module1.Invoke.Invoke(3840)))(r, s); } catch { throw; } }

        static void Serialize(ElementType6 r, System.IO.BinaryWriter s) { try { ((WriteSixthDelegate)(Module1.Invoke.Invoke(3841)))(r, s); } catch { throw; } }

        static void Serialize(ElementType5 r, System.IO.BinaryWriter s) { try { ((WriteSeventhDelegate)(Module1.Invoke.Invoke(3842)))(r, s); } catch { throw; } }

        static void Serialize(System.Collections.Generic.List<Binding> r, System.IO.BinaryWriter s) { try { ((WriteThirdListBDelegate)(Module1.Invoke.Invoke(3843)))(r, s); } catch { throw; } }

        static void Serialize(Binding r, System.IO.BinaryWriter s) { try { ((WriteThirdItemDelegate)(Module1.Invoke.Invoke(3844)))(r, s); } catch { throw; } }

        static void Serialize(Command15 r, System.IO.BinaryWriter s) { try { ((WriteEighthDelegate)(Module1.Invoke.Invoke(3845)))(r, s); } catch { throw; } }

        static void Serialize(Command11 r, System.IO.BinaryWriter s) { try { ((WriteNinthDelegate)(Module1.Invoke.Invoke(3846)))(r, s); } catch { throw; } }

        static void Serialize(Command8 r, System.IO.BinaryWriter s) { try { ((WriteTenthDelegate)(Module1.Invoke.Invoke(3847)))(r, s); } catch { throw; } }

        /// <summary>
        /// Tracks one count-prefixed list. It is a mutable struct, so SetCount and Finish take it
        /// by ref, and any change they make reaches the caller's variable rather than a copy.
        /// Finishing a copy of a PrefixedWriter would leave the original untouched.
        /// </summary>
        struct PrefixedWriter
        {
            private readonly System.IO.BinaryWriter baseWriter;

            /// <summary>
            /// Stream position just after the count placeholder, which is the first byte of the
            /// list's items.
            /// </summary>
            private long payloadStart;

            public System.IO.BinaryWriter BaseWriter { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return baseWriter; } }

            public long PayloadStart { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return payloadStart; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { payloadStart = value; } }

            /// <summary>
            /// The this() call zeroes all fields first, which C# requires before the PayloadStart
            /// setter can be called inside the struct constructor. Reading BaseStream.Position
            /// needs a stream that reports its position.
            /// </summary>
            public PrefixedWriter(System.IO.BinaryWriter r) : this()
            {
                baseWriter = r;
                r.Write((int)EmptyCount);
                PayloadStart = r.BaseStream.Position;
            }

            public void SetCount(int r) { try { ((SetCountDelegate)(Module1.Invoke.Invoke(3848)))(ref this, r); } catch { throw; } }

            public void Finish() { try { ((FinishDelegate)(Module1.Invoke.Invoke(3849)))(ref this); } catch { throw; } }

            delegate void SetCountDelegate(ref PrefixedWriter _, int __);
            delegate void FinishDelegate(ref PrefixedWriter _);
        }

        delegate byte[] SerializeDelegate(SceneRegistry _);
        delegate void WriteValueDelegate(SceneRegistry _, System.IO.BinaryWriter __);
        delegate void WriteByteArraysDelegate(System.Collections.Generic.IEnumerable<byte[]> _, System.IO.BinaryWriter __);
        delegate void WriteSecondSeqDelegate(System.Collections.Generic.IEnumerable<PathRef> _, System.IO.BinaryWriter __);
        delegate void WriteFifthSeqDelegate(System.Collections.Generic.IEnumerable<Pen2> _, System.IO.BinaryWriter __);
        delegate void WriteFourthSeqDelegate(System.Collections.Generic.IEnumerable<AssetRecord> _, System.IO.BinaryWriter __);
        delegate void WriteFifthDelegate(Pen2 _, System.IO.BinaryWriter __);
        delegate void WriteFourthDelegate(AssetRecord _, System.IO.BinaryWriter __);
        delegate void WriteThirdListDelegate(System.Collections.Generic.List<PathAddMode> _, System.IO.BinaryWriter __);
        delegate void WriteThirdDelegate(PathAddMode _, System.IO.BinaryWriter __);
        delegate void WriteSixthDelegate(ElementType6 _, System.IO.BinaryWriter __);
        delegate void WriteSeventhDelegate(ElementType5 _, System.IO.BinaryWriter __);
        delegate void WriteThirdListBDelegate(System.Collections.Generic.List<Binding> _, System.IO.BinaryWriter __);
        delegate void WriteThirdItemDelegate(Binding _, System.IO.BinaryWriter __);
        delegate void WriteEighthDelegate(Command15 _, System.IO.BinaryWriter __);
        delegate void WriteNinthDelegate(Command11 _, System.IO.BinaryWriter __);
        delegate void WriteTenthDelegate(Command8 _, System.IO.BinaryWriter __);
    }
}
