// Stand-in for the part of the managed SimConnect API (Microsoft.FlightSimulator.SimConnect) that 008 calls under
// made-up names whose real ones the project doesn't show: these reply types, the marker-state struct, and these
// members of the handle (SimConnect.cs holds the rest, under the real names). A plain stand-in of the simulator: no
// simulator is behind it, and nothing raises these replies.
using System;

namespace Microsoft.FlightSimulator.SimConnect
{
    public delegate void ReplyHandler<TReply>(SimConnect sender, TReply data);

    /// <summary>SIMCONNECT_DATA_MARKERSTATE</summary>
    public struct MarkerStateRecord
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
        public string MarkerName;
        public uint MarkerState;
    }

    /// <summary>SIMCONNECT_RECV_EVENT_OBJECT_ADDREMOVE</summary>
    public class MappedReply : SIMCONNECT_RECV_EVENT { public SIMCONNECT_SIMOBJECT_TYPE Kind; }
    /// <summary>SIMCONNECT_RECV_EVENT of a system event</summary>
    public class SessionEventArgs : SIMCONNECT_RECV_EVENT { }
    /// <summary>SIMCONNECT_RECV_FACILITIES_LIST</summary>
    public class ObjectReply { public uint RequestId; }
    /// <summary>SIMCONNECT_RECV_QUIT / _OPEN / _EXCEPTION and the others the code only names.</summary>
    public class RequestArgs { }
    public class ResponseArgs { }
    public class DataArgs { }

    public partial class SimConnect
    {
        public event ReplyHandler<ObjectReply> ObjectReplyReceived;
        public event ReplyHandler<SessionEventArgs> SessionEventReceived;
        public event ReplyHandler<MappedReply> MappedReplyReceived;

        public void RequestTextWithOffset(uint requestId, float x, float y, float z) { }
        public void RequestObjectReply(uint requestId, string type) { }
        public void RequestPositionByName<T>(string title, T position, uint requestId) { }
        public void SendAckRequest(uint objectId, uint requestId) { }
        public void SendIdNotification(uint objectId, uint requestId) { }
    }
}
