/*
 * Wraps a simulator connection: ConnectionClient extends SimulatorConnection and exposes calls for
 * data definitions, client events, variables, positions, timers, properties, input and key events,
 * along with six events. Nearly every member does no work of its own. It fetches an object by an
 * integer key from Module1.Invoke.Invoke, casts it to a private delegate type whose signature
 * matches the member, and calls it with this and its arguments. The two camera zoom methods
 * instead send a fixed command through CommandDispatcher. The Enum overloads of SetFlag, SetMode
 * and SetState convert their argument to uint and call their uint twins. The public constructors
 * end by calling InitializeHandlers after the base constructor has run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

internal class ConnectionClient : SimulatorConnection
{
	/// <summary>
	/// One field per public event, each typed with the matching nested handler delegate declared at
	/// the end of the class.
	/// </summary>
	private ConnectionClient.DataReceivedHandler dataReceivedHandler;

	private ConnectionClient.StateChangedHandler stateChangedHandler;

	private ConnectionClient.ErrorOccurredHandler errorOccurredHandler;

	private ConnectionClient.EventReceivedHandler eventReceivedHandler;

	private ConnectionClient.ClientClosedHandler clientClosedHandler;

	private ConnectionClient.QuitRequestedHandler quitRequestedHandler;

	/// <summary>
	/// Takes the configuration index as a raw uint, converts it with ConfigIndex.FromUInt32 and
	/// chains to the ConfigIndex overload, so the version choice and the InitializeHandlers call
	/// happen there as well.
	/// </summary>
	public ConnectionClient(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex) : this(name, windowHandle, userEventId, eventHandle, ConfigIndex.FromUInt32(configIndex))
	{
	}

	/// <summary>
	/// Fixes the simulator version to SimulatorVersion.Prepar3Dv2_0. The base constructor runs
	/// first, so InitializeHandlers works on an object whose base part is already built.
	/// </summary>
	public ConnectionClient(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex) : base(name, windowHandle, userEventId, eventHandle, configIndex, SimulatorVersion.Prepar3Dv2_0)
	{
		// Runs last in construction. Any exception from the lookup, the cast or the routine
		// escapes the constructor, and no instance reaches the caller.
		this.InitializeHandlers();
	}

	/// <summary>
	/// Lets a derived class pick the simulator version. Unlike the public constructors it does not
	/// call InitializeHandlers, so a subclass that needs that set-up must call it itself.
	/// </summary>
	protected ConnectionClient(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex, SimulatorVersion version) : base(name, windowHandle, userEventId, eventHandle, configIndex, version)
	{
	}

	/// <summary>
	/// Overrides the base message hook and forwards the record and its size to the routine fetched
	/// for this key. Nothing is read or checked here, so a null record or a size of zero passes
	/// through unchanged.
	/// </summary>
	protected override void HandleMessage(IBinaryRecord record, uint size)
	{
		// The catch rethrows with a bare throw, which keeps the original stack trace. Failures
		// from the lookup, from the cast (InvalidCastException when the fetched object is not a
		// HandleMessageDelegate) or from the routine itself all reach the caller. Every wrapper
		// below uses the same pattern.
		try
		{
			((ConnectionClient.HandleMessageDelegate)Module1.Invoke.Invoke(11187))(this, record, size);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Protected so that subclasses built through the version-taking constructor can run the same
	/// set-up. Only this is passed to the fetched routine.
	/// </summary>
	protected void InitializeHandlers()
	{
		try
		{
			((ConnectionClient.InitializeDelegate)Module1.Invoke.Invoke(11188))(this);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Static factory: no instance exists yet, so the fetched routine receives only the arguments,
	/// and its return value is handed back unchanged, null included. The config index stays a uint
	/// here, while the constructors convert it to ConfigIndex.
	/// </summary>
	public static ConnectionClient OpenConnection(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
	{
		try
		{
			return ((ConnectionClient.CreateDelegate)Module1.Invoke.Invoke(11189))(name, windowHandle, userEventId, eventHandle, configIndex);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The Enum and uint overloads use different keys and delegate types, so they reach separate
	/// routines. Here the Enum id is passed on as an Enum and not converted to uint, unlike in
	/// SetFlag, SetMode and SetState.
	/// </summary>
	public void SetDataDefinition(string name, DataDefinitionId definitionId, PositionVector vector, [MarshalAs(UnmanagedType.U1)] bool flag, uint index, Enum id, int value)
	{
		try
		{
			((ConnectionClient.SetDataDefinitionEnumDelegate)Module1.Invoke.Invoke(11190))(this, name, definitionId, vector, flag, index, id, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// uint twin of the overload above; the other six arguments go through in the same order.
	/// </summary>
	public void SetDataDefinition(string name, DataDefinitionId definitionId, PositionVector vector, [MarshalAs(UnmanagedType.U1)] bool flag, uint index, uint id, int value)
	{
		try
		{
			((ConnectionClient.SetDataDefinitionUintDelegate)Module1.Invoke.Invoke(11191))(this, name, definitionId, vector, flag, index, id, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Takes the definition id as a plain uint, while SetDataDefinition takes a DataDefinitionId,
	/// so callers pass the numeric form here.
	/// </summary>
	public void ClearDataDefinition(uint definitionId)
	{
		try
		{
			((ConnectionClient.ClearDataDefinitionDelegate)Module1.Invoke.Invoke(11192))(this, definitionId);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Passes the event name, the id and both int values in the given order. No range or null check
	/// is made on this side.
	/// </summary>
	public void MapClientEvent(string eventName, uint eventId, int firstValue, int secondValue)
	{
		try
		{
			((ConnectionClient.MapClientEventDelegate)Module1.Invoke.Invoke(11193))(this, eventName, eventId, firstValue, secondValue);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Counterpart of MapClientEvent taking only the id. Each call repeats the lookup and cast; no
	/// delegate is kept in a field between calls.
	/// </summary>
	public void UnmapClientEvent(uint eventId)
	{
		try
		{
			((ConnectionClient.UnmapClientEventDelegate)Module1.Invoke.Invoke(11194))(this, eventId);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// ValueType overload: a struct requestId is boxed on the way in, so any value type fits. A
	/// Guid argument binds to the Guid overload below instead, because the identity conversion
	/// beats boxing in overload resolution.
	/// </summary>
	public void RequestDataOnObject(ValueType requestId, CameraReference reference, string name, PositionVector vector, Vector3d offset)
	{
		try
		{
			((ConnectionClient.RequestDataOnObjectValueDelegate)Module1.Invoke.Invoke(11195))(this, requestId, reference, name, vector, offset);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Guid overload with the same remaining parameters, its own key and its own delegate type.
	/// </summary>
	public void RequestDataOnObject(Guid requestId, CameraReference reference, string name, PositionVector vector, Vector3d offset)
	{
		try
		{
			((ConnectionClient.RequestDataOnObjectGuidDelegate)Module1.Invoke.Invoke(11196))(this, requestId, reference, name, vector, offset);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The ValueType overload takes an Enum id, while the Guid overload below takes a uint id. A
	/// caller holding a Guid and an enum must therefore convert the enum itself.
	/// </summary>
	public void SetClientData(ValueType dataId, string name, uint size, Enum id)
	{
		try
		{
			((ConnectionClient.SetClientDataValueDelegate)Module1.Invoke.Invoke(11197))(this, dataId, name, size, id);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Reached whenever dataId is a Guid; the id is a raw uint.
	/// </summary>
	public void SetClientData(Guid dataId, string name, uint size, uint id)
	{
		try
		{
			((ConnectionClient.SetClientDataGuidDelegate)Module1.Invoke.Invoke(11198))(this, dataId, name, size, id);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// As with RequestDataOnObject, a Guid argument selects the Guid overload, and any other struct
	/// is boxed into this one.
	/// </summary>
	public void AddToNotificationGroup(ValueType itemId, uint groupId)
	{
		try
		{
			((ConnectionClient.AddToNotificationGroupValueDelegate)Module1.Invoke.Invoke(11199))(this, itemId, groupId);
		}
		catch
		{
			throw;
		}
	}

	public void AddToNotificationGroup(Guid itemId, uint groupId)
	{
		try
		{
			((ConnectionClient.AddToNotificationGroupGuidDelegate)Module1.Invoke.Invoke(11200))(this, itemId, groupId);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// SetSimVar and SetLocalVar share a signature but use different keys, so swapping one call for
	/// the other reaches a different routine.
	/// </summary>
	public void SetSimVar(string name, float value)
	{
		try
		{
			((ConnectionClient.SetSimVarDelegate)Module1.Invoke.Invoke(11201))(this, name, value);
		}
		catch
		{
			throw;
		}
	}

	public void SetLocalVar(string name, float value)
	{
		try
		{
			((ConnectionClient.SetLocalVarDelegate)Module1.Invoke.Invoke(11202))(this, name, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Passes x, then y. SetPositionAndAttitude below adds z and then three angles in the order
	/// pitch, bank, heading.
	/// </summary>
	public void SetPosition2D(string name, float x, float y)
	{
		try
		{
			((ConnectionClient.SetPosition2DDelegate)Module1.Invoke.Invoke(11203))(this, name, x, y);
		}
		catch
		{
			throw;
		}
	}

	public void SetPositionAndAttitude(string name, float x, float y, float z, float pitch, float bank, float heading)
	{
		try
		{
			((ConnectionClient.SetPositionAndAttitudeDelegate)Module1.Invoke.Invoke(11204))(this, name, x, y, z, pitch, bank, heading);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Hands the OptionValue to the routine as it is, null included.
	/// </summary>
	public void SetSettings(OptionValue settings)
	{
		try
		{
			((ConnectionClient.SetSettingsDelegate)Module1.Invoke.Invoke(11205))(this, settings);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// SetAltitude, SetHeading and SetLatLon take no name argument, unlike the position setters
	/// above. Their float values pass through with no unit conversion on this side.
	/// </summary>
	public void SetAltitude(float altitude)
	{
		try
		{
			((ConnectionClient.SetAltitudeDelegate)Module1.Invoke.Invoke(11206))(this, altitude);
		}
		catch
		{
			throw;
		}
	}

	public void SetHeading(float heading)
	{
		try
		{
			((ConnectionClient.SetHeadingDelegate)Module1.Invoke.Invoke(11207))(this, heading);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Latitude first, then longitude, in the delegate's parameter order.
	/// </summary>
	public void SetLatLon(float latitude, float longitude)
	{
		try
		{
			((ConnectionClient.SetLatLonDelegate)Module1.Invoke.Invoke(11208))(this, latitude, longitude);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The file name is forwarded as given; no path check or existence test is done here.
	/// </summary>
	public void LoadFlight(string fileName)
	{
		try
		{
			((ConnectionClient.LoadFlightDelegate)Module1.Invoke.Invoke(11209))(this, fileName);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Same shape as LoadFlight, with its own key and delegate type.
	/// </summary>
	public void LoadPanel(string fileName)
	{
		try
		{
			((ConnectionClient.LoadPanelDelegate)Module1.Invoke.Invoke(11210))(this, fileName);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// NoInlining stops the JIT from inlining this method into callers, so it stays a separate
	/// frame in stack traces.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ZoomCameraIn()
	{
		// Unlike the wrappers around it, this sends a fixed SimulatorRequestId through the static
		// CommandDispatcher and passes no reference to this connection.
		CommandDispatcher.SendCommand<SimulatorRequestId>(SimulatorRequestId.MainCameraZoomIn);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ZoomCameraOut()
	{
		// Same path as ZoomCameraIn, sending MainCameraZoomOut.
		CommandDispatcher.SendCommand<SimulatorRequestId>(SimulatorRequestId.MainCameraZoomOut);
	}

	/// <summary>
	/// Name and value are both strings passed through unchanged.
	/// </summary>
	public void SetNamedString(string name, string value)
	{
		try
		{
			((ConnectionClient.SetNamedStringDelegate)Module1.Invoke.Invoke(11211))(this, name, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// ShowMessage, LogWarning and LogError share one shape, the client plus a message, and differ
	/// only in key and delegate type.
	/// </summary>
	public void ShowMessage(string message)
	{
		try
		{
			((ConnectionClient.ShowMessageDelegate)Module1.Invoke.Invoke(11212))(this, message);
		}
		catch
		{
			throw;
		}
	}

	public void LogWarning(string message)
	{
		try
		{
			((ConnectionClient.LogWarningDelegate)Module1.Invoke.Invoke(11213))(this, message);
		}
		catch
		{
			throw;
		}
	}

	public void LogError(string message)
	{
		try
		{
			((ConnectionClient.LogErrorDelegate)Module1.Invoke.Invoke(11214))(this, message);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The sound id and flags go through as raw uints; no flag values are defined or checked in
	/// this class.
	/// </summary>
	public void PlaySound(string fileName, uint soundId, uint flags)
	{
		try
		{
			((ConnectionClient.PlaySoundDelegate)Module1.Invoke.Invoke(11215))(this, fileName, soundId, flags);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// StopTimer below takes only the name, not the id or the interval given here.
	/// </summary>
	public void StartTimer(string name, uint timerId, uint interval)
	{
		try
		{
			((ConnectionClient.StartTimerDelegate)Module1.Invoke.Invoke(11216))(this, name, timerId, interval);
		}
		catch
		{
			throw;
		}
	}

	public void StopTimer(string name)
	{
		try
		{
			((ConnectionClient.StopTimerDelegate)Module1.Invoke.Invoke(11217))(this, name);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// SetProperty with RemoveProperty, and SetOption with ClearOption, are parallel pairs keyed by
	/// name, each member reaching its own routine.
	/// </summary>
	public void SetProperty(string name, string value)
	{
		try
		{
			((ConnectionClient.SetPropertyDelegate)Module1.Invoke.Invoke(11218))(this, name, value);
		}
		catch
		{
			throw;
		}
	}

	public void RemoveProperty(string name)
	{
		try
		{
			((ConnectionClient.RemovePropertyDelegate)Module1.Invoke.Invoke(11219))(this, name);
		}
		catch
		{
			throw;
		}
	}

	public void SetOption(string name, string value)
	{
		try
		{
			((ConnectionClient.SetOptionDelegate)Module1.Invoke.Invoke(11220))(this, name, value);
		}
		catch
		{
			throw;
		}
	}

	public void ClearOption(string name)
	{
		try
		{
			((ConnectionClient.ClearOptionDelegate)Module1.Invoke.Invoke(11221))(this, name);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Seven floats in fixed order, value1 to value7. SetTransformNamed below takes the same seven
	/// after a name.
	/// </summary>
	public void SetMatrix(float value1, float value2, float value3, float value4, float value5, float value6, float value7)
	{
		try
		{
			((ConnectionClient.SetMatrixDelegate)Module1.Invoke.Invoke(11222))(this, value1, value2, value3, value4, value5, value6, value7);
		}
		catch
		{
			throw;
		}
	}

	public void SetTransformNamed(string name, float value1, float value2, float value3, float value4, float value5, float value6, float value7)
	{
		try
		{
			((ConnectionClient.SetTransformNamedDelegate)Module1.Invoke.Invoke(11223))(this, name, value1, value2, value3, value4, value5, value6, value7);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Name, then units string, then value; the units string is passed through unchanged.
	/// </summary>
	public void SetScaledValue(string name, string units, float value)
	{
		try
		{
			((ConnectionClient.SetScaledValueDelegate)Module1.Invoke.Invoke(11224))(this, name, units, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Name and scale factor forwarded as given.
	/// </summary>
	public void SetScale(string name, float scale)
	{
		try
		{
			((ConnectionClient.SetScaleDelegate)Module1.Invoke.Invoke(11225))(this, name, scale);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The Enum overload keeps eventId as an Enum, and the uint overload below uses its own key.
	/// MarshalAs(U1) on the bool matters only if it is marshaled to unmanaged code, where it is
	/// passed as one byte instead of the default four.
	/// </summary>
	public void SendInputEvent(string name, AircraftState2 state, Enum eventId, [MarshalAs(UnmanagedType.U1)] bool flag, int value)
	{
		try
		{
			((ConnectionClient.SendInputEventEnumDelegate)Module1.Invoke.Invoke(11226))(this, name, state, eventId, flag, value);
		}
		catch
		{
			throw;
		}
	}

	public void SendInputEvent(string name, AircraftState2 state, uint eventId, [MarshalAs(UnmanagedType.U1)] bool flag, int value)
	{
		try
		{
			((ConnectionClient.SendInputEventUintDelegate)Module1.Invoke.Invoke(11227))(this, name, state, eventId, flag, value);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Key code first, then event id, then pressed. The Enum and uint overloads reach different
	/// routines.
	/// </summary>
	public void SetKeyEvent(uint key, Enum eventId, [MarshalAs(UnmanagedType.U1)] bool pressed)
	{
		try
		{
			((ConnectionClient.SetKeyEventEnumDelegate)Module1.Invoke.Invoke(11228))(this, key, eventId, pressed);
		}
		catch
		{
			throw;
		}
	}

	public void SetKeyEvent(uint key, uint eventId, [MarshalAs(UnmanagedType.U1)] bool pressed)
	{
		try
		{
			((ConnectionClient.SetKeyEventUintDelegate)Module1.Invoke.Invoke(11229))(this, key, eventId, pressed);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Passes the StructureDefinition object through as it is.
	/// </summary>
	public void SetStructure(StructureDefinition structure)
	{
		try
		{
			((ConnectionClient.SetStructureDelegate)Module1.Invoke.Invoke(11230))(this, structure);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// NoInlining keeps this small converter as its own frame rather than folded into its callers.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFlag(Enum flag)
	{
		// Convert.ToUInt32 turns the enum into its numeric value, so a member with value 4 becomes
		// 4u before the uint overload runs. A null argument becomes 0. An enum whose value is
		// negative or above uint.MaxValue throws OverflowException before any routine is reached.
		this.SetFlag(Convert.ToUInt32(flag));
	}

	/// <summary>
	/// Target of SetFlag(Enum), and also callable directly with a raw uint.
	/// </summary>
	public void SetFlag(uint flag)
	{
		try
		{
			((ConnectionClient.SetFlagDelegate)Module1.Invoke.Invoke(11231))(this, flag);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetMode(Enum mode)
	{
		// Same conversion as SetFlag: an enum member worth 2 is sent as 2u, null becomes 0, and
		// out-of-range values throw OverflowException.
		this.SetMode(Convert.ToUInt32(mode));
	}

	public void SetMode(uint mode)
	{
		try
		{
			((ConnectionClient.SetModeDelegate)Module1.Invoke.Invoke(11232))(this, mode);
		}
		catch
		{
			throw;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetState(Enum state)
	{
		// Same conversion again, feeding SetState(uint).
		this.SetState(Convert.ToUInt32(state));
	}

	public void SetState(uint state)
	{
		try
		{
			((ConnectionClient.SetStateDelegate)Module1.Invoke.Invoke(11233))(this, state);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Name and value forwarded as given.
	/// </summary>
	public void SetNamedUint(string name, uint value)
	{
		try
		{
			((ConnectionClient.SetNamedUintDelegate)Module1.Invoke.Invoke(11234))(this, name, value);
		}
		catch
		{
			throw;
		}
	}

	public void RemoveNamedItem(string name)
	{
		try
		{
			((ConnectionClient.RemoveNamedItemDelegate)Module1.Invoke.Invoke(11235))(this, name);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Passes a PositionVector along with the name and id. RemoveNamedItem and ResetNamedItem take
	/// only the name.
	/// </summary>
	public void SetNamedItem(string name, uint id, PositionVector vector)
	{
		try
		{
			((ConnectionClient.SetNamedItemDelegate)Module1.Invoke.Invoke(11236))(this, name, id, vector);
		}
		catch
		{
			throw;
		}
	}

	public void ResetNamedItem(string name)
	{
		try
		{
			((ConnectionClient.ResetNamedItemDelegate)Module1.Invoke.Invoke(11237))(this, name);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// Custom add and remove accessors: the handler is passed to a fetched routine rather than
	/// combined into a field here, and add and remove use different keys. Because a custom event
	/// has no backing delegate to invoke, it cannot be raised by name from inside this class.
	/// </summary>
	public event ConnectionClient.DataReceivedHandler DataReceived
	{
		add
		{
			try
			{
				((ConnectionClient.SubscribeDataReceivedDelegate)Module1.Invoke.Invoke(11238))(this, value);
			}
			catch
			{
				throw;
			}
		}
		// Removal uses its own key and delegate type, and the handler is forwarded as given, null
		// included.
		remove
		{
			try
			{
				((ConnectionClient.UnsubscribeDataReceivedDelegate)Module1.Invoke.Invoke(11239))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Same add and remove pattern as DataReceived, using StateChangedHandler.
	/// </summary>
	public event ConnectionClient.StateChangedHandler StateChanged
	{
		add
		{
			try
			{
				((ConnectionClient.SubscribeStateChangedDelegate)Module1.Invoke.Invoke(11240))(this, value);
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
				((ConnectionClient.UnsubscribeStateChangedDelegate)Module1.Invoke.Invoke(11241))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Same pattern, using ErrorOccurredHandler.
	/// </summary>
	public event ConnectionClient.ErrorOccurredHandler ErrorOccurred
	{
		add
		{
			try
			{
				((ConnectionClient.SubscribeErrorOccurredDelegate)Module1.Invoke.Invoke(11242))(this, value);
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
				((ConnectionClient.UnsubscribeErrorOccurredDelegate)Module1.Invoke.Invoke(11243))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Same pattern, using EventReceivedHandler.
	/// </summary>
	public event ConnectionClient.EventReceivedHandler EventReceived
	{
		add
		{
			try
			{
				((ConnectionClient.SubscribeEventReceivedDelegate)Module1.Invoke.Invoke(11244))(this, value);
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
				((ConnectionClient.UnsubscribeEventReceivedDelegate)Module1.Invoke.Invoke(11245))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Same pattern, using ClientClosedHandler.
	/// </summary>
	public event ConnectionClient.ClientClosedHandler ClientClosed
	{
		add
		{
			try
			{
				((ConnectionClient.SubscribeClientClosedDelegate)Module1.Invoke.Invoke(11246))(this, value);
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
				((ConnectionClient.UnsubscribeClientClosedDelegate)Module1.Invoke.Invoke(11247))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// The event is named QuitRequested2 but takes a QuitRequestedHandler, so subscribers use the
	/// name as it stands.
	/// </summary>
	public event ConnectionClient.QuitRequestedHandler QuitRequested2
	{
		add
		{
			try
			{
				((ConnectionClient.SubscribeQuitRequestedDelegate)Module1.Invoke.Invoke(11248))(this, value);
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
				((ConnectionClient.UnsubscribeQuitRequestedDelegate)Module1.Invoke.Invoke(11249))(this, value);
			}
			catch
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Each private delegate mirrors one wrapper's parameters, with the client first. The casts at
	/// the call sites need the fetched object to be exactly this delegate type. Changing a
	/// wrapper's signature without matching the delegate and the fetched object makes the cast
	/// throw InvalidCastException.
	/// </summary>
	private delegate void HandleMessageDelegate(ConnectionClient client, IBinaryRecord record, uint size);

	private delegate void InitializeDelegate(ConnectionClient client);

	/// <summary>
	/// The only private delegate with no client parameter and with a return value, matching the
	/// static OpenConnection.
	/// </summary>
	private delegate ConnectionClient CreateDelegate(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex);

	/// <summary>
	/// MarshalAs(U1) is repeated on the delegate's bool, so the one-byte form holds wherever this
	/// delegate is marshaled to unmanaged code.
	/// </summary>
	private delegate void SetDataDefinitionEnumDelegate(ConnectionClient client, string name, DataDefinitionId definitionId, PositionVector vector, [MarshalAs(UnmanagedType.U1)] bool flag, uint index, Enum id, int value);

	private delegate void SetDataDefinitionUintDelegate(ConnectionClient client, string name, DataDefinitionId definitionId, PositionVector vector, [MarshalAs(UnmanagedType.U1)] bool flag, uint index, uint id, int value);

	private delegate void ClearDataDefinitionDelegate(ConnectionClient client, uint definitionId);

	private delegate void MapClientEventDelegate(ConnectionClient client, string eventName, uint eventId, int firstValue, int secondValue);

	private delegate void UnmapClientEventDelegate(ConnectionClient client, uint eventId);

	private delegate void RequestDataOnObjectValueDelegate(ConnectionClient client, ValueType requestId, CameraReference reference, string name, PositionVector vector, Vector3d offset);

	private delegate void RequestDataOnObjectGuidDelegate(ConnectionClient client, Guid requestId, CameraReference reference, string name, PositionVector vector, Vector3d offset);

	private delegate void SetClientDataValueDelegate(ConnectionClient client, ValueType dataId, string name, uint size, Enum id);

	private delegate void SetClientDataGuidDelegate(ConnectionClient client, Guid dataId, string name, uint size, uint id);

	private delegate void AddToNotificationGroupValueDelegate(ConnectionClient client, ValueType itemId, uint groupId);

	private delegate void AddToNotificationGroupGuidDelegate(ConnectionClient client, Guid itemId, uint groupId);

	private delegate void SetSimVarDelegate(ConnectionClient client, string name, float value);

	private delegate void SetLocalVarDelegate(ConnectionClient client, string name, float value);

	private delegate void SetPosition2DDelegate(ConnectionClient client, string name, float x, float y);

	private delegate void SetPositionAndAttitudeDelegate(ConnectionClient client, string name, float x, float y, float z, float pitch, float bank, float heading);

	private delegate void SetSettingsDelegate(ConnectionClient client, OptionValue settings);

	private delegate void SetAltitudeDelegate(ConnectionClient client, float altitude);

	private delegate void SetHeadingDelegate(ConnectionClient client, float heading);

	private delegate void SetLatLonDelegate(ConnectionClient client, float latitude, float longitude);

	private delegate void LoadFlightDelegate(ConnectionClient client, string fileName);

	private delegate void LoadPanelDelegate(ConnectionClient client, string fileName);

	private delegate void SetNamedStringDelegate(ConnectionClient client, string name, string value);

	private delegate void ShowMessageDelegate(ConnectionClient client, string message);

	private delegate void LogWarningDelegate(ConnectionClient client, string message);

	private delegate void LogErrorDelegate(ConnectionClient client, string message);

	private delegate void PlaySoundDelegate(ConnectionClient client, string fileName, uint soundId, uint flags);

	private delegate void StartTimerDelegate(ConnectionClient client, string name, uint timerId, uint interval);

	private delegate void StopTimerDelegate(ConnectionClient client, string name);

	private delegate void SetPropertyDelegate(ConnectionClient client, string name, string value);

	private delegate void RemovePropertyDelegate(ConnectionClient client, string name);

	private delegate void SetOptionDelegate(ConnectionClient client, string name, string value);

	private delegate void ClearOptionDelegate(ConnectionClient client, string name);

	private delegate void SetMatrixDelegate(ConnectionClient client, float value1, float value2, float value3, float value4, float value5, float value6, float value7);

	private delegate void SetTransformNamedDelegate(ConnectionClient client, string name, float value1, float value2, float value3, float value4, float value5, float value6, float value7);

	private delegate void SetScaledValueDelegate(ConnectionClient client, string name, string units, float value);

	private delegate void SetScaleDelegate(ConnectionClient client, string name, float scale);

	private delegate void SendInputEventEnumDelegate(ConnectionClient client, string name, AircraftState2 state, Enum eventId, [MarshalAs(UnmanagedType.U1)] bool flag, int value);

	private delegate void SendInputEventUintDelegate(ConnectionClient client, string name, AircraftState2 state, uint eventId, [MarshalAs(UnmanagedType.U1)] bool flag, int value);

	private delegate void SetKeyEventEnumDelegate(ConnectionClient client, uint key, Enum eventId, [MarshalAs(UnmanagedType.U1)] bool pressed);

	private delegate void SetKeyEventUintDelegate(ConnectionClient client, uint key, uint eventId, [MarshalAs(UnmanagedType.U1)] bool pressed);

	private delegate void SetStructureDelegate(ConnectionClient client, StructureDefinition structure);

	private delegate void SetFlagDelegate(ConnectionClient client, uint flag);

	private delegate void SetModeDelegate(ConnectionClient client, uint mode);

	private delegate void SetStateDelegate(ConnectionClient client, uint state);

	private delegate void SetNamedUintDelegate(ConnectionClient client, string name, uint value);

	private delegate void RemoveNamedItemDelegate(ConnectionClient client, string name);

	private delegate void SetNamedItemDelegate(ConnectionClient client, string name, uint id, PositionVector vector);

	private delegate void ResetNamedItemDelegate(ConnectionClient client, string name);

	/// <summary>
	/// Subscribe and unsubscribe delegates come in pairs per event, each taking the client and that
	/// event's public handler type.
	/// </summary>
	private delegate void SubscribeDataReceivedDelegate(ConnectionClient client, ConnectionClient.DataReceivedHandler handler);

	private delegate void UnsubscribeDataReceivedDelegate(ConnectionClient client, ConnectionClient.DataReceivedHandler handler);

	private delegate void SubscribeStateChangedDelegate(ConnectionClient client, ConnectionClient.StateChangedHandler handler);

	private delegate void UnsubscribeStateChangedDelegate(ConnectionClient client, ConnectionClient.StateChangedHandler handler);

	private delegate void SubscribeErrorOccurredDelegate(ConnectionClient client, ConnectionClient.ErrorOccurredHandler handler);

	private delegate void UnsubscribeErrorOccurredDelegate(ConnectionClient client, ConnectionClient.ErrorOccurredHandler handler);

	private delegate void SubscribeEventReceivedDelegate(ConnectionClient client, ConnectionClient.EventReceivedHandler handler);

	private delegate void UnsubscribeEventReceivedDelegate(ConnectionClient client, ConnectionClient.EventReceivedHandler handler);

	private delegate void SubscribeClientClosedDelegate(ConnectionClient client, ConnectionClient.ClientClosedHandler handler);

	private delegate void UnsubscribeClientClosedDelegate(ConnectionClient client, ConnectionClient.ClientClosedHandler handler);

	private delegate void SubscribeQuitRequestedDelegate(ConnectionClient client, ConnectionClient.QuitRequestedHandler handler);

	private delegate void UnsubscribeQuitRequestedDelegate(ConnectionClient client, ConnectionClient.QuitRequestedHandler handler);

	/// <summary>
	/// Each public handler takes the sending ConnectionClient and an event-args object of its own
	/// type.
	/// </summary>
	public delegate void DataReceivedHandler(ConnectionClient sender, DataReceivedEventArgs data);

	public delegate void StateChangedHandler(ConnectionClient sender, StateChangedEventArgs data);

	public delegate void ErrorOccurredHandler(ConnectionClient sender, ErrorEventArgs2 data);

	public delegate void EventReceivedHandler(ConnectionClient sender, EventReceivedEventArgs data);

	public delegate void ClientClosedHandler(ConnectionClient sender, ClientClosedEventArgs data);

	/// <summary>
	/// Handler type of the QuitRequested2 event.
	/// </summary>
	public delegate void QuitRequestedHandler(ConnectionClient sender, QuitEventArgs data);
}
