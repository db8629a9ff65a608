/*
 * Wraps a SimConnect-derived channel so that callers make requests with plain callbacks instead of
 * handling raw reply messages. Each request method takes a fresh id from an Interlocked counter
 * and stores the callback under that id in a concurrent dictionary before calling the channel. The
 * reply handlers attached in the constructor look the id up and invoke the callback, removing it
 * when the reply is one-shot. Event names and data-structure types are mapped to ids on first use
 * and cached, so later calls reuse the same id. Disposing the client disposes the channel.
 */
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
  internal class SimClient<TChannel> : IDisposable where TChannel : SimConnect
  {
    /// <summary>
    /// Assigned only in the constructor, which replaces this default.
    /// </summary>
    private readonly TChannel _endpoint = default(TChannel);

    public TChannel Endpoint {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        return _endpoint;
      }
    }

    /// <summary>
    /// Raised after the session event has first been passed to any uint handler registered under
    /// its event id.
    /// </summary>
    public event EventHandler<SessionEventArgs> SessionEventReceived;

    /// <summary>
    /// Shared by system-event subscriptions and client-event mappings, so both kinds draw from one
    /// sequence and their ids never coincide within this client.
    /// </summary>
    private int _eventIdCounter = 0;
    private readonly ConcurrentDictionary<string, uint> _eventIds = new ConcurrentDictionary<string, uint>();
    /// <summary>
    /// Bound once in the constructor and passed to GetOrAdd by GetEventId.
    /// </summary>
    private readonly Func<string, uint> _eventIdFactory;
    /// <summary>
    /// Once-only data requests are numbered from DynamicOffset upward, and recurring ones from 1.
    /// TakeReceiver uses this split to decide whether to drop a receiver after its reply.
    /// </summary>
    private int _onceRequestCounter = DynamicOffset;
    private readonly ConcurrentDictionary<Type, uint> _definitionIds = new ConcurrentDictionary<Type, uint>();
    /// <summary>
    /// Each value is the Action&lt;T&gt; for the requested type and is called through
    /// DynamicInvoke. Unsubscribe leaves a null value under the id.
    /// </summary>
    private readonly ConcurrentDictionary<uint, Delegate> _dataReceivers = new ConcurrentDictionary<uint, Delegate>();
    private readonly ConcurrentDictionary<uint, Action<uint>> _eventHandlers = new ConcurrentDictionary<uint, Action<uint>>();

    public delegate void TypedDataCallback<in TData>(TData data, uint objectId, uint entryNumber);

    /// <summary>
    /// Checked before _eventHandlers in OnMappedReply, so a typed handler hides a uint handler
    /// under the same id.
    /// </summary>
    private readonly ConcurrentDictionary<uint, ObjectTypeCallback> _typedEventHandlers = new ConcurrentDictionary<uint, ObjectTypeCallback>();
    private readonly ConcurrentDictionary<uint, Action<string>> _textCallbacks = new ConcurrentDictionary<uint, Action<string>>();
    private readonly ConcurrentDictionary<uint, Action<ObjectReply>> _objectCallbacks = new ConcurrentDictionary<uint, Action<ObjectReply>>();
    private readonly ConcurrentDictionary<uint, Action<uint>> _objectIdCallbacks = new ConcurrentDictionary<uint, Action<uint>>();
    private readonly ConcurrentDictionary<uint, Delegate> _typedDataCallbacks = new ConcurrentDictionary<uint, Delegate>();

    private const int DynamicOffset = 1000000;

    /// <summary>
    /// Each request family has its own counter. Ids from different counters may be numerically
    /// equal, but they live in different dictionaries and come back through different reply events.
    /// </summary>
    private int _requestIdCounter = 0;
    private int _definitionIdCounter = 0;
    private int _textRequestCounter = 0;
    private int _objectRequestCounter = 0;
    private int _positionRequestCounter = 0;

    public delegate void ObjectTypeCallback(uint data, SIMCONNECT_SIMOBJECT_TYPE objType);

    /// <summary>
    /// Attaches all reply handlers before this instance can issue any request, so no reply to one
    /// of its requests arrives unrouted.
    /// </summary>
    public SimClient(TChannel endpoint)
    {
      _endpoint = endpoint;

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

    /// <summary>
    /// Session events go to any uint handler first and are then raised to outside subscribers.
    /// </summary>
    private void OnSessionEvent(SimConnect sender, SessionEventArgs e)
    {
      OnIdentifiedReply(sender, e);
      SessionEventReceived?.Invoke(this, e);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RequestFrame()
    {
      Subscribe("Frame");
    }

    /// <summary>
    /// Shares _positionRequestCounter with the other object-creating calls, keeping ids unique in
    /// _objectIdCallbacks. The callback receives the assigned object id once, through OnUintReply.
    /// </summary>
    public void SendPositionRequest(float lat, float lon, float alt, float radius, float height, float coreRate, float coreTurbulence, float sinkRate, float sinkTurbulence, float coreSize, float coreTransitionSize, float sinkLayerSize, float sinkTransitionSize, Action<uint> callback)
    {
      uint requestId = (uint) Interlocked.Increment(ref _positionRequestCounter);
      _objectIdCallbacks[requestId] = callback;
      Endpoint.WeatherCreateThermal(requestId, lat, lon, alt, radius, height, coreRate, coreTurbulence, sinkRate, sinkTurbulence, coreSize, coreTransitionSize, sinkLayerSize, sinkTransitionSize);
    }

    /// <summary>
    /// Takes an id from the shared counter but stores no callback, so any assigned-id reply for it
    /// is ignored by OnUintReply.
    /// </summary>
    public void SendAckRequest(uint objectId)
    {
      uint requestId = (uint) Interlocked.Increment(ref _positionRequestCounter);
      Endpoint.SendAckRequest(objectId, requestId);
    }

    /// <summary>
    /// TryRemove takes the callback out as it is read, so a second reply with the same request id
    /// does nothing.
    /// </summary>
    private void OnUintReply(SimConnect sender, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID reply)
    {
      if (_objectIdCallbacks.TryRemove(reply.dwRequestID, out var callback))
        callback(reply.dwObjectID);
    }

    public void RequestPositionByName(string title, PlaneStateData position, Action<uint> callback)
    {
      uint requestId = (uint) Interlocked.Increment(ref _positionRequestCounter);
      _objectIdCallbacks[requestId] = callback;
      Endpoint.RequestPositionByName(title, position, requestId);
    }

    public void RequestNamedPosition(string containerTitle, string tailNumber, PlaneStateData position, Action<uint> callback)
    {
      uint requestId = (uint) Interlocked.Increment(ref _positionRequestCounter);
      _objectIdCallbacks[requestId] = callback;
      Endpoint.AICreateNonATCAircraft(containerTitle, tailNumber, position, requestId);
    }

    public void SendIdNotification(uint objectId)
    {
      uint requestId = (uint) Interlocked.Increment(ref _positionRequestCounter);
      Endpoint.SendIdNotification(objectId, requestId);
    }

    private void OnObjectReply(SimConnect sender, ObjectReply reply)
    {
      if (_objectCallbacks.TryRemove(reply.RequestId, out var callback))
        callback(reply);
    }

    /// <summary>
    /// Replies come back through OnObjectReply, which invokes and removes the callback.
    /// </summary>
    public void RequestObjectReply(string type, Action<ObjectReply> callback)
    {
      uint requestId = (uint) Interlocked.Increment(ref _objectRequestCounter);
      _objectCallbacks[requestId] = callback;
      Endpoint.RequestObjectReply(requestId, type);
    }

    /// <summary>
    /// One-shot, like OnUintReply. The callback receives the observation text from szMetar.
    /// </summary>
    private void OnStringReply(SimConnect sender, SIMCONNECT_RECV_WEATHER_OBSERVATION reply)
    {
      Action<string> callback;
      if (_textCallbacks.TryRemove(reply.dwRequestID, out callback))
        callback(reply.szMetar);
    }

    public void RequestTextAt(float lat, float lon, Action<string> callback)
    {
      uint requestId = (uint) Interlocked.Increment(ref _textRequestCounter);
      _textCallbacks[requestId] = callback;
      Endpoint.WeatherRequestObservationAtNearestStation(requestId, lat, lon);
    }

    /// <summary>
    /// All three text requests share _textRequestCounter, so their ids never clash in
    /// _textCallbacks.
    /// </summary>
    public void RequestText(string icao, Action<string> callback)
    {
      uint requestId = (uint) Interlocked.Increment(ref _textRequestCounter);
      _textCallbacks[requestId] = callback;
      Endpoint.WeatherRequestObservationAtStation(requestId, icao);
    }

    public void RequestTextWithOffset(float x, float y, float z, Action<string> callback)
    {
      uint requestId = (uint) Interlocked.Increment(ref _textRequestCounter);
      _textCallbacks[requestId] = callback;
      Endpoint.RequestTextWithOffset(requestId, x, y, z);
    }

    /// <summary>
    /// A typed handler, if present, consumes the reply. Otherwise it falls back to the plain uint
    /// handlers.
    /// </summary>
    private void OnMappedReply(SimConnect sender, MappedReply reply)
    {
      if (_typedEventHandlers.TryGetValue(reply.uEventID, out var handler))
      {
        handler(reply.dwData, reply.Kind);
        return;
      }

      OnIdentifiedReply(sender, reply);
    }

    private void OnIdentifiedReply(SimConnect sender, SIMCONNECT_RECV_EVENT reply)
    {
      if (_eventHandlers.TryGetValue(reply.uEventID, out var handler))
        handler(reply.dwData);
    }

    /// <summary>
    /// Takes a new id on every call, so subscribing twice to one name creates two independent
    /// subscriptions.
    /// </summary>
    public void SubscribeUint(string eventName, Action<uint> handler)
    {
      var eventId = (uint) Interlocked.Increment(ref _eventIdCounter);
      _eventHandlers[eventId] = handler;
      Endpoint.SubscribeToSystemEvent(eventId, eventName);
    }

    public void SubscribeTyped(string eventName, ObjectTypeCallback handler)
    {
      var eventId = (uint) Interlocked.Increment(ref _eventIdCounter);
      _typedEventHandlers[eventId] = handler;
      Endpoint.SubscribeToSystemEvent(eventId, eventName);
    }

    /// <summary>
    /// No handler is stored, so notifications for this id reach OnIdentifiedReply and find nothing
    /// to call.
    /// </summary>
    public void Subscribe(string eventName)
    {
      uint eventId = (uint) Interlocked.Increment(ref _eventIdCounter);
      Endpoint.SubscribeToSystemEvent(eventId, eventName);
    }

    /// <summary>
    /// Uses the cached mapped id, so one name always resolves to one handler, and a later call
    /// replaces the earlier one. GetEventId maps the name before the id is added to notification
    /// group 0.
    /// </summary>
    public void SubscribeByName(string eventName, Action<uint> handler)
    {
      var eventId = GetEventId(eventName);
      _eventHandlers[eventId] = handler;
      Endpoint.AddClientEventToNotificationGroup(0, eventId, false);
    }

    /// <summary>
    /// Passes the enum's numeric value as the object id, with group 0 and the priority flag, the
    /// same defaults that Send uses.
    /// </summary>
    public void SendToObject(SIMCONNECT_SIMOBJECT_TYPE objectType, string eventName, uint data)
    {
      SendWithOptions((uint) objectType, eventName, data, 0, EventFlags.GROUPID_IS_PRIORITY);
    }

    public void SendToObjectWithOptions(SIMCONNECT_SIMOBJECT_TYPE objectType, string eventName, uint data, uint groupId, EventFlags flags)
    {
      SendWithOptions((uint) objectType, eventName, data, groupId, flags);
    }

    public void SendWithOptions(uint objectId, string eventName, uint data, uint groupId, EventFlags flags)
    {
      uint eventId = GetEventId(eventName);
      Endpoint.TransmitClientEvent(objectId, eventId, data, groupId, flags);
    }

    public void Send(uint objectId, string eventName, uint data)
    {
      uint eventId = GetEventId(eventName);
      Endpoint.TransmitClientEvent(objectId, eventId, data, 0, EventFlags.GROUPID_IS_PRIORITY);
    }

    /// <summary>
    /// On first use of a name, CreateEventId maps it on the channel. Later calls return the cached
    /// id without another mapping.
    /// </summary>
    private uint GetEventId(string eventName)
    {
      return _eventIds.GetOrAdd(eventName, _eventIdFactory);
    }

    private uint CreateEventId(string eventName)
    {
      var objectId = (uint) Interlocked.Increment(ref _eventIdCounter);
      Endpoint.MapClientEventToSimEvent(objectId, eventName);
      return objectId;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SendTypedObject<T>(SIMCONNECT_SIMOBJECT_TYPE objectType, T data)
    {
      SendTypedObject((uint) objectType, data);
    }

    /// <summary>
    /// The data definition for T is built and registered on first use, then reused.
    /// </summary>
    public void SendTypedObject<T>(uint objectId, T data)
    {
      var definitionId = GetDefinitionId<T>();
      Endpoint.SetDataOnSimObject(definitionId, objectId, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
    }

    public uint RegisterTypedReceiver<T>(SIMCONNECT_SIMOBJECT_TYPE objectType, SIMCONNECT_PERIOD period, Action<T> receiver)
    {
      return RegisterTypedReceiver((uint) objectType, period, receiver);
    }

    /// <summary>
    /// The period decides the id range. For example, ONCE yields 1000001 and higher, and the
    /// receiver is dropped after one reply. A recurring period yields 1, 2 and so on, and the
    /// receiver stays until Unsubscribe.
    /// </summary>
    public uint RegisterTypedReceiver<T>(uint objectId, SIMCONNECT_PERIOD period, Action<T> receiver)
    {
      var requestId = NextRequestId(period);
      var definitionId = GetDefinitionId<T>();
      _dataReceivers[requestId] = receiver;
      Endpoint.RequestDataOnSimObject(requestId, definitionId, objectId, period, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
      return requestId;
    }

    /// <summary>
    /// Nulling the entry stops OnCommand from calling the receiver even if further data arrives.
    /// The request is then reissued with period NEVER.
    /// </summary>
    public void Unsubscribe(uint requestId)
    {
      _dataReceivers[requestId] = null;
      Endpoint.RequestDataOnSimObject(requestId, 1, 1, SIMCONNECT_PERIOD.NEVER, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
    }

    /// <summary>
    /// The callback can run once per matching object. OnFlaggedReply keeps it until the last entry
    /// arrives.
    /// </summary>
    public void SubscribeOnceTyped<T>(uint radiusMeters, SIMCONNECT_SIMOBJECT_TYPE objectType, TypedDataCallback<T> callback)
    {
      var requestId = NextRequestId(SIMCONNECT_PERIOD.ONCE);
      var definitionId = GetDefinitionId<T>();
      _typedDataCallbacks[requestId] = callback;
      Endpoint.RequestDataOnSimObjectType(requestId, definitionId, radiusMeters, objectType);
    }

    /// <summary>
    /// For ONCE, the lambda advances the counter by one, wrapping back to DynamicOffset if the
    /// result would reach uint.MaxValue, so these ids stay at or above DynamicOffset.
    /// </summary>
    private uint NextRequestId(SIMCONNECT_PERIOD period)
    {
      if (period == SIMCONNECT_PERIOD.NEVER)
        return uint.MaxValue;

      if (period == SIMCONNECT_PERIOD.ONCE)
        return (uint) ThreadSafeInit.Apply(ref _onceRequestCounter, a =>
        {
          var objectId = (uint) a;
          ++objectId;
          if (objectId == uint.MaxValue)
            objectId = DynamicOffset;
          return (int) objectId;
        });

      return (uint) Interlocked.Increment(ref _requestIdCounter);
    }

    /// <summary>
    /// With dwoutof 3, entries 1 and 2 only read the callback, and entry 3 removes it. Every entry
    /// is delivered with its object id and entry number.
    /// </summary>
    private void OnFlaggedReply(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE reply)
    {
      Delegate callback;
      if (reply.dwentrynumber != reply.dwoutof)
        _typedDataCallbacks.TryGetValue(reply.dwRequestID, out callback);
      else
        _typedDataCallbacks.TryRemove(reply.dwRequestID, out callback);
      callback?.DynamicInvoke(reply.dwData[0], reply.dwObjectID, reply.dwentrynumber);
    }

    private void OnCommand(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA reply)
    {
      TakeReceiver(reply.dwRequestID)?.DynamicInvoke(reply.dwData);
    }

    /// <summary>
    /// Ids at or above DynamicOffset come from ONCE requests and are removed on their reply. Lower
    /// ids belong to recurring requests and are kept.
    /// </summary>
    private Delegate TakeReceiver(uint requestId)
    {
      Delegate receiver;
      if (requestId >= DynamicOffset)
        _dataReceivers.TryRemove(requestId, out receiver);
      else
        _dataReceivers.TryGetValue(requestId, out receiver);
      return receiver;
    }

    private uint GetDefinitionId<T>()
    {
      return _definitionIds.GetOrAdd(typeof(T), CreateDefinition<T>);
    }

    private void AddFields<T>(uint definitionId)
    {
      // Fields are sorted by their marshalled offset so that definition entries follow the
      // struct's memory layout, which RegisterDataDefineStruct relies on. Fields without
      // SimVarInfoAttribute are skipped.
      foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy).OrderBy(f => Marshal.OffsetOf<T>(f.Name).ToInt64()))
      {
        var attr = field.GetCustomAttribute<SimVarInfoAttribute>();
        if (attr != null)
          Endpoint.AddToDataDefinition(definitionId, attr.Name, attr.Units, GetFieldKind(field), 0.0f, uint.MaxValue);
      }
    }

    /// <summary>
    /// For strings, the MarshalAs SizeConst picks the fixed-length kind. For example, 64 gives
    /// STRING64, a size of 100 gives INVALID, and no attribute gives STRINGV. Signed and unsigned
    /// integers map to the same INT32 or INT64 kind.
    /// </summary>
    private DataType GetFieldKind(FieldInfo field)
    {
      var type = field.FieldType;
      if (type == typeof(string))
      {
        var attr = field.GetCustomAttribute<MarshalAsAttribute>();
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

    /// <summary>
    /// Fields must be added under the new id before the struct is registered against it.
    /// </summary>
    private uint CreateDefinition<T>(Type type)
    {
      var objectId = (uint) Interlocked.Increment(ref _definitionIdCounter);
      AddFields<T>(objectId);
      Endpoint.RegisterDataDefineStruct<T>(objectId);
      return objectId;
    }
  }
}
