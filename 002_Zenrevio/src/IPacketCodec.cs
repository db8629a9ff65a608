/// <summary>
/// This contract is internal, so only code in this assembly can implement or call it. Members can
/// be added or renamed without breaking outside users, but every implementation in the assembly
/// must change in step.
/// </summary>
internal interface IPacketCodec
{
    int GetMaxPacketCount();
    int GetPacketSize();
    int ReadChecksum();
    bool WriteHeader(uint command, byte[] data, byte flags);
    /// <summary>
    /// The defaults of 5000 and false are compiled into each calling site. Changing them here only
    /// affects callers once they are rebuilt. With the defaults, callers must read the returned
    /// bool, because a timeout is not raised as an exception.
    /// </summary>
    bool WaitForData(int timeout = 5000, bool throwOnTimeout = false);
    bool IsConnected();
    bool IsClosed();
    int GetSequenceNumber();
    string[] GetKeys();
    string[] GetNames();
    byte[] GetPayload();
    uint[] GetWords();
    string GetDisplayName();
    string FormatCode(int code);
    string FormatLabel(int code);
    bool TryParseToken(string token);
    bool HasPendingData();
    bool IsReadable();
    bool ValidateName(string name);
    void Flush();
    void Reset();
    ConnectionKind ReadHeader();
    PinCapability GetPinCapability(int pin);
    bool TrySeekOffset(int offset);
    /// <summary>
    /// nint is pointer-sized, 4 bytes in a 32-bit process and 8 in a 64-bit one. Implementations
    /// must not narrow it to int, or addresses would be cut off in 64-bit processes.
    /// </summary>
    bool TrySeekPointer(nint pointer, int offset);
    bool TrySeekRange(int start, int length);
    bool SetLabel(string label);
    void Close();
    void SetTimeout(int timeout);
    bool CanRetry();
    bool IsEmpty();
    int GetFlags();
    int GetStatus();
    /// <summary>
    /// All three values are passed by ref, so an implementation can read the caller's current
    /// values as input and also overwrite them. Callers should not assume the values are unchanged
    /// when this returns false.
    /// </summary>
    bool TryReadIntTriple(ref int first, ref int second, ref int third);
    int GetCounter();
    string GetAddress();
    string GetHostName();
    bool TryReadByte(ref byte value);
    bool TryPeekByte(ref byte value);
    bool TryReadTripleAt(ref int first, ref int second, ref int third);
    bool TryReadString(ref string value);
    bool TryReadFlag(ref byte value);
    bool TryReadPair(ref byte first, ref byte second);
    bool IsMarkerByte(byte value);
    bool TryReadCode(ref byte value);
    bool TryReadStatusByte(ref byte value);
    bool TryReadNamedField(ref string name, ref byte value, ref bool flag);
    bool TryReadNamedByte(ref string name, ref byte value);
    bool WriteQuad(byte first, byte second, byte third, byte fourth);
    bool WritePair(byte first, byte second);
    bool WriteTriple(byte first, byte second, byte third);
    bool WriteByte(byte value);
    bool TryWriteFlag(ref byte value);
    bool ReadFieldSet(byte index, ref byte first, ref byte second, ref byte third, ref byte fourth);
    bool ReadFieldPair(byte index, ref byte value);
    bool ReadFieldTriple(byte index, ref byte first, ref byte second);
    bool WriteFlagsTriple(byte first, byte second, byte third);
    bool WriteFlagsQuad(byte first, byte second, byte third, byte fourth);
    bool WriteFlagsPair(byte first, byte second);
    bool ReadFlagsPair(byte index, ref byte first, ref byte second);
    bool ReadFlagsTriple(byte index, ref byte first, ref byte second, ref byte third);
    bool ReadFlagValue(byte index, ref byte value);
    /// <summary>
    /// The arrays are passed by ref, so an implementation may replace a caller's array with a new
    /// one of a different length, or with null. Callers should re-read the array variables after
    /// the call rather than keep earlier references.
    /// </summary>
    bool TryReadBlocks(ref byte[] first, ref byte[] second, ref byte[] third, ref byte[] fourth);
    /// <summary>
    /// Even on the write side the arrays are passed by ref, so the caller's variables may point to
    /// different arrays afterwards.
    /// </summary>
    bool TryWriteBlocks(ref byte[] first, ref byte[] second, ref byte[] third, ref byte[] fourth);
    bool TryReadBlockPair(ref byte[] first, ref byte[] second);
    bool TryWriteBlockPair(ref byte[] first, ref byte[] second);
    bool WriteChannel(byte channel, byte first, byte second, byte third);
    /// <summary>
    /// This overload and the next both start with channel and enabled, and differ only in taking
    /// four or six trailing bytes. Adding or removing a byte argument at a call site silently picks
    /// the other overload instead of failing to compile.
    /// </summary>
    bool WriteChannel(byte channel, bool enabled, byte first, byte second, byte third, byte fourth);
    bool WriteChannel(byte channel, bool enabled, byte first, byte second, byte third, byte fourth, byte fifth, byte sixth);
    bool ReadRecordPair(byte first, byte second);
    bool ReadRecordTriple(byte first, byte second, byte third);
    bool CheckRecordPair(byte first, byte second);
    bool CheckRecordTriple(byte first, byte second, byte third);
    bool TryReadIndexed(byte index, ref byte value);
    bool IsValidChannel(byte channel);
    bool TryReadCounted(byte index, ref int count);
    bool TryReadIntArray(ref int[] values);
    bool TryWriteIntArray(ref int[] values);
    bool TryCheckIntArray(ref int[] values);
    bool ReadMaskedTriple(byte mask, ref byte first, ref byte second, ref byte third);
    bool ReadMaskedPair(byte mask, ref byte first, ref byte second);
    bool WriteMaskedPair(byte mask, ref byte first, ref byte second);
    bool IsReservedByte(byte value);
    bool TryReadMarker(ref byte value);
    bool CompareBytePair(byte first, byte second);
    bool TryReadBytePair(ref byte first, ref byte second);
    bool TryReadBytePairCounted(ref byte first, ref byte second, ref int count);
    bool CompareBytePairOffset(byte first, byte second, int offset);
    bool ApplyChannelMode(ConfigSection section);
    bool TryReadUInt(ref uint value);
    bool TryReadBuffer(ref byte[] buffer);
    bool TryWriteBuffer(ref byte[] buffer);
    bool TryWriteCounts(ref int[] counts);
    bool IsAckByte(byte value);
    bool IsAlive();
    bool TryReadFlagByte(byte index, ref bool value);
    bool CheckFlagByte(byte value);
    int GetByteCode(byte value);
    bool SetFlagState(byte index, bool state);
    bool IsOpen();
    bool IsBusy();
    bool IsSynced();
    bool TryReadSegmentPair(ref byte[] first, ref byte[] second);
    bool TryWriteSegmentPair(ref byte[] first, ref byte[] second);
    bool TryReadMaskedSegments(ref bool[] mask, ref byte[] first, ref byte[] second, ref byte[] third);
    bool TryWriteMaskedSegments(ref bool[] mask, ref byte[] first, ref byte[] second, ref byte[] third);
    /// <summary>
    /// The sixteen segments are separate parameters rather than one array, so the count is fixed by
    /// the signature. Supporting more or fewer segments means a new member, not a longer array.
    /// </summary>
    bool TryReadSixteenSegments(ref byte[] segment0, ref byte[] segment1, ref byte[] segment2, ref byte[] segment3, ref byte[] segment4, ref byte[] segment5, ref byte[] segment6, ref byte[] segment7, ref byte[] segment8, ref byte[] segment9, ref byte[] segment10, ref byte[] segment11, ref byte[] segment12, ref byte[] segment13, ref byte[] segment14, ref byte[] segment15);
    bool TryWriteSixteenSegments(ref byte[] segment0, ref byte[] segment1, ref byte[] segment2, ref byte[] segment3, ref byte[] segment4, ref byte[] segment5, ref byte[] segment6, ref byte[] segment7, ref byte[] segment8, ref byte[] segment9, ref byte[] segment10, ref byte[] segment11, ref byte[] segment12, ref byte[] segment13, ref byte[] segment14, ref byte[] segment15);
    bool TryReadIndexedCount(byte index, ref int count);
    bool TryReadIndexedByte(byte index, ref byte value);
    bool TryCheckCounts(ref int[] counts);
    int GetRemainingCount();
    bool TryReadUIntRef(ref uint value);
    bool TryWriteUInt(uint value);
    bool CompareBytes(byte first, byte second);
    bool CompareByteToInt(byte first, int second);
    bool TryReadBoolArray(ref bool[] values);
    bool TryWriteBoolArray(ref bool[] values);
    bool TryCheckBoolArray(ref bool[] values);
    bool TryReadBoolFlags(ref bool[] values);
    bool TryWriteBoolFlags(ref bool[] values);
    bool TryCheckBoolFlags(ref bool[] values);
    bool TryReadBufferPair(ref byte[] first, ref byte[] second);
    bool TryReadBufferCounts(ref byte[] buffer, ref int[] counts);
    bool TryReadRecordByte(byte index, ref byte value);
    bool CheckRecordByte(byte value);
    bool CompareRecordBytes(byte first, byte second);
    bool IsRecordZero(byte value);
    bool IsRecordReady();
    bool TryReadRecordName(byte index, ref string name);
    bool WriteRecordName(byte index, string name);
    bool TryReadRecordBlocks(byte index, ref byte[] first, ref byte[] second);
    bool WriteRecordBlocks(byte index, byte value, byte[] first, byte[] second);
    bool WriteRecordText(byte index, string text);
    bool WriteRecordFour(byte first, byte second, byte third, byte fourth);
    bool TryReadRecordValue(byte index, ref byte value);
    bool TryReadRecordText(byte index, ref string text);
    bool TryReadRecordPair(byte first, byte second, ref byte firstValue, ref byte secondValue);
    bool TryReadInt(ref int value);
    bool TryReadBoolRecord(ref bool[] values);
    int GetRecordCount();
    bool TryReadRecordPairBlocks(ref byte[] first, ref byte[] second);
    bool TryReadRecordBlock(ref byte[] block);
    bool TryWriteRecordBlock(ref byte[] block);
    bool TryWriteRecordBlockPair(ref byte[] first, ref byte[] second);
    bool TryCheckRecordBlock(ref byte[] block);
    bool TryReadRecordHeader(ref byte[] header);
    bool TryWriteRecordHeader(ref byte[] header);
    bool TryReadRecordTail(ref byte[] tail);
    bool TryReadRecordTailPair(ref byte[] first, ref byte[] second);
    bool TryWriteRecordTail(ref byte[] tail);
    bool TryCheckRecordTail(ref byte[] tail);
    bool TryReadRecordSpan(ref byte[] span);
    bool TryWriteRecordSpan(ref byte[] span);
    bool TryReadRecordSpanPair(ref byte[] first, ref byte[] second);
    bool TryWriteRecordSpanPair(ref byte[] first, ref byte[] second);
    bool TryCheckRecordSpanPair(ref byte[] first, ref byte[] second);
    bool TryReadRecordChunk(ref byte[] chunk);
    bool TryWriteRecordChunk(ref byte[] first, ref byte[] second);
    bool TryCheckRecordChunk(ref byte[] first, ref byte[] second);
    bool TryReadRecordSlice(ref byte[] first, ref byte[] second);
    bool TryReadTaggedBlocks(ref byte tag, ref byte[] first, ref byte[] second);
    bool TryReadTaggedBlock(ref byte tag, ref byte[] block);
    bool TryReadShortPair(ref ushort first, ref ushort second, ref uint third, ref uint fourth);
    bool TryWriteShortPair(ref ushort first, ref ushort second, ref uint third, ref uint fourth);
    bool TryReadBoolSet(ref bool[] values);
    /// <summary>
    /// The parameter order here matches the write counterpart below, field by field. Keep both
    /// lists in the same order so a state read back can be passed straight to the write call.
    /// </summary>
    bool TryReadSessionState(ref byte first, ref byte second, ref byte third, ref byte[] block1, ref byte[] block2, ref bool[] flags, ref byte[] block3, ref byte[] block4);
    bool TryWriteSessionState(ref byte first, ref byte second, ref byte third, ref byte[] block1, ref byte[] block2, ref bool[] flags, ref byte[] block3, ref byte[] block4);
    /// <summary>
    /// This extends the session state shape with a second flags array and two more blocks at the
    /// end. The first eight parameters keep the same order as the shorter form.
    /// </summary>
    bool TryReadSessionExtended(ref byte first, ref byte second, ref byte third, ref byte[] block1, ref byte[] block2, ref bool[] flags1, ref byte[] block3, ref byte[] block4, ref bool[] flags2, ref byte[] block5, ref byte[] block6);
    bool TryWriteSessionExtended(ref byte first, ref byte second, ref byte third, ref byte[] block1, ref byte[] block2, ref bool[] flags1, ref byte[] block3, ref byte[] block4, ref bool[] flags2, ref byte[] block5, ref byte[] block6);
    bool TryReadSessionBlocks(ref byte first, ref byte second, ref byte third, ref byte fourth, ref byte[] block1, ref byte[] block2, ref byte[] block3, ref byte[] block4, ref byte[] block5, ref byte[] block6);
    bool TryWriteSessionBlocks(ref byte first, ref byte second, ref byte third, ref byte fourth, ref byte[] block1, ref byte[] block2, ref byte[] block3, ref byte[] block4, ref byte[] block5, ref byte[] block6);
    bool TryReadUIntSet(ref bool[] flags, ref uint count, ref uint[] values);
    bool TryReadIntSet(ref bool[] flags, ref int count, ref int[] values);
    bool TryWriteUIntSet(ref bool[] flags, ref uint count, ref uint[] values);
    bool TryCheckUIntSet(ref uint[] values);
    int GetCheckValue();
    bool CheckTriple(byte first, byte second, byte third);
    bool TryReadTripleRef(ref byte first, ref byte second, ref byte third);
    bool IsTrailerValid();
    bool IsHeaderValid();
    bool CheckBytePair(byte first, byte second);
    bool CheckString(string value);
    bool CompareBytesAlt(byte first, byte second);
    bool CheckTripleAlt(byte first, byte second, byte third);
    bool CheckBytesWithBuffer(byte value, byte[] buffer);
    bool IsSeparatorChar(char value);
    bool IsNullByte(byte value);
    int GetIntCode(int value);
    bool WriteFlagFrame(bool firstFlag, byte first, byte second, bool secondFlag, byte third, byte fourth);
    bool TryReadFlagFrame(ref bool firstFlag, ref byte first, ref byte second, ref bool secondFlag, ref byte third, ref byte fourth);
    bool CheckBufferValid(byte[] buffer);
    bool IsFlagSet(bool value);
    bool CheckByteFlag(byte first, byte second, bool flag);
    bool CheckBufferAlt(byte[] buffer);
    bool IsFlagClear(bool value);
    bool CheckByteFlagAlt(byte first, byte second, bool flag);
    bool CheckByteBuffer(byte value, byte[] buffer);
    bool TryReadSingleByte(ref byte value);
    bool CheckElevenBytes(byte b0, byte b1, byte b2, byte b3, byte b4, byte b5, byte b6, byte b7, byte b8, byte b9, byte b10);
    bool CheckByteFlagTriple(byte first, byte second, byte third, bool flag);
    bool TryReadSingleBuffer(ref byte[] buffer);
    bool IsBoolSet(bool value);
    bool TryReadBoolRef(ref bool value);
    bool CheckByteBlock(byte first, byte second, byte[] block);
    bool TryReadByteRef(ref byte value);
    bool CompareBytesPair(byte first, byte second);
    bool TryReadByteBlock(ref byte value, ref byte[] block);
    bool IsReady();
    bool TryReadByteFlags(ref byte value, ref bool[] flags);
    bool TryReadStateByte(ref byte value);
    bool IsComplete();
    bool IsAborted();
    bool TryReadPendingByte(ref byte value);
    bool IsPaused();
    bool IsDisposed();
    bool TryReadQuadRef(byte index, ref byte first, ref byte second, ref byte third, ref byte fourth);
    bool CompareBytesThird(byte first, byte second);
    bool TryReadLastByte(ref byte value);
    bool TryReadByteOut(byte index, ref byte value);
    bool TryReadBufferOut(byte index, ref byte[] buffer);
    bool TryReadBufferAlt(byte index, ref byte[] buffer);
    bool CompareBytesFourth(byte first, byte second);
    bool TryReadByteAlt(byte index, ref byte value);
    bool IsFlagEnabled(bool value);
    bool CheckByteBlockAlt(byte first, byte second, byte[] block);
    bool TryReadByteBlockPair(ref byte first, ref byte[] block, ref byte second);
    bool TryReadBoolOut(ref bool value);
    bool CheckBufferRange(byte[] buffer, int offset, int length);
    bool TryReadIntBuffer(int index, ref int count, ref byte[] buffer);
    bool CompareBytesFifth(byte first, byte second);
    bool CheckBufferSimple(byte[] buffer);
    bool CheckByteSimple(byte value);
    bool TryReadBufferIntArray(byte[] buffer, int[] values);
    bool TryReadBufferIntArrays(ref byte[] buffer, ref int[] first, ref int[] second, ref int count);
    /// <summary>
    /// The header is passed by ref, so the advanced position is written back into the caller's
    /// variable. The step is a byte, so one call moves at most 255.
    /// </summary>
    bool TryAdvanceRead(ref PacketHeader2 header, byte step);
    bool TryRetreatRead(ref PacketHeader2 header, byte step);
    string GetDebugText();
    /// <summary>
    /// Like the read cursor, the write cursor is updated in place through ref, and one call moves
    /// it by at most 255.
    /// </summary>
    bool TryAdvanceWrite(ref WriteCursor cursor, byte step);
    bool TryRetreatWrite(ref WriteCursor cursor, byte step);
    bool TryReadBits(ref ColorRgb color);
    bool TryWriteBits(ref ColorRgb color);
    bool TryReadAtPointer(nint pointer, int length);
    bool TryWriteAtPointer(nint pointer, int length);
    bool TryCopyAtPointer(nint pointer, int offset, int length);
    bool TryFreePointer(nint pointer);
    /// <summary>
    /// The session record is passed by ref throughout the session members, so each call can update
    /// the caller's copy in place. If the record type is a struct, a copy taken before the call
    /// will not see those changes.
    /// </summary>
    bool TryOpenSession(ref AircraftStateRecord record);
    bool IsSessionByte(byte value);
    bool IsSessionFlag(byte value);
    bool IsSessionOpen();
    bool IsPointerValid(nint pointer);
    bool TryOpenToken(ref TokenBuffer token);
    bool IsTokenHandleOpen(nint handle);
    bool TryCloseSession(ref AircraftStateRecord record);
    bool IsHandleValid(nint handle);
    bool TryResetSession(ref AircraftStateRecord record);
    bool IsHandleClosed(nint handle);
    bool TryFlushSession(ref AircraftStateRecord record);
    bool IsHandleReady(nint handle);
    bool TryCommitSession(ref AircraftStateRecord record);
    bool IsHandleLocked(nint handle);
    bool TryUnlockSession(ref AircraftStateRecord record);
    bool CheckSessionTriple(byte first, byte second, byte third);
    bool CheckSessionTripleAlt(byte first, byte second, byte third);
    bool IsHandleFree(nint handle);
    bool TryDisposeSession(ref AircraftStateRecord record);
    bool IsHandleOpen(nint handle);
    bool TryRenewSession(ref AircraftStateRecord record);
    bool TryScheduleTask(int first, int second, int third, byte flags);
    bool TryWriteToken(ref TokenBuffer token, byte value);
    bool IsTokenHandleValid(nint handle);
    bool TryAcquireSession(ref AircraftStateRecord record);
    bool AreHandlesEqual(nint first, nint second);
    /// <summary>
    /// The record and the key are both passed by ref, so either may be changed by the call.
    /// </summary>
    bool TryBindSessionKey(ref AircraftStateRecord record, ref KeyMaterial key);
    bool IsKeyLoaded();
    bool IsKeyValid();
    bool IsKeyHandle(nint handle);
    bool TryLockSession(ref AircraftStateRecord record);
    bool CompareKeyBytes(byte first, byte second);
    bool CompareKeyBytesAlt(byte first, byte second);
    bool TryExpireSession(ref AircraftStateRecord record);
    bool TryRefreshSession(ref AircraftStateRecord record);
    bool TryConnectEndpoint(nint handle, Endpoint endpoint);
    double GetScaleFactor(int index);
    /// <summary>
    /// The command and both ushort fields are also passed to CheckPacketHeader. Keep the two
    /// parameter lists in the same order so the same values can be passed to both.
    /// </summary>
    bool TryWritePacket(ref PacketState packet, byte command, ushort first, ushort second);
    bool CheckPacketHeader(byte command, ushort first, ushort second);
    bool IsPacketHandleValid(nint handle);
    bool TryReadPacket(ref PacketState packet);
    bool TrySendPacket(ref PacketState packet);
    bool TryFlushPacket(ref PacketState packet);
    bool TryClosePacket(ref PacketState packet);
    bool TryAckPacket(ref PacketState packet);
    bool TryNackPacket(ref PacketState packet);
    bool TryRetryPacket(ref PacketState packet);
    bool TryEnqueuePacket(ref PacketState packet);
    bool TryDequeuePacket(ref PacketState packet);
    bool TryPeekPacket(ref PacketState packet);
    bool TryTagPacket(ref PacketState packet, byte first, byte second);
    bool TryReadPacketBuffer(ref byte[] buffer);
    bool TryCheckPacket(ref PacketState packet);
    bool TryMarkPacket(ref PacketState packet);
    bool TryUnmarkPacket(ref PacketState packet);
    bool TrySealPacket(ref PacketState packet);
    bool TryUnsealPacket(ref PacketState packet);
    bool TryValidatePacket(ref PacketState packet);
    bool TryOpenStream(ref DeviceFrame frame);
    bool IsStreamHandleValid(nint handle);
    bool TryCloseStream(ref DeviceFrame frame);
    bool IsStreamOpen(nint handle);
    bool TryOpenSegment(ref ChannelBuffer segment);
    /// <summary>
    /// The length is a ushort, so one segment length can be at most 65535.
    /// </summary>
    bool TrySetSegmentLength(ref ChannelBuffer segment, ushort length);
    bool TryCloseSegment(ref ChannelBuffer segment);
    bool TryWriteSegment(ref ChannelBuffer segment, byte value, ushort length);
    /// <summary>
    /// The register number is a ushort, while the length is a uint. The buffer is passed by ref, so
    /// an implementation may hand back a different array from the one the caller passed in.
    /// </summary>
    bool TryReadRegister(byte device, ushort register, uint length, ref byte[] buffer);
    /// <summary>
    /// The write form shares the read form's parameter order and also takes the buffer by ref, so
    /// the caller's array variable may be replaced.
    /// </summary>
    bool TryWriteRegister(byte device, ushort register, uint length, ref byte[] buffer);
    bool TryReportError(nint handle, DebugCommand command);
    bool TryReportFlag(nint handle, bool flag);
}
