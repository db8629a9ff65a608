/*
 * Bridges typed C# calls onto a ConnectionBase link by turning names, types and array shapes into
 * numeric ids and sending values or listener requests through the link. Ids are cached in
 * concurrent dictionaries, so each distinct string, type or (type, count) pair keeps one id for
 * the bridge's lifetime. Each listener registration first stores the caller's callback under a
 * fresh request id and then tells the link to register, returning a handle built from those ids.
 * Incoming named data arrives as an object array and is turned back into the requested type
 * through the converters table or struct conversion.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

public partial class HostBridge : IDisposable
{
    public delegate void EntryCallback (uint data, ObjectScope objType);

    enum RepeatMode {
        Repeating,
        Once,
        Never
    }
    
    /// <summary>
    /// Contravariant in T0, so a callback taking a base type can be stored for a derived data type.
    /// </summary>
    public delegate void DataCallback<in T0> (T0 data, uint objectId, uint entryNumber);

    private const int ReservedIdCount = 1000000;
    
    private readonly ConnectionBase connection;
    public ConnectionBase Link {
        get {
            return connection;
        }
    }

    /// <summary>
    /// The factory methods are held as delegate fields so that each GetOrAdd call reuses one
    /// delegate instead of converting the method group, and allocating a new delegate, every time.
    /// </summary>
    private readonly Func<string, uint> hashNameFactory;
    private readonly Func<string, uint> keyIdFactory;
    private readonly Func<Type, uint> typeIdFactory;
    private readonly Func<(Type, int), uint> arrayTypeIdFactory;
    private readonly Func<Type, FieldInfo[]> orderedFieldsFactory;
    
    private readonly ConcurrentDictionary<string, uint> stringIds = new ConcurrentDictionary<string, uint>();
    private readonly ConcurrentDictionary<string, uint> hashedNames = new ConcurrentDictionary<string, uint>();
    
    /// <summary>
    /// Starts at 1,000,000, the same value as ReservedIdCount.
    /// </summary>
    private int nextId = 1000 * 1000;
    private readonly ConcurrentDictionary<Type, uint> typeIds = new ConcurrentDictionary<Type, uint>();
    private readonly ConcurrentDictionary<(Type, int), uint> arrayTypeIds = new ConcurrentDictionary<(Type, int), uint>();

    private readonly ConcurrentDictionary<uint, Delegate> dataCallbacks = new ConcurrentDictionary<uint, Delegate>();
    private readonly ConcurrentDictionary<uint, Action<uint>> commandCallbacks = new ConcurrentDictionary<uint, Action<uint>>();
    private readonly ConcurrentDictionary<uint, EntryCallback> entryCallbacks = new ConcurrentDictionary<uint, EntryCallback>();
    private readonly ConcurrentDictionary<uint, Action<string>> textCallbacks = new ConcurrentDictionary<uint, Action<string>>();
    private readonly ConcurrentDictionary<uint, Action<TitleChangedArgs>> titleCallbacks = new ConcurrentDictionary<uint, Action<TitleChangedArgs>>();
    private readonly ConcurrentDictionary<uint, Action<uint>> startCallbacks = new ConcurrentDictionary<uint, Action<uint>>();
    private readonly ConcurrentDictionary<uint, Delegate> onceCallbacks = new ConcurrentDictionary<uint, Delegate>();
    
    /// <summary>
    /// Unboxing needs the exact boxed type, so the unsigned entries unbox the signed or unsigned
    /// partner first and then reinterpret it: a boxed byte 200 read as sbyte gives -56 in the
    /// default unchecked context.
    /// </summary>
    private readonly Dictionary<Type, Func<object, object>> converters = new Dictionary<Type, Func<object, object>>
    {
        { typeof(byte), o => (byte)o },
        { typeof(sbyte), o => (sbyte)(byte)o },
        { typeof(short), o => (short)o },
        { typeof(ushort), o => (ushort)(short)o },
        { typeof(int), o => (int)o },
        { typeof(uint), o => (uint)(int)o },
        { typeof(long), o => (long)o },
        { typeof(ulong), o => (ulong)(long)o },
        { typeof(float), o => (float)o },
        { typeof(double), o => (double)o },
        { typeof(byte[]), o => (byte[])o }
    };
    private readonly HashSet<Type> primitiveTypes = new HashSet<Type> {
        typeof(byte), typeof(sbyte), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(byte[])
    };
    private readonly ConcurrentDictionary<Type, FieldInfo[]> fieldCache = new ConcurrentDictionary<Type, FieldInfo[]>();

    public HostBridge (ConnectionBase link) {
        connection = link;
        // GameStarted and GameRestarted share OnGameStart, so a restart is handled exactly like a
        // first start.
        Link.GameStarted += OnGameStart;
        Link.TimerFired += OnTimer;
        Link.Ticked += OnTick;
        Link.KeyReceived += OnKeyEvent;
        Link.TitleChanged += OnTitleChanged;
        Link.SceneUpdated += OnSceneUpdate;
        Link.ObjectChanged += OnObjectStateChanged;
        Link.Collision += OnCollision;
        Link.GameRestarted += OnGameStart;

        hashNameFactory = HashName;
        keyIdFactory = ResolveKeyId;
        typeIdFactory = CreateTypeId;
        arrayTypeIdFactory = CreateArrayTypeId;
        orderedFieldsFactory = GetOrderedFields;
    }

    public event EventHandler<PositionArgs> StateChanged;

    public void DrawFrame () {
        SendCommand("Frame");
    }

    public void SetValue<T0> (ObjectScope scope, T0 value) => SetValue((uint) scope, value);

    public void SetValue<T0> (uint objectId, T0 value) {
        var typeId = GetTypeId<T0>();
        Link.SetValue(typeId, objectId, TagFlags.DEFAULT, value);
    }

    /// <summary>
    /// A type in primitiveTypes is passed through as it is; any other type is flattened into an
    /// object array of its field values in the order GetFields returns.
    /// </summary>
    public void SendArray<T0>(string name, T0 value, int count) {
        var nameId = GetStringId(name);
        var typeId = GetArrayTypeId<T0>(count);
        if (primitiveTypes.Contains(typeof(T0)))
            Link.SendArray(nameId, typeId, ArrayFlags.DEFAULT, 0, value);
        else {
            var values = ToFieldValues(value);
            Link.SendArray(nameId, typeId, ArrayFlags.DEFAULT, 0, (object) values);
        }
    }

    /// <summary>
    /// Only one level of flattening is done: a field whose type is not in primitiveTypes, such as a
    /// nested struct or string, throws NotSupportedException.
    /// </summary>
    private object[] ToFieldValues<T0>(T0 value) {
        var fields = GetFields(typeof(T0));
        var values = new object[fields.Length];
        for (var i = 0; i < fields.Length; i++) {
            if (primitiveTypes.Contains(fields[i].FieldType))
                values[i] = fields[i].GetValue(value);
            else
                throw new NotSupportedException("Unsupported data type");
        }
        return values;
    }

    public ChannelBase2 RegisterListener<T0> (ObjectScope scope, UpdatePeriod period, Action<T0> callback) => RegisterListener((uint) scope, period, callback);

    public ChannelBase2 RegisterListener<T0> (uint objectId, UpdatePeriod period, Action<T0> callback) {
        var requestId = NextRequestId(GetRepeatMode(period));
        var typeId = GetTypeId<T0>();
        // The callback is stored before the link is asked to register, so a lookup by requestId
        // made in response to that call can already find it.
        dataCallbacks[requestId] = callback;
        Link.RegisterListener(requestId, typeId, objectId, period, ChangeFlags.DEFAULT, 0, 0, 0);
        return new RangeChannel(this, requestId, typeId, objectId);
    }

    public ChannelBase2 RegisterNamedListener<T0> (string name, ClientEventId2 eventId, Action<T0> callback, int count = 0) {
        var nameId = GetStringId(name);
        var requestId = NextRequestId(GetRepeatMode(eventId));
        // count is part of the cache key, so (T0, 0) and (T0, 5) get separate array type ids.
        var typeId = GetArrayTypeId<T0>(count);
        // Incoming data is an object array: a type with a converter uses only its first element,
        // while any other type is rebuilt from the whole array by ConvertToStruct.
        dataCallbacks[requestId] = new Action<object[]>(data => {
            if (converters.TryGetValue(typeof(T0), out var convert))
                callback.DynamicInvoke(convert(data[0]));
            else
                callback.DynamicInvoke(ConvertToStruct(typeof(T0), data));
        });
        Link.RegisterNamedListener(nameId, requestId, typeId, eventId, ListenerFlags.DEFAULT, 0, 0, 0);
        return new NamedHandle(this, nameId, requestId, typeId);
    }

    /// <summary>
    /// Always uses RepeatMode.Once and the onceCallbacks table, and returns no handle, unlike the
    /// other registration methods.
    /// </summary>
    public void RegisterOnce<T0>(uint objectId, ObjectScope scope, DataCallback<T0> callback) {
        var requestId = NextRequestId(RepeatMode.Once);
        onceCallbacks[requestId] = callback;
        var typeId = GetTypeId<T0>();
        Link.RegisterOnce(requestId, typeId, objectId, scope);
    }
    
    private uint GetTypeId<T0>() {
        // When two threads add the same type together, ConcurrentDictionary may run the factory
        // twice but keeps only one value, so every caller sees the same id.
        return typeIds.GetOrAdd(typeof(T0), typeIdFactory);
    }

    private uint GetArrayTypeId<T0>(int count) {
        return arrayTypeIds.GetOrAdd((typeof(T0), count), arrayTypeIdFactory);
    }

    public void Dispose() {
        // Only the link is disposed; the event subscriptions made in the constructor are left as
        // they are.
        Link.Dispose();
    }
}
