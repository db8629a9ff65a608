/*
 * Bit flags for frame kinds, stored as a uint so that all 32 bits can be used, including the top
 * bit taken by ResponseFrame; a frame value may combine several flags with bitwise OR.
 */
using System;
namespace App.Codec
{
    [Flags]
    enum FrameKind : uint
    {
        /// <summary>
        /// Zero means no flag is set; HasFlag(Default) is true for every value, so test for
        /// equality instead.
        /// </summary>
        Default = 0x0,

        WrittenFrame = 0x0001,
        SentInTwistedBundler = 0x0002,
        IncomingFrame = 0x0004,
        /// <summary>
        /// 0x0006 is SentInTwistedBundler | IncomingFrame combined, not a bit of its own.
        /// </summary>
        FromExpandedFieldFrame = 0x0006,
        FromIntrospectionRequest = 0x0008,
        OutgoingFrameFromVirtual = 0x0010,
        OutgoingFrameFromErrorResponse = 0x0020,
        NullSerializedFrameProvider = 0x0040,
        IncomingMessageFrame = 0x0080,
        IncomingMessageBodyFrame = 0x0100,
        IncomingResponseFrame = 0x0200,
        OutgoingMessageFrame = 0x0400,
        OutgoingMessageBodyFrame = 0x0800,
        OutgoingResponseFrame = 0x1000,
        DeserializedFrame = 0x2000,
        SerializedFrame = 0x4000,
        UnknownFrame = 0x8000,
        ResponseHeaderFrame = 0x10000,
        ResponseBodyFrame = 0x20000,
        NullBodySerializedFrameProvider = 0x40000,
        NByteBufferFrame = 0x80000,
        ByteBufferFrame = 0x100000,
        BodyWithLengthFrame = 0x200000,
        BodySegmentWithLengthFrame = 0x400000,
        StringFrame = 0x800000,
        BodySegmentWithLengthSerializedFrameProvider = 0x1000000,
        BodyWithLengthSerializedFrameProvider = 0x2000000,
        ByteBufferFrameSerializedFrameProvider = 0x4000000,
        StringFrameSerializedFrameProvider = 0x8000000,
        NullMessageBodySerializedFrameProvider = 0x10000000,
        MessageFrame = 0x20000000,
        MessageBodyFrame = 0x40000000,
        ResponseFrame = 0x80000000,
        /// <summary>
        /// The last four are combinations written in decimal: 36352 is 0x8E00, the bits of
        /// UnknownFrame, OutgoingMessageBodyFrame, OutgoingMessageFrame and IncomingResponseFrame.
        /// </summary>
        OutgoingRequestFrame = 36352,
        OutgoingMultiFrame = 302182720,
        OutgoingClientFrame = 641728512,
        OutgoingBodyMessageFrame = 33685760
    }
}
