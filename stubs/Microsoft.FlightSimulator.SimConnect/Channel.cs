// Stand-in for the managed SimConnect API (Microsoft.FlightSimulator.SimConnect), which 008 calls under renamed
// types: the handle Channel, the replies *Reply / *Args and the enums below. A plain stand-in of the simulator: no
// simulator is behind it. Data set on an object is kept and sent back when it is requested, and a transmitted event
// that is in a notification group comes back to the client as an event reply, as the simulator would echo it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.FlightSimulator.SimConnect
{
    public delegate void ReplyHandler<TReply>(Channel sender, TReply data);

    /// <summary>SIMCONNECT_SIMOBJECT_TYPE</summary>
    public enum ObjectKind { USER, ALL, AIRCRAFT, HELICOPTER, BOAT, GROUND }

    /// <summary>SIMCONNECT_PERIOD</summary>
    public enum UpdatePeriod { NEVER, ONCE, VISUAL_FRAME, SIM_FRAME, SECOND }

    /// <summary>SIMCONNECT_DATA_REQUEST_FLAG</summary>
    [Flags] public enum RequestFlags { DEFAULT, CHANGED, TAGGED }

    /// <summary>SIMCONNECT_DATA_SET_FLAG</summary>
    [Flags] public enum PostOptions { DEFAULT, TAGGED }

    /// <summary>SIMCONNECT_DATA_LATLONALT</summary>
    public struct EngineState
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    /// <summary>SIMCONNECT_DATA_MARKERSTATE</summary>
    public struct MarkerStateRecord
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
        public string MarkerName;
        public uint MarkerState;
    }

    /// <summary>SIMCONNECT_RECV_EVENT</summary>
    public class IdentifiedReply { public uint EventId; public uint Data; }
    /// <summary>SIMCONNECT_RECV_EVENT_OBJECT_ADDREMOVE</summary>
    public class MappedReply : IdentifiedReply { public ObjectKind Kind; }
    /// <summary>SIMCONNECT_RECV_EVENT of a system event</summary>
    public class SessionEventArgs : IdentifiedReply { }
    /// <summary>SIMCONNECT_RECV_SIMOBJECT_DATA</summary>
    public class CommandArgs { public uint RequestId; public uint ObjectId; public object[] Data; }
    /// <summary>SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE</summary>
    public class FlaggedReply : CommandArgs { public uint EntryNumber; public uint OutOf; }
    /// <summary>SIMCONNECT_RECV_ASSIGNED_OBJECT_ID</summary>
    public class UintReply { public uint RequestId; public uint ObjectId; }
    /// <summary>SIMCONNECT_RECV_SYSTEM_STATE</summary>
    public class StringReply { public uint RequestId; public string Text; }
    /// <summary>SIMCONNECT_RECV_FACILITIES_LIST</summary>
    public class ObjectReply { public uint RequestId; }
    /// <summary>SIMCONNECT_RECV_QUIT / _OPEN / _EXCEPTION and the others the code only names.</summary>
    public class RequestArgs { }
    public class ResponseArgs { }
    public class DataArgs { }

    /// <summary>The SimConnect handle.</summary>
    public class Channel : IDisposable
    {
        private readonly Dictionary<(uint, uint), object> data = new Dictionary<(uint, uint), object>();
        private readonly HashSet<uint> notified = new HashSet<uint>();

        public Channel(string name, IntPtr hWnd, uint userEventWin32, WaitHandle eventHandle, uint configIndex) { }

        public event ReplyHandler<CommandArgs> CommandReceived;
        public event ReplyHandler<FlaggedReply> FlaggedReplyReceived;
        public event ReplyHandler<IdentifiedReply> IdentifiedReplyReceived;
        public event ReplyHandler<StringReply> StringReplyReceived;
        public event ReplyHandler<ObjectReply> ObjectReplyReceived;
        public event ReplyHandler<UintReply> UintReplyReceived;
        public event ReplyHandler<SessionEventArgs> SessionEventReceived;
        public event ReplyHandler<MappedReply> MappedReplyReceived;

        public void MapEvent(uint eventId, string name) { }
        public void Subscribe(uint eventId, string name) { }
        public void AddToNotificationGroup(uint groupId, uint eventId, bool maskable) { notified.Add(eventId); }

        public void TransmitEvent(uint objectId, uint eventId, uint value, uint groupId, Enum flags)
        {
            if (notified.Contains(eventId))
                IdentifiedReplyReceived?.Invoke(this, new IdentifiedReply { EventId = eventId, Data = value });
        }

        public void AddToDefinition(uint definitionId, string name, string units, Enum kind, float epsilon, uint datumId) { }
        public void RegisterStruct<T>(uint definitionId) { }

        public void SetData<T>(uint definitionId, uint objectId, PostOptions flags, T value) { data[(definitionId, objectId)] = value; }

        public void RequestData(uint requestId, uint definitionId, uint objectId, UpdatePeriod period, RequestFlags flags, uint origin, uint interval, uint limit)
        {
            if (period != UpdatePeriod.NEVER && data.TryGetValue((definitionId, objectId), out var value))
                CommandReceived?.Invoke(this, new CommandArgs { RequestId = requestId, ObjectId = objectId, Data = new[] { value } });
        }

        public void RequestDataByType(uint requestId, uint definitionId, uint radius, ObjectKind kind) { }
        public void RequestText(uint requestId, string state) { }
        public void RequestTextAt(uint requestId, float x, float y) { }
        public void RequestTextWithOffset(uint requestId, float x, float y, float z) { }
        public void RequestObjectReply(uint requestId, string type) { }
        public void RequestPositionByName<T>(string title, T position, uint requestId) { }
        public void RequestNamedPosition<T>(string title, string tail, T position, uint requestId) { }
        public void SendPositionRequest(uint requestId, float a, float b, float c, float d, float e, float f, float g, float h, float i, float j, float k, float l, float m) { }
        public void SendAckRequest(uint objectId, uint requestId) { }
        public void SendIdNotification(uint objectId, uint requestId) { }
        public void Dispose() { }
    }
}
