using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using FlightDataBridge;
using Microsoft.FlightSimulator.SimConnect;

namespace FlightDataBridge
{
  /// <summary>
  /// Wraps a channel and matches each reply to the callback registered under the request id or
  /// event id it carries.
  /// </summary>
  internal class SimClient<TChannel> : IDisposable where TChannel : SimConnect
  {
    private readonly TChannel _endpoint = default(TChannel);

    public TChannel Endpoint {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return _endpoint;
      }
    }

    public event EventHandler<SessionEventArgs> SessionEventReceived;

    private int _eventIdCounter = 0;
    private readonly ConcurrentDictionary<string, uint> _eventIds = new ConcurrentDictionary<string, uint>();
    private readonly Func<string, uint> _eventIdFactory;
    private int _onceRequestCounter = DynamicOffset;
    private readonly ConcurrentDictionary<Type, uint> _definitionIds = new ConcurrentDictionary<Type, uint>();
    private readonly ConcurrentDictionary<uint, Delegate> _dataReceivers = new ConcurrentDictionary<uint, Delegate>();
    private readonly ConcurrentDictionary<uint, Action<uint>> _eventHandlers = new ConcurrentDictionary<uint, Action<uint>>();

    public delegate void TypedDataCallback<in TData>(TData data, uint objectId, uint entryNumber);

    private readonly ConcurrentDictionary<uint, ObjectTypeCallback> _typedEventHandlers = new ConcurrentDictionary<uint, ObjectTypeCallback>();
    private readonly ConcurrentDictionary<uint, Action<string>> _textCallbacks = new ConcurrentDictionary<uint, Action<string>>();
    private readonly ConcurrentDictionary<uint, Action<ObjectReply>> _objectCallbacks = new ConcurrentDictionary<uint, Action<ObjectReply>>();
    private readonly ConcurrentDictionary<uint, Action<uint>> _objectIdCallbacks = new ConcurrentDictionary<uint, Action<uint>>();
    private readonly ConcurrentDictionary<uint, Delegate> _typedDataCallbacks = new ConcurrentDictionary<uint, Delegate>();

    private const int DynamicOffset = 1000000;

    private int _requestIdCounter = 0;
    private int _definitionIdCounter = 0;
    private int _textRequestCounter = 0;
    private int _objectRequestCounter = 0;
    private int _positionRequestCounter = 0;

    public delegate void ObjectTypeCallback(uint data, SIMCONNECT_SIMOBJECT_TYPE objType);

    public SimClient(TChannel b)
    {
      _endpoint = b;

      // All reply handlers are attached in the constructor, before any request can be sent.
      Endpoint.OnRecvSimobjectData += OnCommand;
      Endpoint.OnRecvSimobjectDataBytype += OnFlaggedReply;
      Endpoint.OnRecvEvent += OnIdentifiedReply;
      Endpoint.OnRecvWeatherObservation += OnStringReply;
      Endpoint.ObjectReplyReceived += OnObjectReply;
      Endpoint.OnRecvAssignedObjectId += OnUintReply;
      Endpoint.SessionEventReceived += OnSessionEvent;
      Endpoint.MappedReplyReceived += OnMappedReply;

      _eventIdFactory = CreateEventId;
    }

    private void OnSessionEvent(SimConnect b, SessionEventArgs c)
    {
      // Registered handlers run before the public SessionEventReceived event is raised.
      OnIdentifiedReply(b, c);
      SessionEventReceived?.Invoke(this, c);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RequestFrame()
    {
      Subscribe("Frame");
    }

    public void SendPositionRequest(float b, float c, float d, float e, float f, float g, float h, float j, float k, float l, float m, float n, float o, Action<uint> p)
    {
      uint q = (uint) Interlocked.Increment(ref _positionRequestCounter);
      _objectIdCallbacks[q] = p;
      Endpoint.WeatherCreateThermal(q, b, c, d, e, f, g, h, j, k, l, m, n, o);
    }

    public void SendAckRequest(uint b)
    {
      // This takes a request id from the position counter but registers no callback, so a reply
      // carrying it is ignored by OnUintReply.
      uint c = (uint) Interlocked.Increment(ref _positionRequestCounter);
      Endpoint.SendAckRequest(b, c);
    }

    private void OnUintReply(SimConnect b, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID c)
    {
      // Object-id callbacks are one-shot. TryRemove means a second reply with the same request id
      // finds nothing.
      if (_objectIdCallbacks.TryRemove(c.dwRequestID, out var p))
        p(c.dwObjectID);
    }

    public void RequestPositionByName(string b, PlaneStateData c, Action<uint> d)
    {
      uint e = (uint) Interlocked.Increment(ref _positionRequestCounter);
      _objectIdCallbacks[e] = d;
      Endpoint.RequestPositionByName(b, c, e);
    }

    public void RequestNamedPosition(string b, string c, PlaneStateData d, Action<uint> e)
    {
      uint f = (uint) Interlocked.Increment(ref _positionRequestCounter);
      _objectIdCallbacks[f] = e;
      Endpoint.AICreateNonATCAircraft(b, c, d, f);
    }

    public void SendIdNotification(uint b)
    {
      uint c = (uint) Interlocked.Increment(ref _positionRequestCounter);
      Endpoint.SendIdNotification(b, c);
    }

    private void OnObjectReply(SimConnect b, ObjectReply c)
    {
      // Object callbacks are one-shot and are removed when their reply arrives.
      if (_objectCallbacks.TryRemove(c.RequestId, out var p))
        p(c);
    }

    public void RequestObjectReply(string b, Action<ObjectReply> c)
    {
      uint d = (uint) Interlocked.Increment(ref _objectRequestCounter);
      _objectCallbacks[d] = c;
      Endpoint.RequestObjectReply(d, b);
    }

    private void OnStringReply(SimConnect b, SIMCONNECT_RECV_WEATHER_OBSERVATION c)
    {
      Action<string> p;
      // Text callbacks are one-shot and are removed when their reply arrives.
      if (_textCallbacks.TryRemove(c.dwRequestID, out p))
        p(c.szMetar);
    }

    public void RequestTextAt(float b, float c, Action<string> d)
    {
      uint e = (uint) Interlocked.Increment(ref _textRequestCounter);
      _textCallbacks[e] = d;
      Endpoint.WeatherRequestObservationAtNearestStation(e, b, c);
    }

    public void RequestText(string b, Action<string> c)
    {
      uint d = (uint) Interlocked.Increment(ref _textRequestCounter);
      _textCallbacks[d] = c;
      Endpoint.WeatherRequestObservationAtStation(d, b);
    }

    public void RequestTextWithOffset(float b, float c, float d, Action<string> e)
    {
      uint f = (uint) Interlocked.Increment(ref _textRequestCounter);
      _textCallbacks[f] = e;
      Endpoint.RequestTextWithOffset(f, b, c, d);
    }

    private void OnMappedReply(SimConnect b, MappedReply c)
    {
      // A typed handler takes precedence. The plain uint handler is tried only when no typed
      // handler exists for the event id.
      if (_typedEventHandlers.TryGetValue(c.uEventID, out var d))
      {
        d(c.dwData, c.Kind);
        return;
      }

      OnIdentifiedReply(b, c);
    }

    private void OnIdentifiedReply(SimConnect b, SIMCONNECT_RECV_EVENT c)
    {
      if (_eventHandlers.TryGetValue(c.uEventID, out var d))
        d(c.dwData);
    }

    public void SubscribeUint(string b, Action<uint> c)
    {
      // SubscribeUint, SubscribeTyped, Subscribe and CreateEventId all draw from _eventIdCounter,
      // so ids never clash between the typed, plain and mapped handler tables.
      var d = (uint) Interlocked.Increment(ref _eventIdCounter);
      _eventHandlers[d] = c;
      Endpoint.SubscribeToSystemEvent(d, b);
    }

    public void SubscribeTyped(string b, ObjectTypeCallback c)
    {
      var d = (uint) Interlocked.Increment(ref _eventIdCounter);
      _typedEventHandlers[d] = c;
      Endpoint.SubscribeToSystemEvent(d, b);
    }

    public void Subscribe(string b)
    {
      uint c = (uint) Interlocked.Increment(ref _eventIdCounter);
      Endpoint.SubscribeToSystemEvent(c, b);
    }

    public void SubscribeByName(string b, Action<uint> c)
    {
      // GetEventId maps a name only once, so repeated subscriptions to the same name reuse one id
      // and replace its handler.
      var d = GetEventId(b);
      _eventHandlers[d] = c;
      Endpoint.AddClientEventToNotificationGroup(0, d, false);
    }

    public void SendToObject(SIMCONNECT_SIMOBJECT_TYPE b, string c, uint d)
    {
      SendWithOptions((uint) b, c, d, 0, EventFlags.GROUPID_IS_PRIORITY);
    }

    public void SendToObjectWithOptions(SIMCONNECT_SIMOBJECT_TYPE b, string c, uint d, uint e, EventFlags f)
    {
      SendWithOptions((uint) b, c, d, e, f);
    }

    public void SendWithOptions(uint b, string c, uint d, uint e, EventFlags f)
    {
      uint g = GetEventId(c);
      Endpoint.TransmitClientEvent(b, g, d, e, f);
    }

    public void Send(uint b, string c, uint d)
    {
      uint e = GetEventId(c);
      Endpoint.TransmitClientEvent(b, e, d, 0, EventFlags.GROUPID_IS_PRIORITY);
    }

    private uint GetEventId(string b)
    {
      return _eventIds.GetOrAdd(b, _eventIdFactory);
    }

    private uint CreateEventId(string b)
    {
      var objectId = (uint) Interlocked.Increment(ref _eventIdCounter);
      Endpoint.MapClientEventToSimEvent(objectId, b);
      return objectId;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SendTypedObject<T>(SIMCONNECT_SIMOBJECT_TYPE b, T c)
    {
      SendTypedObject((uint) b, c);
    }

    public void SendTypedObject<T>(uint b, T c)
    {
      var d = GetDefinitionId<T>();
      Endpoint.SetDataOnSimObject(d, b, SIMCONNECT_DATA_SET_FLAG.DEFAULT, c);
    }

    public uint RegisterTypedReceiver<T>(SIMCONNECT_SIMOBJECT_TYPE b, SIMCONNECT_PERIOD c, Action<T> d)
    {
      return RegisterTypedReceiver((uint) b, c, d);
    }

    public uint RegisterTypedReceiver<T>(uint b, SIMCONNECT_PERIOD c, Action<T> d)
    {
      var e = NextRequestId(c);
      var f = GetDefinitionId<T>();
      _dataReceivers[e] = d;
      Endpoint.RequestDataOnSimObject(e, f, b, c, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
      return e;
    }

    public void Unsubscribe(uint b)
    {
      // The entry is set to null rather than removed, so a late reply finds a null receiver and
      // OnCommand's null check skips it. The NEVER period stops further updates for this id.
      _dataReceivers[b] = null;
      Endpoint.RequestDataOnSimObject(b, 1, 1, SIMCONNECT_PERIOD.NEVER, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
    }

    public void SubscribeOnceTyped<T>(uint b, SIMCONNECT_SIMOBJECT_TYPE c, TypedDataCallback<T> d)
    {
      var e = NextRequestId(SIMCONNECT_PERIOD.ONCE);
      var f = GetDefinitionId<T>();
      _typedDataCallbacks[e] = d;
      Endpoint.RequestDataOnSimObjectType(e, f, b, c);
    }

    /// <summary>
    /// Request ids fall into three ranges. NEVER always gets uint.MaxValue. ONCE ids come from a
    /// counter that starts at DynamicOffset, so the first is 1000001. Other periods count up from
    /// 1. TakeReceiver relies on this split to decide whether a receiver is dropped after use.
    /// </summary>
    private uint NextRequestId(SIMCONNECT_PERIOD b)
    {
      if (b == SIMCONNECT_PERIOD.NEVER)
        return uint.MaxValue;

      if (b == SIMCONNECT_PERIOD.ONCE)
        return (uint) ThreadSafeInit.Apply(ref _onceRequestCounter, a =>
        {
          var objectId = (uint) a;
          ++objectId;
          // The ONCE counter never reaches uint.MaxValue, which is reserved for NEVER. It wraps
          // back to DynamicOffset instead, and the next id handed out is then 1000001 again.
          if (objectId == uint.MaxValue)
            objectId = DynamicOffset;
          return (int) objectId;
        });

      return (uint) Interlocked.Increment(ref _requestIdCounter);
    }

    private void OnFlaggedReply(SimConnect b, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE c)
    {
      Delegate p;
      // A reply can come in several entries. The callback is kept until the entry whose
      // EntryNumber equals OutOf, and that entry removes it. For example, with OutOf 3, entries 1
      // and 2 only look the callback up, and entry 3 takes it out.
      if (c.dwentrynumber != c.dwoutof)
        _typedDataCallbacks.TryGetValue(c.dwRequestID, out p);
      else
        _typedDataCallbacks.TryRemove(c.dwRequestID, out p);
      // Only the first data element is passed on. If no callback is registered under the id,
      // nothing is invoked.
      p?.DynamicInvoke(c.dwData[0], c.dwObjectID, c.dwentrynumber);
    }

    private void OnCommand(SimConnect b, SIMCONNECT_RECV_SIMOBJECT_DATA c)
    {
      TakeReceiver(c.dwRequestID)?.DynamicInvoke(c.dwData);
    }

    private Delegate TakeReceiver(uint b)
    {
      Delegate c;
      // Ids at or above DynamicOffset were issued for ONCE requests, so their receiver is removed
      // on first delivery. Lower ids are periodic, and their receiver stays for later replies.
      if (b >= DynamicOffset)
        _dataReceivers.TryRemove(b, out c);
      else
        _dataReceivers.TryGetValue(b, out c);
      return c;
    }

    private uint GetDefinitionId<T>()
    {
      // Each type gets its definition built once and then reuses the cached id.
      return _definitionIds.GetOrAdd(typeof(T), CreateDefinition<T>);
    }

    private void AddFields<T>(uint b)
    {
      // Fields are added in the order of their marshalled offset, so the definition follows the
      // struct's memory layout whatever order reflection returns them in. Fields without
      // SimVarInfoAttribute are left out of the definition.
      foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy).OrderBy(f => Marshal.OffsetOf<T>(f.Name).ToInt64()))
      {
        var attr = field.GetCustomAttribute<SimVarInfoAttribute>();
        if (attr != null)
          Endpoint.AddToDataDefinition(b, attr.Name, attr.Units, GetFieldKind(field), 0.0f, uint.MaxValue);
      }
    }

    private DataType GetFieldKind(FieldInfo b)
    {
      var type = b.FieldType;
      if (type == typeof(string))
      {
        var attr = b.GetCustomAttribute<MarshalAsAttribute>();
        // A string without MarshalAs has no fixed size and is mapped as variable-length. A fixed
        // size other than 8, 32, 64, 128, 256 or 260 yields INVALID.
        if (attr == null)
          return DataType.STRINGV;
        switch (attr.SizeConst)
        {
          case 8:
            return DataType.STRING8;
          case 32:
            return DataType.STRING32;
          case 64:
            return DataType.STRING64;
          case 128:
            return DataType.STRING128;
          case 256:
            return DataType.STRING256;
          case 260:
            return DataType.STRING260;
          default:
            return DataType.INVALID;
        }
      }

      // Signed and unsigned types of the same width map to the same kind.
      if (type == typeof(int))
        return DataType.INT32;
      if (type == typeof(uint))
        return DataType.INT32;
      if (type == typeof(long))
        return DataType.INT64;
      if (type == typeof(ulong))
        return DataType.INT64;

      if (type == typeof(float))
        return DataType.FLOAT32;
      if (type == typeof(double))
        return DataType.FLOAT64;

      if (type == typeof(PlaneStateData))
        return DataType.INITPOSITION;
      if (type == typeof(MarkerStateRecord))
        return DataType.MARKERSTATE;
      if (type == typeof(GeoStateRecord))
        return DataType.WAYPOINT;
      if (type == typeof(SIMCONNECT_DATA_LATLONALT))
        return DataType.LATLONALT;
      if (type == typeof(Vector3D))
        return DataType.XYZ;
      return DataType.INVALID;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose()
    {
      Endpoint.Dispose();
    }

    private uint CreateDefinition<T>(Type b)
    {
      var objectId = (uint) Interlocked.Increment(ref _definitionIdCounter);
      // All fields are added to the definition before the struct is registered under the same id.
      AddFields<T>(objectId);
      Endpoint.RegisterDataDefineStruct<T>(objectId);
      return objectId;
    }
  }
}
