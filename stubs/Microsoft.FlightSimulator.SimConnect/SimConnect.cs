// Stand-in for the managed SimConnect API of Microsoft Flight Simulator X (Microsoft.FlightSimulator.SimConnect.dll),
// and, compiled with P3D defined, of Prepar3D (LockheedMartin.Prepar3D.SimConnect.dll), under the API's own names as
// the server (002) and the MCP client (008) call it: called members only. A plain stand-in of the simulator: no
// simulator is behind it. Opening answers with an open message; data set on an object is kept and sent back when it
// is requested; a transmitted event that is in a notification group comes back as an event. Replies are handed out
// by ReceiveMessage, as the simulator does; the overloads with plain uint ids that 008 calls answer at once instead.
// SimConnect.MadeUpNames.cs holds what 008 calls under made-up names whose real ones the project doesn't show.
using System;
using System.Collections.Generic;
using System.Threading;

#if P3D
namespace LockheedMartin.Prepar3D.SimConnect
#else
namespace Microsoft.FlightSimulator.SimConnect
#endif
{
    public enum SIMCONNECT_DATATYPE { INT32 = 1, FLOAT64 = 4, STRING8 = 5, STRING64 = 7, LATLONALT = 15 }
    public enum SIMCONNECT_PERIOD { NEVER = 0, ONCE = 1, SIM_FRAME = 3, SECOND = 4 }
    public enum SIMCONNECT_SIMOBJECT_TYPE { USER = 0, AIRCRAFT = 1 }
    public enum SIMCONNECT_EXCEPTION : uint { WEATHER_UNABLE_TO_GET_OBSERVATION = 15 }
    [Flags] public enum SIMCONNECT_EVENT_FLAG : uint { DEFAULT = 0, GROUPID_IS_PRIORITY = 0x10 }
    [Flags] public enum SIMCONNECT_DATA_SET_FLAG : uint { DEFAULT = 0 }
    [Flags] public enum SIMCONNECT_DATA_REQUEST_FLAG : uint { DEFAULT = 0 }

    public struct SIMCONNECT_DATA_INITPOSITION
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public double Pitch;
        public double Bank;
        public double Heading;
        public uint OnGround;
        public uint Airspeed;
    }

    public struct SIMCONNECT_DATA_LATLONALT
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }

    public class SIMCONNECT_RECV { public uint dwSize; public uint dwVersion; public uint dwID; }
    public class SIMCONNECT_RECV_OPEN : SIMCONNECT_RECV { }
    public class SIMCONNECT_RECV_VERSION : SIMCONNECT_RECV
    {
        public uint dwApplicationVersionMajor, dwApplicationVersionMinor, dwApplicationBuildMajor, dwApplicationBuildMinor;
        public uint dwSimConnectVersionMajor, dwSimConnectVersionMinor, dwSimConnectBuildMajor, dwSimConnectBuildMinor;
    }
    public class SIMCONNECT_RECV_EVENT : SIMCONNECT_RECV { public uint uGroupID; public uint uEventID; public uint dwData; }
    public class SIMCONNECT_RECV_EXCEPTION : SIMCONNECT_RECV { public uint dwException; public uint dwSendID; public uint dwIndex; }
    public class SIMCONNECT_RECV_ASSIGNED_OBJECT_ID : SIMCONNECT_RECV { public uint dwRequestID; public uint dwObjectID; }
    public class SIMCONNECT_RECV_SYSTEM_STATE : SIMCONNECT_RECV { public uint dwRequestID; public string szString; }
    public class SIMCONNECT_RECV_WEATHER_OBSERVATION : SIMCONNECT_RECV { public uint dwRequestID; public string szMetar; }
    public class SIMCONNECT_RECV_CLOUD_STATE : SIMCONNECT_RECV { public uint dwRequestID; public object[] rgbData; }
    public class SIMCONNECT_RECV_SIMOBJECT_DATA : SIMCONNECT_RECV
    {
        public uint dwRequestID;
        public uint dwObjectID;
        public uint dwDefineID;
        public uint dwentrynumber;
        public uint dwoutof;
        public object[] dwData;
    }
    public class SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE : SIMCONNECT_RECV_SIMOBJECT_DATA { }

    /// <summary>The SimConnect handle.</summary>
    public partial class SimConnect : IDisposable
    {
        public const uint SIMCONNECT_UNUSED = uint.MaxValue;

        public delegate void RecvNullEventHandler(SimConnect sender, SIMCONNECT_RECV data);
        public delegate void RecvQuitEventHandler(SimConnect sender, SIMCONNECT_RECV data);
        public delegate void RecvOpenEventHandler(SimConnect sender, SIMCONNECT_RECV_OPEN data);
        public delegate void RecvVersionEventHandler(SimConnect sender, SIMCONNECT_RECV_VERSION data);
        public delegate void RecvEventEventHandler(SimConnect sender, SIMCONNECT_RECV_EVENT data);
        public delegate void RecvExceptionEventHandler(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data);
        public delegate void RecvAssignedObjectIdEventHandler(SimConnect sender, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID data);
        public delegate void RecvSystemStateEventHandler(SimConnect sender, SIMCONNECT_RECV_SYSTEM_STATE data);
        public delegate void RecvWeatherObservationEventHandler(SimConnect sender, SIMCONNECT_RECV_WEATHER_OBSERVATION data);
        public delegate void RecvCloudStateEventHandler(SimConnect sender, SIMCONNECT_RECV_CLOUD_STATE data);
        public delegate void RecvSimobjectDataEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data);
        public delegate void RecvSimobjectDataBytypeEventHandler(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data);

        public event RecvNullEventHandler OnRecvNull;
        public event RecvQuitEventHandler OnRecvQuit;
        public event RecvOpenEventHandler OnRecvOpen;
        public event RecvVersionEventHandler OnRecvVersion;
        public event RecvEventEventHandler OnRecvEvent;
        public event RecvExceptionEventHandler OnRecvException;
        public event RecvAssignedObjectIdEventHandler OnRecvAssignedObjectId;
        public event RecvSystemStateEventHandler OnRecvSystemState;
        public event RecvWeatherObservationEventHandler OnRecvWeatherObservation;
        public event RecvCloudStateEventHandler OnRecvCloudState;
        public event RecvSimobjectDataEventHandler OnRecvSimobjectData;
        public event RecvSimobjectDataBytypeEventHandler OnRecvSimobjectDataBytype;

        private readonly Queue<Action> replies = new Queue<Action>();
        private readonly Dictionary<(uint, uint), object> data = new Dictionary<(uint, uint), object>();
        private readonly Dictionary<uint, uint> groupOfEvent = new Dictionary<uint, uint>();

        public SimConnect(string szName, IntPtr hWnd, uint UserEventWin32, WaitHandle hEventHandle, uint ConfigIndex)
        {
            replies.Enqueue(() => OnRecvOpen?.Invoke(this, new SIMCONNECT_RECV_OPEN()));
        }

        /// <summary>Hands out the replies waiting, in the order they came.</summary>
        public void ReceiveMessage()
        {
            while (true)
            {
                Action reply;
                lock (replies)
                {
                    if (replies.Count == 0)
                        return;
                    reply = replies.Dequeue();
                }
                reply();
            }
        }

        private void Reply(Action reply)
        {
            lock (replies)
                replies.Enqueue(reply);
        }

        public void MapClientEventToSimEvent(Enum EventID, string EventName) { }
        public void MapClientEventToSimEvent(uint EventID, string EventName) { }
        public void SubscribeToSystemEvent(Enum EventID, string SystemEventName) { }
        public void SubscribeToSystemEvent(uint EventID, string SystemEventName) { }

        public void AddClientEventToNotificationGroup(Enum GroupID, Enum EventID, bool bMaskable)
        {
            AddClientEventToNotificationGroup(Convert.ToUInt32(GroupID), Convert.ToUInt32(EventID), bMaskable);
        }

        public void AddClientEventToNotificationGroup(uint GroupID, uint EventID, bool bMaskable)
        {
            groupOfEvent[EventID] = GroupID;
        }

        public void TransmitClientEvent(uint ObjectID, Enum EventID, uint dwData, Enum GroupID, SIMCONNECT_EVENT_FLAG Flags)
        {
            if (groupOfEvent.TryGetValue(Convert.ToUInt32(EventID), out uint group))
                Reply(() => OnRecvEvent?.Invoke(this, new SIMCONNECT_RECV_EVENT { uGroupID = group, uEventID = Convert.ToUInt32(EventID), dwData = dwData }));
        }

        public void TransmitClientEvent(uint ObjectID, uint EventID, uint dwData, uint GroupID, Enum Flags)
        {
            if (groupOfEvent.TryGetValue(EventID, out uint group))
                OnRecvEvent?.Invoke(this, new SIMCONNECT_RECV_EVENT { uGroupID = group, uEventID = EventID, dwData = dwData });
        }

        public void AddToDataDefinition(Enum DefineID, string DatumName, string UnitsName, SIMCONNECT_DATATYPE DatumType, float fEpsilon, uint DatumID) { }
        public void AddToDataDefinition(uint DefineID, string DatumName, string UnitsName, Enum DatumType, float fEpsilon, uint DatumID) { }
        public void RegisterDataDefineStruct<T>(Enum dwID) { }
        public void RegisterDataDefineStruct<T>(uint dwID) { }

        public void SetDataOnSimObject(Enum DefineID, uint ObjectID, SIMCONNECT_DATA_SET_FLAG Flags, object pDataSet)
        {
            SetDataOnSimObject(Convert.ToUInt32(DefineID), ObjectID, Flags, pDataSet);
        }

        public void SetDataOnSimObject(uint DefineID, uint ObjectID, SIMCONNECT_DATA_SET_FLAG Flags, object pDataSet)
        {
            data[(DefineID, ObjectID)] = pDataSet;
        }

        public void RequestDataOnSimObject(Enum RequestID, Enum DefineID, uint ObjectID, SIMCONNECT_PERIOD Period, SIMCONNECT_DATA_REQUEST_FLAG Flags, uint origin, uint interval, uint limit)
        {
            if (data.TryGetValue((Convert.ToUInt32(DefineID), ObjectID), out object value))
                Reply(() => OnRecvSimobjectData?.Invoke(this, new SIMCONNECT_RECV_SIMOBJECT_DATA { dwRequestID = Convert.ToUInt32(RequestID), dwObjectID = ObjectID, dwDefineID = Convert.ToUInt32(DefineID), dwData = new[] { value } }));
        }

        public void RequestDataOnSimObject(uint RequestID, uint DefineID, uint ObjectID, SIMCONNECT_PERIOD Period, SIMCONNECT_DATA_REQUEST_FLAG Flags, uint origin, uint interval, uint limit)
        {
            if (Period != SIMCONNECT_PERIOD.NEVER && data.TryGetValue((DefineID, ObjectID), out object value))
                OnRecvSimobjectData?.Invoke(this, new SIMCONNECT_RECV_SIMOBJECT_DATA { dwRequestID = RequestID, dwObjectID = ObjectID, dwData = new[] { value } });
        }

        public void RequestDataOnSimObjectType(Enum RequestID, Enum DefineID, uint dwRadiusMeters, SIMCONNECT_SIMOBJECT_TYPE type) { }
        public void RequestDataOnSimObjectType(uint RequestID, uint DefineID, uint dwRadiusMeters, SIMCONNECT_SIMOBJECT_TYPE type) { }
        public void RequestSystemState(Enum RequestID, string szState) { }
        public void RequestVersion(Enum RequestID) { }
        public void AICreateNonATCAircraft(string szContainerTitle, string szTailNumber, SIMCONNECT_DATA_INITPOSITION InitPos, Enum RequestID) { }
        public void AICreateNonATCAircraft<T>(string szContainerTitle, string szTailNumber, T InitPos, uint RequestID) { }
        public void AIRemoveObject(uint ObjectID, Enum RequestID) { }
        public void CameraSetRelative6DOF(float fDeltaX, float fDeltaY, float fDeltaZ, float fPitchDeg, float fBankDeg, float fHeadingDeg) { }
        public void WeatherCreateThermal(Enum RequestID, float lat, float lon, float alt, float radius, float height, float coreRate, float coreTurbulence, float sinkRate, float sinkTurbulence, float coreSize, float coreTransitionSize, float sinkLayerSize, float sinkTransitionSize) { }
        public void WeatherCreateThermal(uint RequestID, float lat, float lon, float alt, float radius, float height, float coreRate, float coreTurbulence, float sinkRate, float sinkTurbulence, float coreSize, float coreTransitionSize, float sinkLayerSize, float sinkTransitionSize) { }
        public void WeatherRemoveThermal(uint ObjectID) { }
        public void WeatherRequestCloudState(Enum RequestID, float minLat, float minLon, float minAlt, float maxLat, float maxLon, float maxAlt, uint dwFlags) { }
        public void WeatherRequestObservationAtNearestStation(Enum RequestID, float lat, float lon) { }
        public void WeatherRequestObservationAtNearestStation(uint RequestID, float lat, float lon) { }
        public void WeatherRequestObservationAtStation(Enum RequestID, string szICAO) { }
        public void WeatherRequestObservationAtStation(uint RequestID, string szICAO) { }
        public void WeatherSetModeCustom() { }
        public void WeatherSetModeGlobal() { }
        public void WeatherSetModeTheme(string szThemeName) { }
        public void WeatherSetObservation(uint Seconds, string szMETAR) { }
        public void Dispose() { }
    }
}
