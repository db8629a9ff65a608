/*
 * Wraps values at numbered offsets of an FSUIPC connection as typed objects that copy themselves
 * to and from native memory, and lists a fixed set of named panel categories. Each offset
 * registers itself with its connection when built and tracks a dirty flag. A local change sets the
 * flag, WriteTo copies the value out and clears it, and ReadFrom refuses to overwrite a value that
 * has not yet been written. Failures can be reported through an exception that keeps the FSUIPC
 * error code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;
using FsuipcErrorCode = App.Sequences.FsuipcErrorCode;
using IpcChannel = App.Naming.FsuipcConnection;
using MemoryHelper = App.Naming.NativeMemory;

namespace Dispatch
{
	internal class FsuipcException : Exception
	{
		private readonly FsuipcErrorCode errorCode;

		public FsuipcErrorCode ErrorCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.errorCode;
			}
		}

		/// <summary>
		/// The code appears twice in the message, once as its integer value and once as its enum
		/// name, followed by the caller's text.
		/// </summary>
		public FsuipcException(FsuipcErrorCode code, string message) : base(string.Format("FSUIPC Error #{0}: {1}. {2}", (int)code, code, message))
		{
			this.errorCode = code;
		}
	}

	internal abstract class FsuipcOffset
	{
		/// <summary>
		/// Shared by every offset of every type, so ids are unique across the process. The first
		/// instance gets 1.
		/// </summary>
		private static long idCounter;

		public long Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.instanceId;
			}
		}

		/// <summary>
		/// Interlocked keeps ids distinct even when offsets are created on several threads at once.
		/// </summary>
		private readonly long instanceId = Interlocked.Increment(ref FsuipcOffset.idCounter);

		protected FsuipcOffset(IpcChannel connection, string name, int offset)
		{
			this.name = name;
			this.offset = offset;
			// RegisterOffset runs before Connection is assigned, so during that call this offset
			// still reports IsConnected as false.
			connection.RegisterOffset(this);
			this.Connection = connection;
		}

		public bool IsConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				IpcChannel ipcChannel = this.Connection;
				return ipcChannel != null;
			}
		}

		/// <summary>
		/// Only drops the reference held here; the connection's own registration is not touched by
		/// this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Disconnect()
		{
			this.Connection = null;
		}

		internal abstract void WriteTo(IntPtr destPtr);

		internal abstract void ReadFrom(IntPtr sourcePtr);

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
		}

		public int Offset
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.offset;
			}
		}

		protected IpcChannel Connection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.connection;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.connection = value;
			}
		}

		private readonly string name;

		private readonly int offset;

		public int Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.size;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				this.size = value;
			}
		}

		private int size;

		public bool IsDirty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isDirty;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				this.isDirty = value;
			}
		}

		private IpcChannel connection;

		private bool isDirty;
	}

	internal sealed class FsuipcOffset<T> : FsuipcOffset
	{
		/// <summary>
		/// These overloads pass a byte size of 0, so the size is taken from T.
		/// </summary>
		public FsuipcOffset(IpcChannel connection, int offset) : this(connection, string.Empty, offset, 0, false)
		{
		}

		public FsuipcOffset(IpcChannel connection, int offset, bool autoFlush) : this(connection, string.Empty, offset, 0, autoFlush)
		{
		}

		public FsuipcOffset(IpcChannel connection, string name, int offset, bool autoFlush) : this(connection, name, offset, 0, autoFlush)
		{
		}

		/// <summary>
		/// byteSize has three cases: 0 uses the marshalled size of T, a positive value is used as
		/// given, and a negative value also turns on fixedLength. For example, -8 gives Size 8 with
		/// fixedLength true.
		/// </summary>
		public FsuipcOffset(IpcChannel connection, string name, int offset, int byteSize = 0, bool autoFlush = false) : base(connection, name, offset)
		{
			this.autoFlush = autoFlush;
			this.fixedLength = byteSize < 0;
			byteSize = this.ResolveSize(byteSize);
			int num = Math.Abs(byteSize);
			this.Size = num;
			// A byte[] value starts as a zeroed array of Size bytes, so Value is never null for
			// that type.
			if (typeof(T) == typeof(byte[]))
			{
				byte[] numArray = new byte[this.Size];
				this.value = (T)(object)numArray;
			}
		}

		private int ResolveSize(int byteSize)
		{
			if (byteSize == 0)
			{
				return MemoryHelper.SizeOf<T>();
			}
			return byteSize;
		}

		/// <summary>
		/// Forces the next write even when Value has not changed, for example after the caller
		/// mutates a byte[] in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MarkDirty()
		{
			this.IsDirty = true;
		}

		public T Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.value;
			}
			// An equal value leaves the dirty flag alone, so assigning the current value again
			// does not cause a write.
			set
			{
				if (this.AreEqual(this.value, value))
				{
					return;
				}
				this.value = value;
				this.IsDirty = true;
			}
		}

		private bool AreEqual(T current, T newValue)
		{
			// Arrays are never treated as equal, so any assignment of a byte[] marks the offset
			// dirty, even when the same array is assigned again.
			if (typeof(T) == typeof(byte[]))
			{
				return false;
			}
			return object.Equals(current, newValue);
		}

		internal override unsafe void WriteTo(IntPtr destPtr)
		{
			// Strings are written as UTF-8 plus a terminating zero; at most Size bytes are written,
			// and the terminating zero is left out when the text fills the whole slot.
			if (typeof(T) == typeof(string))
			{
				string str = (string)((object)this.Value);
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
				int count = Math.Min((int)bytes.Length, this.Size);
				Marshal.Copy(bytes, 0, destPtr, count);
				if (count < this.Size)
				{
					Marshal.WriteByte(destPtr + count, 0);
				}
			}
			else if (typeof(T) != typeof(byte[]))
			{
				MemoryHelper.Write<T>(destPtr.ToPointer(), this.Value);
			}
			else
			{
				byte[] valueBytes = (byte[])((object)this.Value);
				Marshal.Copy(valueBytes, 0, destPtr, (int)valueBytes.Length);
			}
			// Clearing the flag here is what lets later ReadFrom calls update Value again.
			this.IsDirty = false;
		}

		internal override unsafe void ReadFrom(IntPtr sourcePtr)
		{
			// A dirty offset holds a local change that has not been written yet; reading now would
			// overwrite it with the old memory contents.
			if (this.IsDirty)
			{
				return;
			}
			if (typeof(T) == typeof(string))
			{
				byte* voidPtr = (byte*)sourcePtr.ToPointer();
				int num = this.Size;
				// Without fixedLength the text ends at the first zero byte. With Size 8 and bytes
				// 'A','B',0,... the result is "AB". With fixedLength all 8 bytes are decoded,
				// trailing zeros included.
				if (!this.fixedLength)
				{
					for (int i = 0; i < num; i++)
					{
						if (voidPtr[i] == 0)
						{
							num = i;
							break;
						}
					}
				}
				string str = System.Text.Encoding.UTF8.GetString(voidPtr, num);
				this.value = (T)(object)str;
			}
			else if (typeof(T) != typeof(byte[]))
			{
				this.value = MemoryHelper.Read<T>(sourcePtr.ToPointer());
			}
			else
			{
				// Each read allocates a new array, so an array taken from Value earlier is not
				// updated by later reads.
				byte[] numArray = new byte[this.Size];
				Marshal.Copy(sourcePtr, numArray, 0, (int)numArray.Length);
				this.value = (T)(object)numArray;
			}
		}

		private readonly bool autoFlush;

		private readonly bool fixedLength;

		private T value;
	}
}

namespace Dispatch
{
	/// <summary>
	/// A closed set of named instances. The constructor is private, so only the static fields below
	/// exist.
	/// </summary>
	internal class PanelCategory
	{
		private string name;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}

		private PanelCategory(string name)
		{
			this.Name = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Yields the categories lazily in this fixed order, which callers see as the listing
		/// order. Each call starts a new enumeration.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<PanelCategory> GetAll()
		{
			yield return PanelCategory.Misc;
			yield return PanelCategory.Fire;
			yield return PanelCategory.Mip;
			yield return PanelCategory.Electric;
			yield return PanelCategory.Lighting;
			yield return PanelCategory.Fuel;
			yield return PanelCategory.Pneumatic;
			yield return PanelCategory.Audio;
			yield return PanelCategory.Heating;
			yield return PanelCategory.CircuitBreakers;
			yield return PanelCategory.ThrottleMcp;
			yield return PanelCategory.Hydraulic;
			yield return PanelCategory.Navigation;
			yield return PanelCategory.Warning;
			yield return PanelCategory.FlightControls;
			yield return PanelCategory.Autoflight;
			yield return PanelCategory.Display;
			yield return PanelCategory.Communication;
			yield return PanelCategory.Engine;
			yield return PanelCategory.LandingGear;
		}

		/// <summary>
		/// Each display name is given here and returned by ToString. Some, such as "MIP" and
		/// "Throttle/MCP", differ from their field names.
		/// </summary>
		public static PanelCategory Misc = new PanelCategory("Misc");

		public static PanelCategory Fire = new PanelCategory("Fire");

		public static PanelCategory Mip = new PanelCategory("MIP");

		public static PanelCategory Electric = new PanelCategory("Electric");

		public static PanelCategory Lighting = new PanelCategory("Lighting");

		public static PanelCategory Fuel = new PanelCategory("Fuel");

		public static PanelCategory Pneumatic = new PanelCategory("Pneumatic");

		public static PanelCategory Audio = new PanelCategory("Audio");

		public static PanelCategory Heating = new PanelCategory("Heating");

		public static PanelCategory CircuitBreakers = new PanelCategory("Circuit Breakers");

		public static PanelCategory ThrottleMcp = new PanelCategory("Throttle/MCP");

		public static PanelCategory Hydraulic = new PanelCategory("Hydraulic");

		public static PanelCategory Navigation = new PanelCategory("Navigation");

		public static PanelCategory Warning = new PanelCategory("Warning");

		public static PanelCategory FlightControls = new PanelCategory("Flight Controls");

		public static PanelCategory Autoflight = new PanelCategory("Autoflight");

		public static PanelCategory Display = new PanelCategory("Display");

		public static PanelCategory Communication = new PanelCategory("Communication");

		public static PanelCategory Engine = new PanelCategory("Engine");

		public static PanelCategory LandingGear = new PanelCategory("Landing Gear");
	}

	internal static class SimulatorInfo
	{
	}
}
