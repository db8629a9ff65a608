using System;


using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;

internal partial class DispatchProxy : IPacketCodec
{
    /// <summary>
    /// Groups the device-level operations of the link. Each method fetches its handler by a fixed
    /// key, casts it to the matching private delegate type and invokes it with this instance as the
    /// first argument.
    /// </summary>
    internal sealed class DeviceCalls
    {
        internal void Reset()
        {
            // The handler is looked up on every call, not cached. If the object returned for the
            // key is not a ResetCallback, the cast throws InvalidCastException before anything
            // reaches the device.
            try
            {
                ((DispatchProxy.DeviceCalls.ResetCallback)(object)Module1.Invoke.Invoke(12456)).Invoke(this);
            }
            catch
            {
                // A bare rethrow keeps the original stack trace, so callers see the handler's
                // exception unchanged.
                throw;
            }
        }

        /// <summary>
        /// The result comes entirely from the handler. This method adds no check of its own on a
        /// null or empty name.
        /// </summary>
        internal bool ValidateName(string name)
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.ValidateNameCallback)(object)Module1.Invoke.Invoke(12457)).Invoke(this, name);
            }
            catch
            {
                throw;
            }
        }

        internal bool IsConnected()
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.IsConnectedCallback)(object)Module1.Invoke.Invoke(12458)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        internal bool IsActive()
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.IsActiveCallback)(object)Module1.Invoke.Invoke(12459)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The results come back only through the ref parameters: the handler may replace the
        /// buffer array, and it sets length and success. Callers should read success rather than
        /// assume the buffer was filled.
        /// </summary>
        internal void ReadRequest(byte request, uint value, ref byte[] buffer, ref uint length, ref bool success)
        {
            try
            {
                ((DispatchProxy.DeviceCalls.ReadRequestCallback)(object)Module1.Invoke.Invoke(12460)).Invoke(this, request, value, ref buffer, ref length, ref success);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The buffer is passed by ref, so the handler may swap in a different array. Length is
        /// passed separately and is not checked here against buffer.Length.
        /// </summary>
        internal bool WriteBuffer(ref byte[] buffer, uint length)
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.WriteBufferCallback)(object)Module1.Invoke.Invoke(12461)).Invoke(this, ref buffer, length);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// These two private overloads differ only in the type of the data argument. Overload
        /// resolution picks this byte version for a byte argument, so changing an argument's type
        /// silently switches to the other handler.
        /// </summary>
        private bool SendRequest(byte request, uint value, byte data)
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.SendByteCallback)(object)Module1.Invoke.Invoke(12462)).Invoke(this, request, value, data);
            }
            catch
            {
                throw;
            }
        }

        private bool SendRequest(byte request, uint value, uint data)
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.SendUIntCallback)(object)Module1.Invoke.Invoke(12463)).Invoke(this, request, value, data);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The timeout and policy integers go to the handler as they are, with no range check here.
        /// </summary>
        private bool SetTimeout(int timeout)
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.SetTimeoutCallback)(object)Module1.Invoke.Invoke(12464)).Invoke(this, timeout);
            }
            catch
            {
                throw;
            }
        }

        private bool SetPolicy(int policy)
        {
            try
            {
                return ((DispatchProxy.DeviceCalls.SetPolicyCallback)(object)Module1.Invoke.Invoke(12465)).Invoke(this, policy);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so readers of the label need no null check.
        /// </summary>
        public string DeviceLabel = "";

        public DeviceCalls()
        {
        }

        /// <summary>
        /// The members keep their implicit values 0 to 3, in the same order as WinUSB's pipe-type
        /// enumeration. Reordering them would change the values the handlers receive.
        /// </summary>
        internal enum PipeType
        {
            UsbdPipeTypeControl,
            UsbdPipeTypeIsochronous,
            UsbdPipeTypeBulk,
            UsbdPipeTypeInterrupt
        }

        /// <summary>
        /// Holds the fields of a USB control setup packet, with each 16-bit field split into a low
        /// and a high byte. For example, a value of 0x0102 is stored as ValueLow = 0x02 and
        /// ValueHigh = 0x01. Direction is kept alongside these fields.
        /// </summary>
        internal struct SetupPacket
        {
            internal byte RequestType;

            internal byte Request;

            internal byte ValueLow;

            internal byte ValueHigh;

            internal byte IndexLow;

            internal byte IndexHigh;

            internal byte LengthLow;

            internal byte LengthHigh;

            internal byte Direction;
        }

        /// <summary>
        /// Carries an open pipe handle, an unmanaged buffer pointer and the address of the pipe
        /// (interface, alternate setting, endpoint). The struct only holds the pointer and handle;
        /// it does not free or dispose either one.
        /// </summary>
        internal struct PipeHandleInfo
        {
            internal Microsoft.Win32.SafeHandles.SafeFileHandle Handle;

            internal nint Buffer;

            internal byte PipeId;

            internal byte InterfaceIndex;

            internal byte AlternateSetting;

            internal byte Endpoint;

            internal uint Length;
        }

        internal struct PipeDescriptor
        {
            internal DispatchProxy.DeviceCalls.PipeType Type;

            internal byte PipeId;

            internal ushort MaximumPacketSize;

            internal byte Interval;
        }

        /// <summary>
        /// Pack = 1 stops padding between fields. That places Length at offset 0, DescriptorType at
        /// 1, UsbVersion at 2, VendorId at 4 and ProductId at 6, for a total size of 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct DeviceDescriptor
        {
            internal byte Length;

            internal byte DescriptorType;

            internal ushort UsbVersion;

            internal ushort VendorId;

            internal ushort ProductId;
        }

        /// <summary>
        /// Starts at 1 so the values run 1 to 7 in the order of WinUSB's pipe policy numbers. The
        /// upper-case names are kept as they are, and inserting a member would shift every later
        /// value.
        /// </summary>
        internal enum PipePolicy
        {
            SHORT_PACKET_TERMINATE = 1,
            AUTO_CLEAR_STALL,
            PIPE_TRANSFER_TIMEOUT,
            IGNORE_SHORT_PACKETS,
            ALLOW_PARTIAL_READS,
            AUTO_FLUSH,
            RAW_IO
        }

        /// <summary>
        /// Starts at 1; 0 is not a named speed.
        /// </summary>
        internal enum DeviceSpeed
        {
            UsbLowSpeed = 1,
            UsbFullSpeed,
            UsbHighSpeed
        }

        /// <summary>
        /// All fields are single bytes except TotalLength, which is a ushort.
        /// </summary>
        internal struct IsoPipeDescriptor
        {
            internal byte Length;

            internal byte DescriptorType;

            internal ushort TotalLength;

            internal byte InterfaceCount;

            internal byte ConfigurationValue;

            internal byte ConfigurationIndex;

            internal byte Attributes;

            internal byte MaxPower;
        }

        /// <summary>
        /// The signature of each delegate must match the handler registered under its key exactly,
        /// including the ref parameters. Otherwise the cast in the matching method fails at run
        /// time.
        /// </summary>
        private delegate void ResetCallback(DispatchProxy.DeviceCalls target);

        private delegate bool ValidateNameCallback(DispatchProxy.DeviceCalls target, string name);

        private delegate bool IsConnectedCallback(DispatchProxy.DeviceCalls target);

        private delegate bool IsActiveCallback(DispatchProxy.DeviceCalls target);

        private delegate void ReadRequestCallback(DispatchProxy.DeviceCalls target, byte request, uint value, ref byte[] buffer, ref uint length, ref bool success);

        private delegate bool WriteBufferCallback(DispatchProxy.DeviceCalls target, ref byte[] buffer, uint length);

        private delegate bool SendByteCallback(DispatchProxy.DeviceCalls target, byte request, uint value, byte data);

        private delegate bool SendUIntCallback(DispatchProxy.DeviceCalls target, byte request, uint value, uint data);

        private delegate bool SetTimeoutCallback(DispatchProxy.DeviceCalls target, int timeout);

        private delegate bool SetPolicyCallback(DispatchProxy.DeviceCalls target, int policy);
    }

    /// <summary>
    /// Pipe queries forward to handlers in the same way as the device calls. The Status field is
    /// not updated by any of the methods shown.
    /// </summary>
    private class PipeHelper
    {
        internal DispatchProxy.UsbStatus.PipeStatus Status;

        internal bool IsPipeValid(Microsoft.Win32.SafeHandles.SafeFileHandle handle)
        {
            try
            {
                return ((DispatchProxy.PipeHelper.IsPipeValidCallback)(object)Module1.Invoke.Invoke(12466)).Invoke(this, handle);
            }
            catch
            {
                throw;
            }
        }

        internal string GetPipeName(Microsoft.Win32.SafeHandles.SafeFileHandle handle)
        {
            try
            {
                return ((DispatchProxy.PipeHelper.GetPipeNameCallback)(object)Module1.Invoke.Invoke(12467)).Invoke(this, handle);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The status is returned by value as a struct, so changing it does not affect Status.
        /// </summary>
        internal DispatchProxy.UsbStatus.PipeStatus GetPipeStatus(Microsoft.Win32.SafeHandles.SafeFileHandle handle)
        {
            try
            {
                return ((DispatchProxy.PipeHelper.GetPipeStatusCallback)(object)Module1.Invoke.Invoke(12468)).Invoke(this, handle);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NoInlining keeps this constructor as a separate method at every call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PipeHelper()
        {
        }

        internal class OverlappedOperations
        {
            /// <summary>
            /// Takes three handles and a raw buffer pointer. The pointer is passed on without any
            /// size information, so the handler must already know how large the buffer is.
            /// </summary>
            internal void CopyOverlapped(Microsoft.Win32.SafeHandles.SafeFileHandle deviceHandle, Microsoft.Win32.SafeHandles.SafeFileHandle readHandle, Microsoft.Win32.SafeHandles.SafeFileHandle writeHandle, nint buffer)
            {
                try
                {
                    ((DispatchProxy.PipeHelper.OverlappedOperations.CopyOverlappedCallback)(object)Module1.Invoke.Invoke(12469)).Invoke(this, deviceHandle, readHandle, writeHandle, buffer);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Both arguments are ref, so the handler fills in the caller's own NativeOverlapped
            /// and pointer variables. The caller must keep these alive and in place while the I/O
            /// is outstanding.
            /// </summary>
            internal void PrepareOverlapped(ref System.Threading.NativeOverlapped overlapped, ref nint buffer)
            {
                try
                {
                    ((DispatchProxy.PipeHelper.OverlappedOperations.PrepareOverlappedCallback)(object)Module1.Invoke.Invoke(12470)).Invoke(this, ref overlapped, ref buffer);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Pending and success are reported separately. A call that returns with pending set
            /// has not completed, and the buffer may not yet hold the data.
            /// </summary>
            internal void ReadOverlapped(Microsoft.Win32.SafeHandles.SafeFileHandle deviceHandle, Microsoft.Win32.SafeHandles.SafeFileHandle readHandle, Microsoft.Win32.SafeHandles.SafeFileHandle writeHandle, ref bool pending, ref byte[] buffer, ref bool success)
            {
                try
                {
                    ((DispatchProxy.PipeHelper.OverlappedOperations.ReadOverlappedCallback)(object)Module1.Invoke.Invoke(12471)).Invoke(this, deviceHandle, readHandle, writeHandle, ref pending, ref buffer, ref success);
                }
                catch
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public OverlappedOperations()
            {
            }

            private delegate void CopyOverlappedCallback(DispatchProxy.PipeHelper.OverlappedOperations target, Microsoft.Win32.SafeHandles.SafeFileHandle deviceHandle, Microsoft.Win32.SafeHandles.SafeFileHandle readHandle, Microsoft.Win32.SafeHandles.SafeFileHandle writeHandle, nint buffer);

            private delegate void PrepareOverlappedCallback(DispatchProxy.PipeHelper.OverlappedOperations target, ref System.Threading.NativeOverlapped overlapped, ref nint buffer);

            private delegate void ReadOverlappedCallback(DispatchProxy.PipeHelper.OverlappedOperations target, Microsoft.Win32.SafeHandles.SafeFileHandle deviceHandle, Microsoft.Win32.SafeHandles.SafeFileHandle readHandle, Microsoft.Win32.SafeHandles.SafeFileHandle writeHandle, ref bool pending, ref byte[] buffer, ref bool success);
        }

        internal class ByteBufferOperations
        {
            /// <summary>
            /// The data array is passed without a length, so the whole array is the unit handed to
            /// the handler.
            /// </summary>
            internal bool WriteBytes(byte[] data, Microsoft.Win32.SafeHandles.SafeFileHandle handle)
            {
                try
                {
                    return ((DispatchProxy.PipeHelper.ByteBufferOperations.WriteBytesCallback)(object)Module1.Invoke.Invoke(12472)).Invoke(this, data, handle);
                }
                catch
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ByteBufferOperations()
            {
            }

            private delegate bool WriteBytesCallback(DispatchProxy.PipeHelper.ByteBufferOperations target, byte[] data, Microsoft.Win32.SafeHandles.SafeFileHandle handle);
        }

        private delegate bool IsPipeValidCallback(DispatchProxy.PipeHelper target, Microsoft.Win32.SafeHandles.SafeFileHandle handle);

        private delegate string GetPipeNameCallback(DispatchProxy.PipeHelper target, Microsoft.Win32.SafeHandles.SafeFileHandle handle);

        private delegate DispatchProxy.UsbStatus.PipeStatus GetPipeStatusCallback(DispatchProxy.PipeHelper target, Microsoft.Win32.SafeHandles.SafeFileHandle handle);
    }

    /// <summary>
    /// Handler signatures for the outer class. Each one takes the instance first and returns its
    /// results through ref parameters, with the bool return reporting whether the call succeeded.
    /// </summary>
    private delegate bool ITryReadFormat(DispatchProxy target, ref string first);

    private delegate bool ITryReadAlias(DispatchProxy target, ref string first);

    private delegate bool ITryReadFlag(DispatchProxy target, ref byte first);

    private delegate bool ITryReadMode(DispatchProxy target, ref byte first);

    private delegate bool ITryReadPriority(DispatchProxy target, ref byte first);

    private delegate bool ITryWriteRegister(DispatchProxy target, ref byte first, ref byte second, ref byte third);

    private delegate bool ITryReadRegister(DispatchProxy target, ref byte first);

    private delegate bool ITryReadEnabled(DispatchProxy target, ref bool first);

    private delegate bool ITryReadInverted(DispatchProxy target, ref bool first);

    private delegate bool ITryReadOffset(DispatchProxy target, ref byte first);

    /// <summary>
    /// Holds counters as int fields. They can overflow past int.MaxValue if they are never reset.
    /// </summary>
    private struct PipeStatistics
    {
        public int BytesRead;

        public int BytesWritten;

        public int ErrorCount;

        public int RetryCount;

        public int TimeoutCount;

        public ushort MinimumPacketSize;

        public ushort MaximumPacketSize;
    }

    private delegate void IStartHandler(DispatchProxy target);

    private delegate bool ReadFourBufferCallback(DispatchProxy target, ref byte[] first, ref byte[] second, ref byte[] third, ref byte[] fourth);

    private delegate bool ReadTwoBufferCallback(DispatchProxy target, ref byte[] first, ref byte[] second);

    private delegate bool ReadTwoBufferAltCallback(DispatchProxy target, ref byte[] first, ref byte[] second);

    private delegate bool IsFourByteMatchHandler(DispatchProxy target, byte first, byte second, byte third, byte fourth);

    private delegate bool IsSixFlagMatchHandler(DispatchProxy target, byte first, bool second, byte third, byte fourth, byte fifth, byte sixth);

    private delegate bool IsEightFlagMatchHandler(DispatchProxy target, byte first, bool second, byte third, byte fourth, byte fifth, byte sixth, byte seventh, byte eighth);

    private delegate bool IsBytePairMatchHandler(DispatchProxy target, byte first, byte second);

    private delegate bool IsBytePairWithThirdMatchHandler(DispatchProxy target, byte first, byte second, byte third);

    private delegate bool IsLowBytePairMatchHandler(DispatchProxy target, byte first, byte second);

    private delegate bool IsLowBytePairWithThirdMatchHandler(DispatchProxy target, byte first, byte second, byte third);

    private delegate bool ByteRefCallback(DispatchProxy target, ref byte first);

    private delegate bool ITryReadEntry(DispatchProxy target, ref string first, ref byte second, ref bool third);

    private delegate bool ITryReadEntryName(DispatchProxy target, ref string first, ref byte second);

    private delegate bool ITryWriteBlock(DispatchProxy target, byte first, byte second, byte third, byte fourth);

    private delegate bool ITryWriteWord(DispatchProxy target, byte first, byte second);

    private delegate bool ITryWriteTriple(DispatchProxy target, byte first, byte second, byte third);

    private delegate bool ITryWriteCommand(DispatchProxy target, byte first);

    private delegate bool ByteRefAltCallback(DispatchProxy target, ref byte first);

    private delegate bool ByteRefSecondCallback(DispatchProxy target, ref byte first);

    private delegate bool ByteRefThirdCallback(DispatchProxy target, ref byte first);

    private delegate bool ITrySelectPin(DispatchProxy target, byte first);

    private delegate bool ITryReadPinData(DispatchProxy target, byte first, ref byte[] second);

    private delegate bool ByteRefFourthCallback(DispatchProxy target, ref byte first);

    private delegate bool ByteRefBufferCallback(DispatchProxy target, ref byte first, ref byte[] second);

    private delegate bool ITryWriteConfigFull(DispatchProxy target, byte first, ref byte second, ref byte third, ref byte fourth, ref byte fifth);

    private delegate bool ITryWriteConfigPair(DispatchProxy target, byte first, ref byte second);

    private delegate bool ITryWriteConfigTriple(DispatchProxy target, byte first, ref byte second, ref byte third);

    private delegate bool ITryWriteSetting(DispatchProxy target, byte first, byte second, byte third);

    private delegate bool ITryWriteSettingQuad(DispatchProxy target, byte first, byte second, byte third, byte fourth);

    private delegate bool ITryWriteValue(DispatchProxy target, byte first, byte second);

    private delegate bool ITryReadValue(DispatchProxy target, byte first, ref byte second, ref byte third);

    private delegate bool ITryReadValueQuad(DispatchProxy target, byte first, ref byte second, ref byte third, ref byte fourth);

    private delegate bool ITryReadCounterValue(DispatchProxy target, byte first, ref byte second);

    private delegate bool ITryReadBlocks(DispatchProxy target, ref byte[] first, ref byte[] second, ref byte[] third, ref byte[] fourth);

    private delegate bool ByteRefFifthCallback(DispatchProxy target, ref byte first);

    private delegate bool ByteRefSixthCallback(DispatchProxy target, ref byte first);

    private delegate void ILogWriter(DispatchProxy target, string first);

    private delegate bool IsByteMatchQuaternaryHandler(DispatchProxy target, byte first);

    private delegate int GetByteCodeHandler(DispatchProxy target, byte first);

    private delegate bool IsByteBoolMatchHandler(DispatchProxy target, byte first, bool second);

    private delegate bool IsNoArgMatchHandler(DispatchProxy target);

    private delegate bool IsNoArgMatchAltHandler(DispatchProxy target);

    private delegate bool IsClosedCallback(DispatchProxy target);

    private delegate bool ReadTwoBufferBetaCallback(DispatchProxy target, ref byte[] first, ref byte[] second);

    private delegate bool ReadThreeBufferCallback(DispatchProxy target, ref byte[] first, ref byte[] second, ref byte[] third);

    private delegate bool ReadTwoBufferGammaCallback(DispatchProxy target, ref byte[] first, ref byte[] second);

    private delegate bool ReadThreeBufferAltCallback(DispatchProxy target, ref byte[] first, ref byte[] second, ref byte[] third);

    private delegate bool SendByteRefAltCallback(DispatchProxy target, byte first, ref byte second);

    private delegate bool IsSingleByteMatchHandler(DispatchProxy target, byte first);

    private delegate bool ReadIntRefCallback(DispatchProxy target, byte first, ref int second);

    private delegate bool ReadIntArrayCallback(DispatchProxy target, ref int[] first);

    private delegate bool ReadIntArrayAltCallback(DispatchProxy target, ref int[] first);

    private delegate bool ReadIntArrayBetaCallback(DispatchProxy target, ref int[] first);

    private delegate bool ReadIntArrayGammaCallback(DispatchProxy target, ref int[] first);

    private delegate bool ReadIntArrayDeltaCallback(DispatchProxy target, ref int[] first);

    private delegate bool SendByteRefQuadCallback(DispatchProxy target, byte first, ref byte second, ref byte third, ref byte fourth);

    private delegate bool SendByteRefTrioCallback(DispatchProxy target, byte first, ref byte second, ref byte third);

    private delegate bool SendByteRefDuoCallback(DispatchProxy target, byte first, ref byte second, ref byte third);

    private delegate bool IsByteMatchSecondaryHandler(DispatchProxy target, byte first);

    private delegate bool IsBytePairSecondaryHandler(DispatchProxy target, byte first, byte second);

    private delegate bool ByteRefSeventhCallback(DispatchProxy target, ref byte first);

    private delegate bool ByteRefPairCallback(DispatchProxy target, ref byte first, ref byte second);

    private delegate bool IsBytePairTertiaryHandler(DispatchProxy target, byte first, byte second);

    private delegate bool IsBytePairWithIntHandler(DispatchProxy target, byte first, byte second, int third);

    private delegate bool ByteRefPairSecondCallback(DispatchProxy target, ref byte first, ref byte second);

    private delegate bool ByteRefPairIntCallback(DispatchProxy target, ref byte first, ref byte second, ref int third);

    private delegate bool ReadUIntRefCallback(DispatchProxy target, ref uint first);

    private delegate bool ReadIntArrayEpsilonCallback(DispatchProxy target, ref int[] first);

    private delegate bool ReadByteArrayCallback(DispatchProxy target, ref byte[] first);

    private delegate bool ReadByteArrayAltCallback(DispatchProxy target, ref byte[] first);

    private delegate bool IsByteMatchTertiaryHandler(DispatchProxy target, byte first);

    private delegate bool IsAvailableCallback(DispatchProxy target);

    private delegate bool SendByteBoolRefCallback(DispatchProxy target, byte first, ref bool second);

    private delegate int GetIntCallback(DispatchProxy target);

    private delegate bool IsEnabledCallback(DispatchProxy target);

    private delegate bool SendByteStringCallback(DispatchProxy target, byte first, string second);

    private delegate bool IsFourByteMatchAltHandler(DispatchProxy target, byte first, byte second, byte third, byte fourth);

    private delegate bool SendByteRefOnlyCallback(DispatchProxy target, byte first, ref byte second);

    private delegate bool SendByteStringRefCallback(DispatchProxy target, byte first, ref string second);

    private delegate bool SendTwoByteRefCallback(DispatchProxy target, byte first, byte second, ref byte third, ref byte fourth);

    private delegate bool ReadIntRefOnlyCallback(DispatchProxy target, ref int first);

    private delegate bool ReadBoolArrayCallback(DispatchProxy target, ref bool[] first);

    private delegate bool SendByteStringRefAltCallback(DispatchProxy target, byte first, ref string second);

    private delegate bool SendByteStringAltCallback(DispatchProxy target, byte first, string second);

    private delegate bool ReadBoolArrayBuffersCallback(DispatchProxy target, ref bool[] first, ref byte[] second, ref byte[] third, ref byte[] fourth);

    private delegate bool ReadBoolArrayFiveCallback(DispatchProxy target, ref bool[] first, ref byte[] second, ref byte[] third, ref byte[] fourth, ref byte[] fifth);

    private delegate bool ReadBoolArrayBuffersAltCallback(DispatchProxy target, ref bool[] first, ref byte[] second, ref byte[] third, ref byte[] fourth);

    private delegate bool ReadBoolArrayFiveAltCallback(DispatchProxy target, ref bool[] first, ref byte[] second, ref byte[] third, ref byte[] fourth, ref byte[] fifth);
}
