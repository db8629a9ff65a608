/*
 * Declares the USB-facing half of BufferCodec: native-layout structs for device, setup, interface,
 * pipe and descriptor data, enums for speed, pipe type and pipe policy, and a large set of private
 * delegate signatures. Every method body here passes a fixed integer key to Module1.Invoke.Invoke,
 * casts the returned object to one of these delegate types and calls it with the current instance
 * followed by the method's own arguments. The cast must match the delegate type exactly, so each
 * key and its declared signature have to stay paired. ProtocolState carries DevicePath and
 * DeviceSettings carries Interface. Exceptions from lookup or call reach the caller unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace App.Codec
{
    internal partial class BufferCodec : IBufferCodec
	{
		/// <summary>
		/// Sequential layout keeps the declared field order for marshalling. Five ints followed by
		/// two ushorts give 20 + 4 = 24 bytes with no padding under default packing.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct DeviceInfoRecord
		{
			public int VendorId;

			public int ProductId;

			public int BusNumber;

			public int DeviceAddress;

			public int PortNumber;

			public ushort HubPort;

			public ushort Flags;
		}

		internal sealed partial class ProtocolState
		{
			/// <summary>
			/// Only the first member has an explicit value, so the rest count on from it: low 1,
			/// full 2, high 3. A zero speed has no named member.
			/// </summary>
			internal enum UsbDeviceSpeed
			{
				UsbLowSpeed = 1,
				UsbFullSpeed,
				UsbHighSpeed
			}

			/// <summary>
			/// Implicit numbering runs from 0: control 0, isochronous 1, bulk 2, interrupt 3. This
			/// is the same order as the transfer-type field of a standard USB endpoint descriptor.
			/// </summary>
			internal enum UsbdPipeType
			{
				UsbdPipeTypeControl,
				UsbdPipeTypeIsochronous,
				UsbdPipeTypeBulk,
				UsbdPipeTypeInterrupt
			}

			/// <summary>
			/// Values run 1 to 7 in declared order. SetPipePolicy and SetPipePolicyValue take the
			/// policy as a uint, so a member must be cast when passed.
			/// </summary>
			internal enum PipePolicyType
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
			/// The first field is a managed SafeFileHandle reference, so the attribute fixes field
			/// order but the struct is not a plain byte block. Context is IntPtr.Zero until set.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			internal struct PipeHandleInfo
			{
				internal SafeFileHandle Handle;

				internal IntPtr Context;

				internal byte PipeId;

				internal byte Flags2;

				internal byte Interval;

				internal byte Speed;

				internal uint Timeout;
			}

			/// <summary>
			/// Field bytes total 1+1+2+1+1+1+1+1 = 9. Because the ushort forces 2-byte alignment,
			/// Marshal.SizeOf reports 10 under default packing.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			internal struct SetupPacket
			{
				internal byte RequestType;

				internal byte Request;

				internal ushort Value;

				internal byte IndexLow;

				internal byte IndexHigh;

				internal byte LengthLow;

				internal byte LengthHigh;

				internal byte Padding;
			}

			/// <summary>
			/// Nine byte fields in the same order as the standard USB interface descriptor, from
			/// length through the string index. All-byte fields mean no padding, so the size is
			/// exactly 9.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			internal struct InterfaceDescriptor
			{
				internal byte Length;

				internal byte DescriptorType;

				internal byte InterfaceNumber;

				internal byte AlternateSetting;

				internal byte EndpointCount;

				internal byte InterfaceClass;

				internal byte InterfaceSubClass;

				internal byte InterfaceProtocol;

				internal byte InterfaceIndex;
			}

			/// <summary>
			/// The enum field marshals as a 4-byte int. Under default packing the layout is
			/// PipeType at 0, PipeId at 4, one pad byte, MaxPacketSize at 6, Interval at 8, and the
			/// size rounds up to 12.
			/// </summary>
			[StructLayout(LayoutKind.Sequential)]
			internal struct PipeInformation
			{
				internal UsbdPipeType PipeType;

				internal byte PipeId;

				internal ushort MaxPacketSize;

				internal byte Interval;
			}

			/// <summary>
			/// Pack = 1 forbids padding. The offsets are Length 0, DescriptorType 1, Version 2,
			/// DeviceClass 4 and MaxPacketSize 6, giving 8 bytes in total.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 1)]
			internal struct DescriptorHeader
			{
				internal byte Length;

				internal byte DescriptorType;

				internal ushort Version;

				internal ushort DeviceClass;

				internal ushort MaxPacketSize;
			}

			/// <summary>
			/// Starts as an empty string, so reading it before assignment yields "" rather than
			/// null.
			/// </summary>
			public string DevicePath = "";

			/// <summary>
			/// Each ProtocolState delegate takes the owning ProtocolState as its first parameter,
			/// and the wrappers below pass this into that slot.
			/// </summary>
			private delegate void ResetDeviceDelegate(BufferCodec.ProtocolState p0);

			private delegate bool OpenInterfaceDelegate(BufferCodec.ProtocolState p0, string p1);

			private delegate bool IsDeviceOpenDelegate(BufferCodec.ProtocolState p0);

			private delegate bool IsInterfaceClaimedDelegate(BufferCodec.ProtocolState p0);

			/// <summary>
			/// The return type is void, so every outcome of this call comes back only through the
			/// array, the uint and the bool passed by ref.
			/// </summary>
			private delegate void ReadPipeDelegate(BufferCodec.ProtocolState p0, byte p1, uint p2, ref byte[] p3, ref uint p4, ref bool p5);

			private delegate bool WritePipeDelegate(BufferCodec.ProtocolState p0, ref byte[] p1, uint p2);

			private delegate bool SetPipePolicyByteDelegate(BufferCodec.ProtocolState p0, byte p1, uint p2, byte p3);

			private delegate bool SetPipePolicyUintDelegate(BufferCodec.ProtocolState p0, byte p1, uint p2, uint p3);

			private delegate bool ClearStallDelegate(BufferCodec.ProtocolState p0, int p1);

			private delegate bool AbortPipeDelegate(BufferCodec.ProtocolState p0, int p1);

			/// <summary>
			/// Resolves key 4616 to a SetPipePolicyByteDelegate, then forwards this, pipeId,
			/// policyType and the byte value. The delegate's bool comes back as is. The bare throw
			/// rethrows the caught exception with its original stack trace.
			/// </summary>
			private bool SetPipePolicy(byte pipeId, uint policyType, byte value)
			{
				try
				{
					return ((BufferCodec.ProtocolState.SetPipePolicyByteDelegate)Module1.Invoke.Invoke(4616)).Invoke(this, pipeId, policyType, value);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Same path as SetPipePolicy, but resolves key 4617 and forwards a 32-bit value
			/// instead of a byte. Callers pick between the two by the width of the value they need
			/// to send.
			/// </summary>
			private bool SetPipePolicyValue(byte pipeId, uint policyType, uint value)
			{
				try
				{
					return ((BufferCodec.ProtocolState.SetPipePolicyUintDelegate)Module1.Invoke.Invoke(4617)).Invoke(this, pipeId, policyType, value);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Resolves key 4618 and forwards the pipe id as an int. A byte PipeId such as the one
			/// in PipeHandleInfo widens to int implicitly.
			/// </summary>
			private bool ClearStall(int pipeId)
			{
				try
				{
					return ((BufferCodec.ProtocolState.ClearStallDelegate)Module1.Invoke.Invoke(4618)).Invoke(this, pipeId);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Calls the delegate stored under key 4619, cast as AbortPipeDelegate. Its result is
			/// whatever that delegate returns for this instance and pipe id.
			/// </summary>
			private bool FlushPipe(int pipeId)
			{
				try
				{
					return ((BufferCodec.ProtocolState.AbortPipeDelegate)Module1.Invoke.Invoke(4619)).Invoke(this, pipeId);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// These BufferCodec-level delegate types take the codec instance first. Most return only
		/// void, int or bool, so any data they produce flows back through ref parameters.
		/// </summary>
		private delegate void CloseDelegate(BufferCodec p0);

		private delegate void LogHandler(BufferCodec p0, string p1);

		private delegate int GetCountDelegate(BufferCodec p0);

		private delegate bool GetStringDelegate(BufferCodec p0, ref string p1);

		private delegate bool GetNameDelegate(BufferCodec p0, ref string p1);

		private delegate bool FlagHandler(BufferCodec p0, ref byte p1);

		private delegate bool GetFlagByteDelegate(BufferCodec p0, ref byte p1);

		private delegate bool GetCountByteDelegate(BufferCodec p0, ref byte p1);

		private delegate bool GetThreeBytesDelegate(BufferCodec p0, ref byte p1, ref byte p2, ref byte p3);

		private delegate bool GainHandler(BufferCodec p0, ref byte p1);

		private delegate bool EnabledHandler(BufferCodec p0, ref bool p1);

		private delegate bool ActiveHandler(BufferCodec p0, ref bool p1);

		private delegate bool GetPortDelegate(BufferCodec p0, ref byte p1);

		/// <summary>
		/// The arrays are passed by ref, so the callee can replace any of the four arrays. After
		/// the call, callers must read the variables again rather than rely on references taken
		/// before it.
		/// </summary>
		private delegate bool GetDescriptorsDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4);

		/// <summary>
		/// ExchangeBuffersDelegate and ExchangeBufferPairDelegate have identical signatures but
		/// remain distinct types. A delegate object created as one cannot be cast to the other, so
		/// the key's stored type decides which name works.
		/// </summary>
		private delegate bool ExchangeBuffersDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2);

		private delegate bool ExchangeBufferPairDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2);

		private delegate bool SetFourByteFlagsDelegate(BufferCodec p0, byte p1, byte p2, byte p3, byte p4);

		private delegate bool SetFlagsWithToggleDelegate(BufferCodec p0, byte p1, bool p2, byte p3, byte p4, byte p5, byte p6);

		private delegate bool SetExtendedFlagsDelegate(BufferCodec p0, byte p1, bool p2, byte p3, byte p4, byte p5, byte p6, byte p7, byte p8);

		private delegate bool CompareBytePairDelegate(BufferCodec p0, byte p1, byte p2);

		private delegate bool CompareByteTripleDelegate(BufferCodec p0, byte p1, byte p2, byte p3);

		private delegate bool MatchBytePairDelegate(BufferCodec p0, byte p1, byte p2);

		private delegate bool MatchByteTripleDelegate(BufferCodec p0, byte p1, byte p2, byte p3);

		private delegate bool GetByteRefDelegate(BufferCodec p0, ref byte p1);

		private delegate bool ConfigHandler(BufferCodec p0, ref string p1, ref byte p2, ref bool p3);

		private delegate bool GetStringByteDelegate(BufferCodec p0, ref string p1, ref byte p2);

		private delegate bool SendFourBytesHandler(BufferCodec p0, byte p1, byte p2, byte p3, byte p4);

		private delegate bool SendTwoBytesHandler(BufferCodec p0, byte p1, byte p2);

		private delegate bool SendThreeBytesHandler(BufferCodec p0, byte p1, byte p2, byte p3);

		private delegate bool SendByteHandler(BufferCodec p0, byte p1);

		private delegate bool GetByteTwoDelegate(BufferCodec p0, ref byte p1);

		private delegate bool GetByteThreeDelegate(BufferCodec p0, ref byte p1);

		private delegate bool GetByteFourDelegate(BufferCodec p0, ref byte p1);

		private delegate bool SendCommandHandler(BufferCodec p0, byte p1);

		private delegate bool ReadBytesDelegate(BufferCodec p0, byte p1, ref byte[] p2);

		private delegate bool GetByteFiveDelegate(BufferCodec p0, ref byte p1);

		private delegate bool GetByteArrayDelegate(BufferCodec p0, ref byte p1, ref byte[] p2);

		private delegate bool GetFiveBytesDelegate(BufferCodec p0, byte p1, ref byte p2, ref byte p3, ref byte p4, ref byte p5);

		private delegate bool GetByteWithValueDelegate(BufferCodec p0, byte p1, ref byte p2);

		private delegate bool GetTwoBytesDelegate(BufferCodec p0, byte p1, ref byte p2, ref byte p3);

		private delegate bool SendTripleHandler(BufferCodec p0, byte p1, byte p2, byte p3);

		private delegate bool SendQuadHandler(BufferCodec p0, byte p1, byte p2, byte p3, byte p4);

		private delegate bool SendPairHandler(BufferCodec p0, byte p1, byte p2);

		private delegate bool ExchangeThreeHandler(BufferCodec p0, byte p1, ref byte p2, ref byte p3);

		private delegate bool ExchangeFourHandler(BufferCodec p0, byte p1, ref byte p2, ref byte p3, ref byte p4);

		private delegate bool ExchangePairHandler(BufferCodec p0, byte p1, ref byte p2);

		private delegate bool ExchangeBlocksHandler(BufferCodec p0, ref byte[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4);

		private delegate bool GetByteSixDelegate(BufferCodec p0, ref byte p1);

		private delegate bool GetByteSevenDelegate(BufferCodec p0, ref byte p1);

		private delegate bool ReadBoolByByteDelegate(BufferCodec p0, byte p1);

		private delegate int ComputeIntFromByteDelegate(BufferCodec p0, byte p1);

		private delegate bool SetByteBoolValueDelegate(BufferCodec p0, byte p1, bool p2);

		private delegate bool IsOpenDelegate(BufferCodec p0);

		private delegate bool CheckNoArgsDelegate(BufferCodec p0);

		private delegate bool IsReadyDelegate(BufferCodec p0);

		private delegate bool ExchangeByteArrayPairDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2);

		private delegate bool ExchangeByteArrayTripleDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2, ref byte[] p3);

		private delegate bool ExchangeByteArrayPairAltDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2);

		private delegate bool ExchangeByteArrayTripleAltDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2, ref byte[] p3);

		private delegate bool GetByteWithRefDelegate(BufferCodec p0, byte p1, ref byte p2);

		private delegate bool CheckByteDelegate(BufferCodec p0, byte p1);

		private delegate bool GetIntRefDelegate(BufferCodec p0, byte p1, ref int p2);

		private delegate bool FillIntArrayDelegate(BufferCodec p0, ref int[] p1);

		private delegate bool GetIntArrayBDelegate(BufferCodec p0, ref int[] p1);

		private delegate bool GetIntArrayCDelegate(BufferCodec p0, ref int[] p1);

		private delegate bool GetIntArrayDDelegate(BufferCodec p0, ref int[] p1);

		private delegate bool GetIntArrayEDelegate(BufferCodec p0, ref int[] p1);

		private delegate bool GetBytesThreeRefDelegate(BufferCodec p0, byte p1, ref byte p2, ref byte p3, ref byte p4);

		private delegate bool GetBytesTwoRefDelegate(BufferCodec p0, byte p1, ref byte p2, ref byte p3);

		private delegate bool GetBytesTwoRefBDelegate(BufferCodec p0, byte p1, ref byte p2, ref byte p3);

		private delegate bool CheckSingleByteDelegate(BufferCodec p0, byte p1);

		private delegate bool CompareTwoBytesDelegate(BufferCodec p0, byte p1, byte p2);

		private delegate bool GetByteRefOnlyDelegate(BufferCodec p0, ref byte p1);

		private delegate bool GetTwoByteRefDelegate(BufferCodec p0, ref byte p1, ref byte p2);

		private delegate bool SetTwoBytesFiveDelegate(BufferCodec p0, byte p1, byte p2);

		private delegate bool SetBytesIntDelegate(BufferCodec p0, byte p1, byte p2, int p3);

		private delegate bool GetTwoByteRefsDelegate(BufferCodec p0, ref byte p1, ref byte p2);

		private delegate bool GetTwoByteRefIntDelegate(BufferCodec p0, ref byte p1, ref byte p2, ref int p3);

		private delegate bool GetUintRefDelegate(BufferCodec p0, ref uint p1);

		private delegate bool GetIntArrayFDelegate(BufferCodec p0, ref int[] p1);

		private delegate bool GetByteArrayRefDelegate(BufferCodec p0, ref byte[] p1);

		private delegate bool GetByteArrayRefBDelegate(BufferCodec p0, ref byte[] p1);

		private delegate bool ReadByteValueDelegate(BufferCodec p0, byte p1);

		private delegate bool IsActiveDelegate(BufferCodec p0);

		private delegate bool GetBoolByteDelegate(BufferCodec p0, byte p1, ref bool p2);

		private delegate bool CheckNoArgsBisDelegate(BufferCodec p0);

		private delegate bool ReadStringByteDelegate(BufferCodec p0, byte p1, string p2);

		private delegate bool ProcessByteQuadDelegate(BufferCodec p0, byte p1, byte p2, byte p3, byte p4);

		private delegate bool GetByteRefBDelegate(BufferCodec p0, byte p1, ref byte p2);

		private delegate bool GetStringRefDelegate(BufferCodec p0, byte p1, ref string p2);

		private delegate bool GetTwoBytesRefsDelegate(BufferCodec p0, byte p1, byte p2, ref byte p3, ref byte p4);

		private delegate bool GetIntRefBDelegate(BufferCodec p0, ref int p1);

		private delegate bool GetBoolArrayDelegate(BufferCodec p0, ref bool[] p1);

		private delegate bool GetStringByteRefDelegate(BufferCodec p0, byte p1, ref string p2);

		private delegate bool ReadStringByteAltDelegate(BufferCodec p0, byte p1, string p2);

		private delegate bool GetBoolArrayFourDelegate(BufferCodec p0, ref bool[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4);

		private delegate bool GetBoolArrayFiveDelegate(BufferCodec p0, ref bool[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4, ref byte[] p5);

		private delegate bool GetBoolArrayFourBDelegate(BufferCodec p0, ref bool[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4);

		private delegate bool GetBoolArrayFiveBDelegate(BufferCodec p0, ref bool[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4, ref byte[] p5);

		/// <summary>
		/// Declares sixteen ref byte[] parameters, exactly like GetSeventeenArraysDelegate below.
		/// As with other twin signatures here, the two types cannot be cast to each other.
		/// </summary>
		private delegate bool GetSixteenArraysDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4, ref byte[] p5, ref byte[] p6, ref byte[] p7, ref byte[] p8, ref byte[] p9, ref byte[] p10, ref byte[] p11, ref byte[] p12, ref byte[] p13, ref byte[] p14, ref byte[] p15, ref byte[] p16);

		private delegate bool GetSeventeenArraysDelegate(BufferCodec p0, ref byte[] p1, ref byte[] p2, ref byte[] p3, ref byte[] p4, ref byte[] p5, ref byte[] p6, ref byte[] p7, ref byte[] p8, ref byte[] p9, ref byte[] p10, ref byte[] p11, ref byte[] p12, ref byte[] p13, ref byte[] p14, ref byte[] p15, ref byte[] p16);

		private delegate bool GetByteIntRefDelegate(BufferCodec p0, byte p1, ref int p2);

		private delegate int GetCounterValueDelegate(BufferCodec p0);

		private delegate bool CheckIntArrayDelegate(BufferCodec p0, ref int[] p1);

		private delegate bool GetByteRefCDelegate(BufferCodec p0, byte p1, ref byte p2);

		private delegate bool GetUintRefBDelegate(BufferCodec p0, ref uint p1);

		private delegate bool SetUintDelegate(BufferCodec p0, uint p1);

		private delegate bool SetTwoBytesSixDelegate(BufferCodec p0, byte p1, byte p2);

		private delegate bool SetByteIntDelegate(BufferCodec p0, byte p1, int p2);

		private delegate bool GetBoolArrayBDelegate(BufferCodec p0, ref bool[] p1);

		private delegate bool GetBoolArrayCDelegate(BufferCodec p0, ref bool[] p1);

		private delegate bool GetBoolArrayDDelegate(BufferCodec p0, ref bool[] p1);

		private delegate bool GetBoolArrayEDelegate(BufferCodec p0, ref bool[] p1);

		private delegate bool GetBoolArrayFDelegate(BufferCodec p0, ref bool[] p1);

		private delegate bool GetBoolArrayGDelegate(BufferCodec p0, ref bool[] p1);

		/// <summary>
		/// DeviceSettings pairs an interface record with keyed wrappers that inspect a file handle.
		/// It also nests the helper classes for overlapped I/O and buffer-based pipe calls.
		/// </summary>
		private class DeviceSettings
		{
			private delegate bool IsHandleValidDelegate(BufferCodec.DeviceSettings p0, Microsoft.Win32.SafeHandles.SafeFileHandle p1);

			private delegate string GetHandleNameDelegate(BufferCodec.DeviceSettings p0, Microsoft.Win32.SafeHandles.SafeFileHandle p1);

			private delegate InterfaceManager.InterfaceRecord GetHandleInfoDelegate(BufferCodec.DeviceSettings p0, Microsoft.Win32.SafeHandles.SafeFileHandle p1);

			/// <summary>
			/// Interface is the only instance field of DeviceSettings, so the keyed delegates reach
			/// it through the this argument each wrapper passes.
			/// </summary>
			internal InterfaceManager.InterfaceRecord Interface;

			/// <summary>
			/// Resolves key 4620 and forwards this plus the handle. The returned bool comes
			/// unchanged from that delegate.
			/// </summary>
			internal bool IsHandleValid(SafeFileHandle handle)
			{
				try
				{
					return ((DeviceSettings.IsHandleValidDelegate)Module1.Invoke.Invoke(4620)).Invoke(this, handle);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Resolves key 4621 and returns the delegate's string for the given handle unchanged.
			/// </summary>
			internal string GetHandleName(SafeFileHandle handle)
			{
				try
				{
					return ((DeviceSettings.GetHandleNameDelegate)Module1.Invoke.Invoke(4621)).Invoke(this, handle);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Resolves key 4622 and returns the delegate's InterfaceRecord for the given handle.
			/// </summary>
			internal InterfaceManager.InterfaceRecord GetHandleInfo(SafeFileHandle handle)
			{
				try
				{
					return ((DeviceSettings.GetHandleInfoDelegate)Module1.Invoke.Invoke(4622)).Invoke(this, handle);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// The constructor has no body, so Interface keeps its default value until a caller
			/// assigns it.
			/// </summary>
			public DeviceSettings()
			{
			}

			/// <summary>
			/// Wraps three void keyed calls, 4623 to 4625. Since none returns a value, results
			/// reach the caller only through ref arguments or whatever the delegates do with the
			/// handles passed in.
			/// </summary>
			internal class OverlappedOperations
			{
				private delegate void OverlappedCallDelegate(BufferCodec.DeviceSettings.OverlappedOperations p0, SafeFileHandle p1, SafeFileHandle p2, SafeFileHandle p3, IntPtr p4);

				private delegate void OverlappedResultDelegate(BufferCodec.DeviceSettings.OverlappedOperations p0, ref System.Threading.NativeOverlapped p1, ref IntPtr p2);

				private delegate void ReadCompleteDelegate(BufferCodec.DeviceSettings.OverlappedOperations p0, SafeFileHandle p1, SafeFileHandle p2, SafeFileHandle p3, ref bool p4, ref byte[] p5, ref bool p6);

				/// <summary>
				/// Forwards three handles and a raw context pointer to the delegate under key 4623.
				/// Nothing is returned, and failures show up only as exceptions.
				/// </summary>
				internal void InvokeOverlapped(SafeFileHandle deviceHandle, SafeFileHandle interfaceHandle, SafeFileHandle eventHandle, IntPtr context)
				{
					try
					{
						((BufferCodec.DeviceSettings.OverlappedOperations.OverlappedCallDelegate)Module1.Invoke.Invoke(4623)).Invoke(this, deviceHandle, interfaceHandle, eventHandle, context);
					}
					catch
					{
						throw;
					}
				}

				/// <summary>
				/// Both arguments are passed by ref, so the delegate under key 4624 can overwrite
				/// the caller's NativeOverlapped and pointer variables. Callers should read them
				/// again after the call.
				/// </summary>
				internal void FreeOverlapped(ref System.Threading.NativeOverlapped overlapped, ref IntPtr buffer)
				{
					try
					{
						((BufferCodec.DeviceSettings.OverlappedOperations.OverlappedResultDelegate)Module1.Invoke.Invoke(4624)).Invoke(this, ref overlapped, ref buffer);
					}
					catch
					{
						throw;
					}
				}

				/// <summary>
				/// Three handles go in by value, while completed, data and success come back by ref
				/// from key 4625. Data may be replaced by a new array, so callers must use the
				/// array returned in it.
				/// </summary>
				internal void ReadOverlapped(SafeFileHandle deviceHandle, SafeFileHandle interfaceHandle, SafeFileHandle eventHandle, ref bool completed, ref byte[] data, ref bool success)
				{
					try
					{
						((BufferCodec.DeviceSettings.OverlappedOperations.ReadCompleteDelegate)Module1.Invoke.Invoke(4625)).Invoke(this, deviceHandle, interfaceHandle, eventHandle, ref completed, ref data, ref success);
					}
					catch
					{
						throw;
					}
				}

				public OverlappedOperations()
				{
				}
			}

			/// <summary>
			/// Holds one keyed wrapper that pairs a byte array with a handle.
			/// </summary>
			internal class BufferOperations
			{
				private delegate bool BufferCallDelegate(BufferCodec.DeviceSettings.BufferOperations p0, byte[] p1, SafeFileHandle p2);

				/// <summary>
				/// Resolves key 4626 and passes the array reference by value. The delegate can
				/// change the array's contents but cannot replace the caller's array, and its bool
				/// result is returned unchanged.
				/// </summary>
				internal bool ResetPipe(byte[] data, SafeFileHandle handle)
				{
					try
					{
						return ((DeviceSettings.BufferOperations.BufferCallDelegate)Module1.Invoke.Invoke(4626)).Invoke(this, data, handle);
					}
					catch
					{
						throw;
					}
				}

				/// <summary>
				/// The empty constructor leaves the instance without state; every call goes
				/// straight through the keyed delegate.
				/// </summary>
				public BufferOperations()
				{
				}
			}
		}
	}
}
