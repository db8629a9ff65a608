/*
 * Builds a connection object whose members each fetch a delegate from Module1.Invoke.Invoke using
 * a fixed integer key, cast it to a matching private delegate type, and call it with this and the
 * caller's arguments, so all behaviour lives behind that keyed lookup. Event add and remove, the
 * per-record Receive override, handler registration, option, name, label and payload setters, and
 * the static OpenConnection factory all follow this pattern. StartRecorder is the one exception
 * and goes through CommandDispatcher instead. Public constructors fix the simulator version to
 * Prepar3Dv2_5 and register handlers once the base is built, while the protected constructor
 * leaves both choices to subclasses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace SimConnect
{
	internal class SimConnectV25 : SimulatorConnection2
	{
		public const uint FlagEnabled = 1u;

		public const uint FlagDisabled = 0u;

		/// <summary>
		/// Every handler signature passes the connection itself as sender, typed as SimConnectV25,
		/// so a subclass instance reaches subscribers through this base type.
		/// </summary>
		public delegate void ObjectAddedHandler(SimConnectV25 sender, ObjectAddedArgs data);

		public delegate void ExceptionHandler(SimConnectV25 sender, ExceptionArgs data);

		public delegate void ClientDataHandler(SimConnectV25 sender, ClientDataArgs data);

		public delegate void ObjectRemovedHandler(SimConnectV25 sender, ObjectRemovedArgs data);

		public delegate void FrameRenderedHandler(SimConnectV25 sender, FrameRenderedArgs data);

		private ObjectAddedHandler objectAdded;

		private ClientDataHandler clientDataReceived;

		private ExceptionHandler exceptionRaised;

		private ObjectRemovedHandler objectRemoved;

		private FrameRenderedHandler frameRendered;

		public event ObjectAddedHandler ObjectAdded
		{
			// Subscribing never touches the private handler field here: this and the handler go to
			// the delegate stored under key 11344, and remove uses the next key, 11345. The five
			// events use the consecutive pairs 11344 to 11353 in this way.
			add
			{
				try
				{
					((AddObjectAddedInvoker)Module1.Invoke.Invoke(11344))(this, value);
				}
				catch
				{
					// A bare rethrow keeps the original stack trace. It also passes on an
					// InvalidCastException, which the cast inside the try raises when the stored
					// delegate is not the expected type.
					throw;
				}
			}
			remove
			{
				try
				{
					((RemoveObjectAddedInvoker)Module1.Invoke.Invoke(11345))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Uses the same add and remove pattern, with keys 11346 and 11347.
		/// </summary>
		public event ObjectRemovedHandler ObjectRemoved3
		{
			add
			{
				try
				{
					((AddObjectRemovedInvoker)Module1.Invoke.Invoke(11346))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((RemoveObjectRemovedInvoker)Module1.Invoke.Invoke(11347))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public event FrameRenderedHandler FrameRendered
		{
			add
			{
				try
				{
					((AddFrameRenderedInvoker)Module1.Invoke.Invoke(11348))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((RemoveFrameRenderedInvoker)Module1.Invoke.Invoke(11349))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public event ExceptionHandler ExceptionRaised
		{
			add
			{
				try
				{
					((AddExceptionInvoker)Module1.Invoke.Invoke(11350))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((RemoveExceptionInvoker)Module1.Invoke.Invoke(11351))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public event ClientDataHandler ClientDataReceived3
		{
			add
			{
				try
				{
					((AddClientDataInvoker)Module1.Invoke.Invoke(11352))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((RemoveClientDataInvoker)Module1.Invoke.Invoke(11353))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Converts the raw index with ConfigIndex.FromIndex and chains to the next constructor, so
		/// both public constructors end in the same setup.
		/// </summary>
		public SimConnectV25(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
			: this(name, windowHandle, userEventId, eventHandle, ConfigIndex.FromIndex(configIndex))
		{
		}

		/// <summary>
		/// Fixes the version to Prepar3Dv2_5 and registers handlers only after the base constructor
		/// has finished.
		/// </summary>
		public SimConnectV25(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, SimulatorVersion.Prepar3Dv2_5)
		{
			// InitializeHandlers is not virtual, so this binds to this class's own version.
			// Subclasses chain to the protected constructor, which skips this call, so a V30 or
			// V32 object never runs this registration.
			InitializeHandlers();
		}

		/// <summary>
		/// Lets a subclass supply its own version and run its own registration without triggering
		/// this class's registration.
		/// </summary>
		protected SimConnectV25(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex, SimulatorVersion version)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, version)
		{
		}

		/// <summary>
		/// Forwards each incoming record and its id, with this, to key 11330. V30 and V32 override
		/// this method again without calling base, so for their instances this body does not run.
		/// </summary>
		protected override void Receive(IBinaryRecord record, uint id)
		{
			try
			{
				((ReceiveInvoker)Module1.Invoke.Invoke(11330))(this, record, id);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Hands this to key 11331. Subclasses declare a same-named method that hides this one
		/// rather than overriding it.
		/// </summary>
		protected void InitializeHandlers()
		{
			try
			{
				((RegisterInvoker)Module1.Invoke.Invoke(11331))(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The factory builds nothing itself. It returns whatever object the delegate under key
		/// 11332 produces, and passes the index through as a uint rather than as a ConfigIndex.
		/// </summary>
		public static SimConnectV25 OpenConnection(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
		{
			try
			{
				return ((CreateInvoker)Module1.Invoke.Invoke(11332))(name, windowHandle, userEventId, eventHandle, configIndex);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The Enum and uint overloads go to separate keys, 11333 and 11334, instead of converting
		/// one form into the other as SetMode does in SimConnectV30.
		/// </summary>
		public void SetOption(Enum id, uint value, string text, [MarshalAs(UnmanagedType.U1)] bool flag)
		{
			try
			{
				((SetOptionEnumInvoker)Module1.Invoke.Invoke(11333))(this, id, value, text, flag);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The U1 attribute matches the invoker delegate's parameter, so if that delegate is
		/// marshalled to native code the flag crosses as a single byte.
		/// </summary>
		public void SetOption(uint id, uint value, string text, [MarshalAs(UnmanagedType.U1)] bool flag)
		{
			try
			{
				((SetOptionUIntInvoker)Module1.Invoke.Invoke(11334))(this, id, value, text, flag);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Passes name, index and value unchanged to key 11335.
		/// </summary>
		public void SetValue(string name, int index, double value)
		{
			try
			{
				((SetValueInvoker)Module1.Invoke.Invoke(11335))(this, name, index, value);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// NoInlining keeps this call as its own stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StartRecorder()
		{
			// Unlike the other members, this uses no keyed lookup and no try block. It dispatches
			// the StartRecorder request id, so any exception comes straight from the dispatcher.
			CommandDispatcher.Dispatch<SimulatorRequestId>(SimulatorRequestId.StartRecorder);
		}

		/// <summary>
		/// Sends both strings and the byte-marshalled flag to key 11336.
		/// </summary>
		public void RequestData(string name, string value, [MarshalAs(UnmanagedType.U1)] bool flag)
		{
			try
			{
				((RequestDataInvoker)Module1.Invoke.Invoke(11336))(this, name, value, flag);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The Enum overload uses key 11337 and the uint overload uses 11338. Each receives the id
		/// in its original form.
		/// </summary>
		public void SetName(Enum id, string name)
		{
			try
			{
				((SetNameEnumInvoker)Module1.Invoke.Invoke(11337))(this, id, name);
			}
			catch
			{
				throw;
			}
		}

		public void SetName(uint id, string name)
		{
			try
			{
				((SetNameUIntInvoker)Module1.Invoke.Invoke(11338))(this, id, name);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The Enum and uint overloads use keys 11339 and 11340. Both pass the label and index
		/// unchanged.
		/// </summary>
		public void SetLabel(Enum id, string label, int index)
		{
			try
			{
				((SetLabelEnumInvoker)Module1.Invoke.Invoke(11339))(this, id, label, index);
			}
			catch
			{
				throw;
			}
		}

		public void SetLabel(uint id, string label, int index)
		{
			try
			{
				((SetLabelUIntInvoker)Module1.Invoke.Invoke(11340))(this, id, label, index);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Pairs a name with a DataDefinitionId through key 11341.
		/// </summary>
		public void SetPayload(string name, DataDefinitionId definition)
		{
			try
			{
				((SetPayloadInvoker)Module1.Invoke.Invoke(11341))(this, name, definition);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends the path unchanged to key 11342.
		/// </summary>
		public void Load(string path)
		{
			try
			{
				((LoadInvoker)Module1.Invoke.Invoke(11342))(this, path);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends the name and id to key 11343.
		/// </summary>
		public void Subscribe(string name, uint id)
		{
			try
			{
				((SubscribeInvoker)Module1.Invoke.Invoke(11343))(this, name, id);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// These signatures are the contract each cast depends on. All of them take the connection
		/// first except CreateInvoker, which has no instance because OpenConnection is static.
		/// </summary>
		private delegate void ReceiveInvoker(SimConnectV25 connection, IBinaryRecord record, uint id);

		private delegate void RegisterInvoker(SimConnectV25 connection);

		private delegate SimConnectV25 CreateInvoker(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex);

		private delegate void SetOptionEnumInvoker(SimConnectV25 connection, Enum id, uint value, string text, [MarshalAs(UnmanagedType.U1)] bool flag);

		private delegate void SetOptionUIntInvoker(SimConnectV25 connection, uint id, uint value, string text, [MarshalAs(UnmanagedType.U1)] bool flag);

		private delegate void SetValueInvoker(SimConnectV25 connection, string name, int index, double value);

		private delegate void RequestDataInvoker(SimConnectV25 connection, string name, string value, [MarshalAs(UnmanagedType.U1)] bool flag);

		private delegate void SetNameEnumInvoker(SimConnectV25 connection, Enum id, string name);

		private delegate void SetNameUIntInvoker(SimConnectV25 connection, uint id, string name);

		private delegate void SetLabelEnumInvoker(SimConnectV25 connection, Enum id, string label, int index);

		private delegate void SetLabelUIntInvoker(SimConnectV25 connection, uint id, string label, int index);

		private delegate void SetPayloadInvoker(SimConnectV25 connection, string name, DataDefinitionId definition);

		private delegate void LoadInvoker(SimConnectV25 connection, string path);

		private delegate void SubscribeInvoker(SimConnectV25 connection, string name, uint id);

		/// <summary>
		/// Each event has an add and a remove signature that take the concrete handler type, so a
		/// handler of the wrong event type cannot pass the cast.
		/// </summary>
		private delegate void AddObjectAddedInvoker(SimConnectV25 connection, ObjectAddedHandler handler);

		private delegate void RemoveObjectAddedInvoker(SimConnectV25 connection, ObjectAddedHandler handler);

		private delegate void AddObjectRemovedInvoker(SimConnectV25 connection, ObjectRemovedHandler handler);

		private delegate void RemoveObjectRemovedInvoker(SimConnectV25 connection, ObjectRemovedHandler handler);

		private delegate void AddFrameRenderedInvoker(SimConnectV25 connection, FrameRenderedHandler handler);

		private delegate void RemoveFrameRenderedInvoker(SimConnectV25 connection, FrameRenderedHandler handler);

		private delegate void AddExceptionInvoker(SimConnectV25 connection, ExceptionHandler handler);

		private delegate void RemoveExceptionInvoker(SimConnectV25 connection, ExceptionHandler handler);

		private delegate void AddClientDataInvoker(SimConnectV25 connection, ClientDataHandler handler);

		private delegate void RemoveClientDataInvoker(SimConnectV25 connection, ClientDataHandler handler);
	}
}
