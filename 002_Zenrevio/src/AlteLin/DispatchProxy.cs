using System;

namespace AlteLin
{
#pragma warning disable
    internal partial class DispatchProxy : IPacketCodec
    {
        /// <summary>
        /// Every member below works the same way. It looks up a delegate by a fixed integer key,
        /// casts it to the delegate type for that member, and calls it with this instance as the
        /// first argument. The keys run in order from 12211 to 12298, one per member, in the order
        /// the members appear. Changing a key or a delegate type breaks the pairing. The cast then
        /// throws InvalidCastException at the call, not at build time.
        /// </summary>
        public virtual bool CheckByteBlockAlt(byte command, byte index, byte[] data)
        {
            // The catch block only rethrows with a bare throw, which keeps the original stack
            // trace. Callers therefore see exactly what the resolved delegate threw, and no
            // exception is wrapped or swallowed here.
            try
            {
                // The cast is unchecked until run time. If the lookup returns null, the cast
                // succeeds and the call then throws NullReferenceException.
                return ((BytePairBufferAltCallback)Module1.Invoke.Invoke(12211))(this, command, index, data);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as the member above, with one more byte ahead of the buffer. The argument
        /// order passed on must match the delegate's parameter order exactly.
        /// </summary>
        public virtual bool TryProcessByteTripleWithBuffer(byte command, byte index, byte value, byte[] data)
        {
            try
            {
                return ((ByteTripleBufferAltCallback)Module1.Invoke.Invoke(12212))(this, command, index, value, data);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All three arguments are by reference, so the delegate may replace the caller's array and
        /// change the command and length. Callers should read them again after the call rather than
        /// keep earlier copies.
        /// </summary>
        public virtual bool TryReadByteBlockPair(ref byte command, ref byte[] data, ref byte length)
        {
            try
            {
                // The ref arguments are passed straight through, so a write made by the delegate
                // is visible to the caller even if it later throws.
                return ((ByteBufferStateHandler)Module1.Invoke.Invoke(12213))(this, ref command, ref data, ref length);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryProcessSingleByte(byte value)
        {
            try
            {
                return ((ByteApplyCallback)Module1.Invoke.Invoke(12214))(this, value);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryAdvanceState()
        {
            try
            {
                return ((AdvanceStateHandler)Module1.Invoke.Invoke(12215))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryResetState()
        {
            try
            {
                return ((FinishAltCallback)Module1.Invoke.Invoke(12216))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The array is passed by reference, so the caller's variable may end up pointing at a
        /// different array, or at null, after the call.
        /// </summary>
        public virtual bool TryReadByteBuffer(ref byte command, ref byte[] data)
        {
            try
            {
                return ((ByteBufferReadHandler)Module1.Invoke.Invoke(12217))(this, ref command, ref data);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The value is by reference and is only as meaningful as the returned flag. What it holds
        /// when the result is false is decided by the delegate.
        /// </summary>
        public virtual bool TryReadNextByte(ref byte value)
        {
            try
            {
                return ((ByteReadHandler)Module1.Invoke.Invoke(12218))(this, ref value);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool IsComplete()
        {
            try
            {
                return ((CompleteOperationHandler)Module1.Invoke.Invoke(12219))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool IsAborted()
        {
            try
            {
                return ((FinishSessionHandler)Module1.Invoke.Invoke(12220))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadPendingByte(ref byte value)
        {
            try
            {
                return ((ByteRefProbeCallback)Module1.Invoke.Invoke(12221))(this, ref value);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool IsPaused()
        {
            try
            {
                return ((FlushBufferHandler)Module1.Invoke.Invoke(12222))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool IsDisposed()
        {
            try
            {
                return ((CloseChannelHandler)Module1.Invoke.Invoke(12223))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The command goes in by value, and the four bytes come back by reference, in the same
        /// order as the parameters.
        /// </summary>
        public virtual bool TryReadQuadRef(byte command, ref byte first, ref byte second, ref byte third, ref byte fourth)
        {
            try
            {
                return ((ByteFiveRefCallback)Module1.Invoke.Invoke(12224))(this, command, ref first, ref second, ref third, ref fourth);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool CompareBytesThird(byte first, byte second)
        {
            try
            {
                return ((BytePairHandler)Module1.Invoke.Invoke(12225))(this, first, second);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadLastByte(ref byte value)
        {
            try
            {
                return ((ByteRefHandler)Module1.Invoke.Invoke(12226))(this, ref value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This member and the next both had a blank line after the return inside the try. It has
        /// no effect on behaviour.
        /// </summary>
        public virtual bool TryReadByteOut(byte command, ref byte value)
        {
            try
            {
                return ((ByteExchangeHandler)Module1.Invoke.Invoke(12227))(this, command, ref value);

            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadBufferOut(byte command, ref byte[] data)
        {
            try
            {
                return ((ByteArrayReadHandler)Module1.Invoke.Invoke(12228))(this, command, ref data);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This member's delegate type differs from the one behind TryReadBufferOut, though the
        /// signatures match. Each key has to stay paired with its own type.
        /// </summary>
        public virtual bool TryReadBufferAlt(byte command, ref byte[] data)
        {
            try
            {
                return ((ByteArrayWriteHandler)Module1.Invoke.Invoke(12229))(this, command, ref data);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool CompareBytesFourth(byte first, byte second)
        {
            try
            {
                return ((BytePairNotifyCallback)Module1.Invoke.Invoke(12230))(this, first, second);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadByteAlt(byte command, ref byte value)
        {
            try
            {
                return ((ByteRefNotifyCallback)Module1.Invoke.Invoke(12231))(this, command, ref value);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySetByteFlag(byte flag)
        {
            try
            {
                return ((ByteFlagHandler)Module1.Invoke.Invoke(12232))(this, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryQueryStatus()
        {
            try
            {
                return ((ReadyAltCallback)Module1.Invoke.Invoke(12233))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadBufferWithCount(ref byte[] data, ref byte count)
        {
            try
            {
                return ((BufferCountHandler)Module1.Invoke.Invoke(12234))(this, ref data, ref count);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryValidateState()
        {
            try
            {
                return ((StartCallback)Module1.Invoke.Invoke(12235))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryCommitChanges()
        {
            try
            {
                return ((CommitChangesHandler)Module1.Invoke.Invoke(12236))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryRollbackChanges()
        {
            try
            {
                return ((PauseCallback)Module1.Invoke.Invoke(12237))(this);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool CheckByteSimple(byte value)
        {
            try
            {
                return ((ByteSetCallback)Module1.Invoke.Invoke(12238))(this, value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both arrays are passed by value here. The delegate can still change their elements, but
        /// it cannot replace the caller's arrays.
        /// </summary>
        public virtual bool TryReadBufferIntArray(byte[] data, int[] values)
        {
            try
            {
                return ((ByteArrayIntArrayCallback)Module1.Invoke.Invoke(12239))(this, data, values);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The delegate may replace the buffer and both int arrays, and it sets the count. The
        /// count and array lengths are not checked against each other here.
        /// </summary>
        public virtual bool TryReadBufferIntArrays(ref byte[] data, ref int[] first, ref int[] second, ref int count)
        {
            try
            {
                return ((ArrayIndexCallback)Module1.Invoke.Invoke(12240))(this, ref data, ref first, ref second, ref count);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ColorRgb is passed by reference. The delegate may read or overwrite the caller's value
        /// in place, with no copy made.
        /// </summary>
        public virtual bool TryReadBits(ref ColorRgb color)
        {
            try
            {
                return ((RecordCallback)Module1.Invoke.Invoke(12241))(this, ref color);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteBits(ref ColorRgb color)
        {
            try
            {
                return ((RecordAltCallback)Module1.Invoke.Invoke(12242))(this, ref color);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This is the only member that returns a string. What comes back, including null, comes
        /// straight from the delegate.
        /// </summary>
        public virtual string GetDebugText()
        {
            try
            {
                return ((NameQueryCallback)Module1.Invoke.Invoke(12243))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The native handle is passed through unchanged. Who owns it, and whether it is released,
        /// is left to the delegate and the caller.
        /// </summary>
        public virtual bool TryProcessNativeHandle(nint handle)
        {
            try
            {
                return ((HandleCallback)Module1.Invoke.Invoke(12244))(this, handle);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadDescriptor(ref PanelLayout2 layout)
        {
            try
            {
                return ((DescriptorCallback)Module1.Invoke.Invoke(12245))(this, ref layout);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Whether a second release of the same handle is allowed is not guarded here. Any such
        /// check lives in the delegate.
        /// </summary>
        public virtual bool TryReleaseNativeHandle(nint handle)
        {
            try
            {
                return ((HandleAltCallback)Module1.Invoke.Invoke(12246))(this, handle);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteDescriptor(ref PanelLayout2 layout)
        {
            try
            {
                return ((DescriptorAltCallback)Module1.Invoke.Invoke(12247))(this, ref layout);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The step is a byte, so one call can move by at most 255. Larger moves need repeated
        /// calls.
        /// </summary>
        public virtual bool TryAdvanceRead(ref PacketHeader2 header, byte step)
        {
            try
            {
                return ((AttributeFlagHandler)Module1.Invoke.Invoke(12248))(this, ref header, step);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryRetreatRead(ref PacketHeader2 header, byte step)
        {
            try
            {
                return ((AttributeClearHandler)Module1.Invoke.Invoke(12249))(this, ref header, step);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The entry is passed by reference, so a flag change made by the delegate lands directly
        /// in the caller's struct.
        /// </summary>
        public virtual bool TrySetEntryFlag(ref EntryCell entry, byte flag)
        {
            try
            {
                return ((EntryFlagHandler)Module1.Invoke.Invoke(12250))(this, ref entry, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryResetEntryFlag(ref EntryCell entry, byte flag)
        {
            try
            {
                return ((EntryResetHandler)Module1.Invoke.Invoke(12251))(this, ref entry, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetEntryFlag(ref EntryCell entry, byte flag)
        {
            try
            {
                return ((EntryGetHandler)Module1.Invoke.Invoke(12252))(this, ref entry, flag);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The start and count are passed on unchecked. A negative value, or a range past the end
        /// of the array, is handled by the delegate.
        /// </summary>
        public virtual bool TrySetEntryRange(ref EntryCell[] entries, int start, int count)
        {
            try
            {
                return ((EntryRangeHandler)Module1.Invoke.Invoke(12253))(this, ref entries, start, count);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryResetEntryRange(ref EntryCell[] entries, int start, int count)
        {
            try
            {
                return ((EntryRangeResetHandler)Module1.Invoke.Invoke(12254))(this, ref entries, start, count);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This is the only member that returns an int computed from an int. It adds no range check
        /// or overflow handling of its own.
        /// </summary>
        public virtual int GetIntCode(int value)
        {
            try
            {
                return ((IndexComputeHandler)Module1.Invoke.Invoke(12255))(this, value);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryGetEntryRange(ref EntryCell[] entries, int start, int count)
        {
            try
            {
                return ((EntryRangeGetHandler)Module1.Invoke.Invoke(12256))(this, ref entries, start, count);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySetSlotFlag(ref KeyBlock slot, byte flag)
        {
            try
            {
                return ((ItemByteCallback)Module1.Invoke.Invoke(12257))(this, ref slot, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryClearSlotFlag(ref KeyBlock slot, byte flag)
        {
            try
            {
                return ((ItemByteAltCallback)Module1.Invoke.Invoke(12258))(this, ref slot, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySetSlotRange(ref KeyBlock[] slots, int start, int count)
        {
            try
            {
                return ((ItemRangeCallback)Module1.Invoke.Invoke(12259))(this, ref slots, start, count);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryClearSlotRange(ref KeyBlock[] slots, int start, int count)
        {
            try
            {
                return ((ItemRangeAltCallback)Module1.Invoke.Invoke(12260))(this, ref slots, start, count);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySetBlockFlag(ref MarshalFlags block, byte flag)
        {
            try
            {
                return ((BlockFlagHandler)Module1.Invoke.Invoke(12261))(this, ref block, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryClearBlockFlag(ref MarshalFlags block, byte flag)
        {
            try
            {
                return ((BlockClearHandler)Module1.Invoke.Invoke(12262))(this, ref block, flag);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The start is a byte while the count is an int, unlike the entry and slot ranges, which
        /// take int starts. Blocks past index 255 cannot be the first block of a range.
        /// </summary>
        public virtual bool TrySetBlockRange(ref MarshalFlags[] blocks, byte start, int count)
        {
            try
            {
                return ((BlockRangeHandler)Module1.Invoke.Invoke(12263))(this, ref blocks, start, count);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryClearBlockRange(ref MarshalFlags[] blocks, byte start, int count)
        {
            try
            {
                return ((BlockRangeClearHandler)Module1.Invoke.Invoke(12264))(this, ref blocks, start, count);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryAdvanceWrite(ref WriteCursor cursor, byte step)
        {
            try
            {
                return ((CursorFlagHandler)Module1.Invoke.Invoke(12265))(this, ref cursor, step);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryRetreatWrite(ref WriteCursor cursor, byte step)
        {
            try
            {
                return ((CursorClearHandler)Module1.Invoke.Invoke(12266))(this, ref cursor, step);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TrySetCounterFlag(ref CounterState counter, byte flag)
        {
            try
            {
                return ((CounterFlagHandler)Module1.Invoke.Invoke(12267))(this, ref counter, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryClearCounterFlag(ref CounterState counter, byte flag)
        {
            try
            {
                return ((CounterClearHandler)Module1.Invoke.Invoke(12268))(this, ref counter, flag);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The record goes by reference and the kind by value, so the delegate decides from the
        /// kind which part of the record to change.
        /// </summary>
        public virtual bool TryApplyTokenValue(ref FlightPlanRecord record, MetadataKind kind)
        {
            try
            {
                return ((MetadataCallback)Module1.Invoke.Invoke(12269))(this, ref record, kind);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This member is private and not virtual, unlike the rest, so subclasses cannot override
        /// it.
        /// </summary>
        char[] DecodeToChars(byte[] data)
        {
            try
            {
                return ((ByteToCharCallback)Module1.Invoke.Invoke(12270))(this, data);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The pointer and length go through as given. Nothing here checks that the memory at the
        /// pointer covers the length.
        /// </summary>
        public virtual bool TryReadAtPointer(nint pointer, int length)
        {
            try
            {
                return ((HandleIndexHandler)Module1.Invoke.Invoke(12271))(this, pointer, length);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteAtPointer(nint pointer, int length)
        {
            try
            {
                return ((HandleIndexClearHandler)Module1.Invoke.Invoke(12272))(this, pointer, length);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The offset and length are separate, so the delegate gets the base pointer plus the
        /// bounds. Neither value is validated here.
        /// </summary>
        public virtual bool TryCopyAtPointer(nint pointer, int offset, int length)
        {
            try
            {
                return ((HandleRangeCallback)Module1.Invoke.Invoke(12273))(this, pointer, offset, length);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReportFlag(nint handle, bool flag)
        {
            try
            {
                return ((HandleFlagCallback)Module1.Invoke.Invoke(12274))(this, handle, flag);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadHandleInfo(ref Context context)
        {
            try
            {
                return ((ContextCallback)Module1.Invoke.Invoke(12275))(this, ref context);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteHandleInfo(ref Context context)
        {
            try
            {
                return ((ContextAltCallback)Module1.Invoke.Invoke(12276))(this, ref context);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryLockHandles()
        {
            try
            {
                return ((LockHandlesHandler)Module1.Invoke.Invoke(12277))(this);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Open and close take the frame by reference, so the delegate can store state in it. A
        /// frame from TryOpenStream is expected to reach TryCloseStream still holding that state.
        /// </summary>
        public virtual bool TryOpenStream(ref DeviceFrame frame)
        {
            try
            {
                return ((ItemRecordCallback)Module1.Invoke.Invoke(12278))(this, ref frame);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The delegate type name and the member name point in different directions. The result
        /// means whatever the delegate returns for this key.
        /// </summary>
        public virtual bool IsStreamHandleValid(nint handle)
        {
            try
            {
                return ((HandleCloseHandler)Module1.Invoke.Invoke(12279))(this, handle);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryCloseStream(ref DeviceFrame frame)
        {
            try
            {
                return ((ItemRecordAltCallback)Module1.Invoke.Invoke(12280))(this, ref frame);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool IsStreamOpen(nint handle)
        {
            try
            {
                return ((HandleOnlyAltCallback)Module1.Invoke.Invoke(12281))(this, handle);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadTimestampRecord(ref Channel2 channel)
        {
            try
            {
                return ((ChannelCallback)Module1.Invoke.Invoke(12282))(this, ref channel);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteTimestampRecord(ref Channel2 channel)
        {
            try
            {
                return ((ChannelAltCallback)Module1.Invoke.Invoke(12283))(this, ref channel);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadStreamInfo(ref NameBlock block)
        {
            try
            {
                return ((StreamCallback)Module1.Invoke.Invoke(12284))(this, ref block);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteStreamInfo(ref NameBlock block)
        {
            try
            {
                return ((StreamAltCallback)Module1.Invoke.Invoke(12285))(this, ref block);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReportError(nint handle, DebugCommand command)
        {
            try
            {
                return ((HandleContextBindHandler)Module1.Invoke.Invoke(12286))(this, handle, command);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryOpenSegment(ref ChannelBuffer buffer)
        {
            try
            {
                return ((BufferDescriptorReadHandler)Module1.Invoke.Invoke(12287))(this, ref buffer);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The length is a ushort, so a segment length here is capped at 65535.
        /// </summary>
        public virtual bool TrySetSegmentLength(ref ChannelBuffer buffer, ushort length)
        {
            try
            {
                return ((BufferOffsetHandler)Module1.Invoke.Invoke(12288))(this, ref buffer, length);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryCloseSegment(ref ChannelBuffer buffer)
        {
            try
            {
                return ((BufferDescriptorResetHandler)Module1.Invoke.Invoke(12289))(this, ref buffer);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The index is a byte and the length a ushort, giving at most 256 indexes of up to 65535
        /// each.
        /// </summary>
        public virtual bool TryWriteSegment(ref ChannelBuffer buffer, byte index, ushort length)
        {
            try
            {
                return ((BufferDescriptorRangeHandler)Module1.Invoke.Invoke(12290))(this, ref buffer, index, length);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The request, value and length go by value and the data by reference. The delegate may
        /// return a new array whose size differs from the length asked for.
        /// </summary>
        public virtual bool TryReadPacket(byte request, ushort value, uint length, ref byte[] data)
        {
            try
            {
                return ((PacketCallback)Module1.Invoke.Invoke(12291))(this, request, value, length, ref data);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWritePacket(byte request, ushort value, uint length, ref byte[] data)
        {
            try
            {
                return ((PacketAltCallback)Module1.Invoke.Invoke(12292))(this, request, value, length, ref data);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The count comes back separately from the array. The array may be longer than the count,
        /// so use the count when reading it.
        /// </summary>
        public virtual bool TryReadUnsignedIndexes(ref ushort[] indexes, ref int count)
        {
            try
            {
                return ((UShortArrayCallback)Module1.Invoke.Invoke(12293))(this, ref indexes, ref count);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DateTime is a value type. Because it is passed by reference, the delegate's update
        /// reaches the caller.
        /// </summary>
        public virtual bool TryReadTimestamp(ref DateTime timestamp)
        {
            try
            {
                return ((TimestampCallback)Module1.Invoke.Invoke(12294))(this, ref timestamp);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteTimestamp(ref DateTime timestamp)
        {
            try
            {
                return ((TimestampAltCallback)Module1.Invoke.Invoke(12295))(this, ref timestamp);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryReadIntPair(ref int first, ref int second)
        {
            try
            {
                return ((IntPairReadHandler)Module1.Invoke.Invoke(12296))(this, ref first, ref second);
            }
            catch
            {
                throw;
            }
        }

        public virtual bool TryWriteIntPair(ref int first, ref int second)
        {
            try
            {
                return ((IntPairWriteHandler)Module1.Invoke.Invoke(12297))(this, ref first, ref second);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only an index is passed, with no slot array. Whatever the index refers to is held
        /// outside this class.
        /// </summary>
        public virtual bool TryReleaseSlotIndex(int index)
        {
            try
            {
                return ((IntOnlyCallback)Module1.Invoke.Invoke(12298))(this, index);
            }
            catch
            {
                throw;
            }
        }
    }
#pragma warning restore
}
