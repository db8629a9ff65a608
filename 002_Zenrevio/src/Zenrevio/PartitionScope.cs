/*
 * Bridges the application to a flight simulator through SimConnect: it injects weather, wind-shear
 * thermals, a traffic aircraft and camera offsets, and relays light and gear switch states as
 * client events. The constructor connects on the UI thread and starts a background thread that
 * calls GenerateStream again each second while the handle is null. Replies reach the handlers
 * through ReceiveMessage in GenerateAssistant. Weather requests link a generated request id to a
 * callback, which OrderMenuItem runs once and drops. Old entries are purged on a timer, and
 * failing calls replace the handle with DeploymentList.parentVersion.
 */
using Microsoft.FlightSimulator.SimConnect;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace ZenreVio
{
  internal sealed class PartitionScope
  {
    /// <summary>
    /// When true, GenerateStream maps the client events and announces the module, and EditPane is
    /// allowed to send light and gear states.
    /// </summary>
    public static bool keywordsMap = true;
    /// <summary>
    /// Next request id to try for callback requests. It starts at 10, above the fixed
    /// DATA_REQUEST_ID values 0 to 3, so replies to those fixed ids are never taken as callback
    /// replies.
    /// </summary>
    private static uint namesAvailable = 10;
    private static PartitionScope parentVersion;
    public static string activeMessage = "";
    /// <summary>
    /// Aircraft title that QuoteImage uses when it does not use activeMessage. The constructor
    /// chooses it from the flag it is given.
    /// </summary>
    private string propStoreLength;
    /// <summary>
    /// Maps each context to the simulator object id of its thermal. CopyImage fills it and
    /// ProcessDirectory empties it, both under a lock on the dictionary.
    /// </summary>
    private Dictionary<SolutionContext, uint> activePath = new Dictionary<SolutionContext, uint>();
    /// <summary>
    /// Pending weather callbacks by request id. It is locked by itself in OrderMenuItem and nested
    /// inside the generatorAvailable lock elsewhere.
    /// </summary>
    private Dictionary<uint, OutlineSite> parentNames = new Dictionary<uint, OutlineSite>();
    /// <summary>
    /// Time each pending request was issued, keyed like parentNames, so that GenerateAssistant can
    /// drop requests that never got a reply.
    /// </summary>
    private Dictionary<uint, DateTime> generatorAvailable = new Dictionary<uint, DateTime>();
    /// <summary>
    /// Time of the last purge. MinValue makes the first GenerateAssistant call purge at once.
    /// </summary>
    private DateTime namesInitialized = DateTime.MinValue;
    /// <summary>
    /// Object id of the aircraft QuoteImage last created. It is set when the REQUEST_ACFT reply
    /// arrives.
    /// </summary>
    private uint? dataAvailable;
    /// <summary>
    /// Context from the last CloseView call, waiting for its thermal object id in CopyImage.
    /// </summary>
    private SolutionContext managerLength;
    private Thread pathDisposed;
    private bool childSession = false;
    private SimConnect messageHandle;

    public static PartitionScope instance
    {
      get
      {
        return parentVersion;
      }
      private set
      {
        parentVersion = value;
      }
    }

    /// <summary>
    /// Registers the new object as the static instance before it connects. If GenerateStream
    /// throws, childSession is set, the failure is logged and no reconnect thread starts.
    /// </summary>
    public PartitionScope(bool parentVersion)
    {
      PartitionScope.instance = this;
      try
      {
        GenerateStream();
      }
      catch
      {
        childSession = true;
      }
      if (childSession)
      {
        BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), NetworkConverter.AttachTemplate(100188), true);
      }
      else
      {
        pathDisposed = new Thread(NavigateConnection);
        pathDisposed.IsBackground = true;
        pathDisposed.Start();
        propStoreLength = parentVersion ? NetworkConverter.AttachTemplate(66040) : NetworkConverter.AttachTemplate(100334);
      }
    }

    /// <summary>
    /// Opens the SimConnect session on the thread that owns DiskSet.instance, re-invoking itself
    /// there when called from another thread. The session is bound to that window handle with
    /// message id 1026. Errors inside the try are only logged, so messageHandle can stay null and
    /// the reconnect loop tries again.
    /// </summary>
    private void GenerateStream()
    {
      Core.DiskDesigner.BatchBuildStub();
      if (DiskSet.instance.InvokeRequired)
      {
        DiskSet.instance.Invoke(new System.Windows.Forms.MethodInvoker(GenerateStream));
        return;
      }
      try
      {
        BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), NetworkConverter.AttachTemplate(100032), false);
        messageHandle = new SimConnect(NetworkConverter.AttachTemplate(100081), DiskSet.instance.Handle, 1026U, null, 0);
        messageHandle.OnRecvAssignedObjectId += CopyImage;
        messageHandle.OnRecvException += EditStream;
        messageHandle.OnRecvWeatherObservation += OrderMenuItem;
        messageHandle.OnRecvEvent += FormatXmlFile;
        if (keywordsMap)
        {
          // Maps the nine SIM_EVENTS values in enum order. FormatXmlFile depends on PROSIM_MODULE
          // being value 8.
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_FIXED_LEFT, NetworkConverter.AttachTemplate(56516));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_FIXED_RIGHT, NetworkConverter.AttachTemplate(56557));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_RETRACT_LEFT, NetworkConverter.AttachTemplate(56600));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_LL_RETRACT_RIGHT, NetworkConverter.AttachTemplate(56645));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_RWY_TURN_LEFT, NetworkConverter.AttachTemplate(56692));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_RWY_TURN_RIGHT, NetworkConverter.AttachTemplate(56733));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_WHEEL_WELL_LIGHTS, NetworkConverter.AttachTemplate(56776));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_WING_LIGHTS, NetworkConverter.AttachTemplate(56825));
          messageHandle.MapClientEventToSimEvent(SIM_EVENTS.PROSIM_MODULE, NetworkConverter.AttachTemplate(56862));
          // Only PROSIM_MODULE joins group PROSIM_EVENT (value 1), so it is the only event that
          // FormatXmlFile acts on.
          messageHandle.AddClientEventToNotificationGroup(Module_Event_Groups.PROSIM_EVENT, SIM_EVENTS.PROSIM_MODULE, false);
          messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_MODULE, 1U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        }
        BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), NetworkConverter.AttachTemplate(100122), false);
      }
      catch (Exception ex)
      {
        BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), NetworkConverter.AttachTemplate(100169), ex, false);
      }
    }

    private string BatchBuildMethod(uint parentVersion)
    {
      return "";
    }

    /// <summary>
    /// Runs forever on the background thread. It retries the connection once a second while no
    /// handle exists and ignores any exception from the attempt.
    /// </summary>
    private void NavigateConnection()
    {
      while (true)
      {
        try
        {
          if (messageHandle == null)
          {
            DiskSet.instance.Invoke(new System.Windows.Forms.MethodInvoker(GenerateStream));
          }
        }
        catch
        {
        }
        Thread.Sleep(1000);
      }
    }

    /// <summary>
    /// Runs the callback stored for the reply's request id and then removes it, so each callback
    /// fires at most once. Replies with unknown ids, such as ids already purged, are ignored.
    /// </summary>
    private void OrderMenuItem(SimConnect parentVersion, SIMCONNECT_RECV_WEATHER_OBSERVATION propStoreLength)
    {
      lock (parentNames)
      {
        if (parentNames.ContainsKey(propStoreLength.dwRequestID))
        {
          parentNames[propStoreLength.dwRequestID](propStoreLength);
          parentNames.Remove(propStoreLength.dwRequestID);
        }
      }
    }

    /// <summary>
    /// Event 8 in group 1 are the PROSIM_MODULE and PROSIM_EVENT values. Only that pair passes its
    /// data word to Core.DiskDesigner.CloseDisk.
    /// </summary>
    private void FormatXmlFile(SimConnect parentVersion, SIMCONNECT_RECV_EVENT propStoreLength)
    {
      uint eventId = propStoreLength.uEventID;
      if (eventId == 8U)
      {
        if (propStoreLength.uGroupID == 1U)
        {
          Core.DiskDesigner.CloseDisk(propStoreLength.dwData);
        }
      }
    }

    private void EditStream(SimConnect parentVersion, SIMCONNECT_RECV_EXCEPTION propStoreLength)
    {
      // Every simulator exception except code 15 is logged with its code and parameter index.
      if (propStoreLength.dwException != 15U)
      {
        BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), string.Format(NetworkConverter.AttachTemplate(64939), propStoreLength.dwException, propStoreLength.dwIndex), false);
      }
    }

    /// <summary>
    /// Stores a callback under a free request id and records when it was issued. Example: with
    /// namesAvailable at 10 and ids 10 and 11 pending, id 12 is used and namesAvailable becomes 13.
    /// </summary>
    private DATA_REQUEST_ID DisconnectTextFile(OutlineSite parentVersion)
    {
      uint requestId = namesAvailable;
      lock (generatorAvailable)
      {
        lock (parentNames)
        {
          for (; parentNames.ContainsKey(requestId); ++requestId)
          {
          }
          parentNames[requestId] = parentVersion;
          generatorAvailable[requestId] = DateTime.Now;
        }
      }
      // The counter is updated after the locks are released.
      namesAvailable = requestId + 1U;
      return (DATA_REQUEST_ID)(int)requestId;
    }

    /// <summary>
    /// Asks for the observation at the station nearest the two coordinates. The reply is routed to
    /// the given callback by the generated request id.
    /// </summary>
    private void RegisterReference(float parentVersion, float propStoreLength, OutlineSite keywordsMap)
    {
      try
      {
        messageHandle.WeatherRequestObservationAtNearestStation(DisconnectTextFile(keywordsMap), parentVersion, propStoreLength);
      }
      catch
      {
        messageHandle = DeploymentList.parentVersion;
      }
    }

    /// <summary>
    /// Sends eight switch states, each as 1 or 0, only while connected, with keywordsMap set and
    /// Core.DiskDesigner.parentVersion true. The dictionary must contain all eight keys, or the
    /// indexer throws.
    /// </summary>
    public void EditPane(Dictionary<GlobalEntityEnum, bool> parentVersion)
    {
      if (messageHandle != null && PartitionScope.keywordsMap && Core.DiskDesigner.parentVersion)
      {
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_LL_FIXED_LEFT, parentVersion[GlobalEntityEnum.LG_FIXED_L] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_LL_FIXED_RIGHT, parentVersion[GlobalEntityEnum.LG_FIXED_R] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_LL_RETRACT_LEFT, parentVersion[GlobalEntityEnum.LG_RETRACT_L] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_LL_RETRACT_RIGHT, parentVersion[GlobalEntityEnum.LG_RETRACT_R] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_RWY_TURN_LEFT, parentVersion[GlobalEntityEnum.RWY_TURNOFF_L] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_RWY_TURN_RIGHT, parentVersion[GlobalEntityEnum.RWY_TURNOFF_R] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_WHEEL_WELL_LIGHTS, parentVersion[GlobalEntityEnum.WHEEL_WELL_LEDS] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        messageHandle.TransmitClientEvent(0U, SIM_EVENTS.PROSIM_WING_LIGHTS, parentVersion[GlobalEntityEnum.WING_LEDS] ? 1U : 0U, Module_Event_Groups.MODULE_EVENT, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
      }
    }

    /// <summary>
    /// Handles object ids that the simulator assigns to objects this class created. Request 0
    /// (REQUEST_ACFT) is the injected aircraft. Request 2 (REQUEST_CREATEWINDSHEAR) is the thermal
    /// for the context that CloseView stored.
    /// </summary>
    private void CopyImage(SimConnect parentVersion, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID propStoreLength)
    {
      if (propStoreLength.dwRequestID == 0U)
      {
        dataAvailable = propStoreLength.dwObjectID;
      }
      else if (propStoreLength.dwRequestID == 2U)
      {
        if (managerLength != null)
        {
          lock (activePath)
          {
            activePath[managerLength] = propStoreLength.dwObjectID;
          }
        }
        // The pending context is cleared after use, so a later reply for request 2 with no new
        // CloseView call records nothing.
        managerLength = NodeLoader.parentVersion;
      }
    }

    /// <summary>
    /// Removes the simulator thermal recorded for the context. The mapping is dropped even if the
    /// remove call fails.
    /// </summary>
    public void ProcessDirectory(SolutionContext parentVersion)
    {
      if (messageHandle == null)
      {
        return;
      }
      lock (activePath)
      {
        if (activePath.ContainsKey(parentVersion))
        {
          try
          {
            messageHandle.WeatherRemoveThermal(activePath[parentVersion]);
          }
          catch
          {
            messageHandle = DeploymentList.parentVersion;
          }
          activePath.Remove(parentVersion);
        }
      }
    }

    /// <summary>
    /// Requests a thermal at the position taken from the context, with fixed size and strength
    /// arguments. The object id comes back later through CopyImage, so managerLength must be set
    /// before the call.
    /// </summary>
    public void CloseView(SolutionContext parentVersion)
    {
      if (messageHandle == null)
      {
        return;
      }
      managerLength = parentVersion;
      try
      {
        messageHandle.WeatherCreateThermal(DATA_REQUEST_ID.REQUEST_CREATEWINDSHEAR, (float)parentVersion.generatorAvailable, (float)parentVersion.namesAvailable, 50f, 200f, 1000f, -8f, 16f, 8f, 8f, 200f, 5f, 0f, 0f);
      }
      catch
      {
      }
    }

    public void IncreaseQueue(string parentVersion)
    {
      if (messageHandle == null)
      {
        return;
      }
      try
      {
        messageHandle.WeatherSetModeTheme(parentVersion);
      }
      catch
      {
        messageHandle = DeploymentList.parentVersion;
      }
    }

    /// <summary>
    /// Applies a METAR string. The boolean chooses between global and custom weather mode, and the
    /// choice is logged with the string.
    /// </summary>
    public void HideNetwork(string parentVersion, bool propStoreLength)
    {
      if (messageHandle == null)
      {
        return;
      }
      try
      {
        messageHandle.WeatherSetObservation(5U, parentVersion);
        if (propStoreLength)
        {
          BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(65690), parentVersion), false);
          messageHandle.WeatherSetModeGlobal();
        }
        else
        {
          BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(65729), parentVersion), false);
          messageHandle.WeatherSetModeCustom();
        }
      }
      catch (Exception ex)
      {
        BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), ex.ToString(), false);
        messageHandle = DeploymentList.parentVersion;
      }
    }

    /// <summary>
    /// Formats the observation as a normal METAR. Global mode is used when
    /// ActionConverter.DisableDisk accepts the station code.
    /// </summary>
    public void HideNetwork(GalveVio.Weather.Observation parentVersion)
    {
      HideNetwork(parentVersion.ToString(GalveVio.Weather.MetarFormat.NORMAL), ActionConverter.DisableDisk(parentVersion.Station.Icao, NetworkConverter.AttachTemplate(65681)));
    }

    internal void FreeNode(LineTree parentVersion)
    {
      if (messageHandle == null)
      {
        return;
      }
      try
      {
        messageHandle.WeatherSetModeTheme(parentVersion.keywordsMap);
      }
      catch
      {
        messageHandle = DeploymentList.parentVersion;
      }
    }

    /// <summary>
    /// Fetches the nearest observation, sets its visibility to the given value, replaces the
    /// station code, and applies it through HideNetwork. The callback runs later, during message
    /// dispatch. Parse errors are logged there, and a null reply is ignored.
    /// </summary>
    public void EditRegistry(float parentVersion, float propStoreLength, int keywordsMap)
    {
      if (messageHandle == null)
      {
        return;
      }
      try
      {
        RegisterReference(parentVersion, propStoreLength, delegate (object data)
        {
          if (data == null)
          {
            return;
          }
          SIMCONNECT_RECV_WEATHER_OBSERVATION observationData = AddinSet.DisableDisk(data);
          try
          {
            GalveVio.Weather.Observation observation = new GalveVio.Weather.Observation(observationData.szMetar, true);
            observation.setVisibility(keywordsMap);
            observation.Station.Icao = NetworkConverter.AttachTemplate(65681);
            BeldaLor.Log.log(NetworkConverter.AttachTemplate(225054), ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(225083), observation.ToString()), false);
            HideNetwork(observation);
          }
          catch (Exception ex)
          {
            BeldaLor.Log.log(NetworkConverter.AttachTemplate(225100), NetworkConverter.AttachTemplate(225181), ex, false);
          }
        });
      }
      catch
      {
      }
    }

    /// <summary>
    /// Requests the observation for the given station and blocks for up to 4000 ms until the
    /// callback signals. On timeout or a failed parse, it returns LineOptions.parentVersion. It
    /// returns null when not connected or if the request throws.
    /// </summary>
    public GalveVio.Weather.Observation ViewResource(string parentVersion)
    {
      if (messageHandle == null)
      {
        return null;
      }
      try
      {
        AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        GalveVio.Weather.Observation currentObservation = LineOptions.parentVersion;
        messageHandle.WeatherRequestObservationAtStation(DisconnectTextFile(delegate (object data)
        {
          if (data != null)
          {
            SIMCONNECT_RECV_WEATHER_OBSERVATION observationData = AddinSet.DisableDisk(data);
            try
            {
              currentObservation = new GalveVio.Weather.Observation(observationData.szMetar, true);
            }
            catch
            {
            }
          }
          autoResetEvent.Set();
        }), parentVersion);
        autoResetEvent.WaitOne(4000);
        return currentObservation;
      }
      catch
      {
      }
      return null;
    }

    /// <summary>
    /// Replaces the injected aircraft. Any aircraft from an earlier call is removed first, and a
    /// new one is created at the given position and heading. Ground speed is cast to uint, so 142.7
    /// becomes 142. True means the request was sent; the new object id arrives later in CopyImage.
    /// </summary>
    public bool QuoteImage(TCASAircraft parentVersion)
    {
      if (messageHandle != null)
      {
        SIMCONNECT_DATA_INITPOSITION initPosition = default(SIMCONNECT_DATA_INITPOSITION);
        try
        {
          if (dataAvailable.HasValue)
          {
            messageHandle.AIRemoveObject(dataAvailable.Value, DATA_REQUEST_ID.REQUEST_REMOVE);
            PathSerializer.DisableDisk(ref dataAvailable);
          }
          ClientTable.DisableDisk(ref initPosition);
          initPosition.Latitude = parentVersion.lat;
          initPosition.Longitude = parentVersion.lon;
          initPosition.Altitude = parentVersion.alt;
          initPosition.Airspeed = (uint)parentVersion.groundSpeed;
          initPosition.Heading = parentVersion.trueHeading;
          // The title is activeMessage or propStoreLength, depending on ResourceSet.DisableDisk.
          messageHandle.AICreateNonATCAircraft((ResourceSet.DisableDisk(PartitionScope.activeMessage, "") ? PartitionScope.activeMessage : propStoreLength), NetworkConverter.AttachTemplate(65257), initPosition, DATA_REQUEST_ID.REQUEST_ACFT);
          return true;
        }
        catch
        {
        }
      }
      return false;
    }

    /// <summary>
    /// Sets the camera's six offsets relative to the user aircraft. Only a COMException resets the
    /// handle; other exceptions propagate.
    /// </summary>
    public void AttachRegistry(CameraPOV parentVersion)
    {
      if (messageHandle != null)
      {
        try
        {
          messageHandle.CameraSetRelative6DOF(parentVersion.offsetX, parentVersion.offsetY, parentVersion.offsetZ, parentVersion.offsetPitch, parentVersion.offsetBank, parentVersion.offsetHeading);
        }
        catch (COMException)
        {
          messageHandle = DeploymentList.parentVersion;
        }
      }
    }

    /// <summary>
    /// Dispatches queued simulator messages to the handlers above. At most once every two seconds,
    /// it also drops callback requests older than one minute from both dictionaries.
    /// </summary>
    internal void GenerateAssistant()
    {
      if (messageHandle != null)
      {
        try
        {
          messageHandle.ReceiveMessage();
          if (DateTime.Now.Subtract(namesInitialized).TotalSeconds > 2.0)
          {
            namesInitialized = DateTime.Now;
            lock (generatorAvailable)
            {
              // Expired keys are collected into a list first because the dictionaries cannot be
              // modified while they are being enumerated.
              List<uint> list = generatorAvailable.Where(parentVersion => DateTime.Now.Subtract(parentVersion.Value).TotalMinutes >= 1.0).Select(parentVersion => parentVersion.Key).ToList();
              lock (parentNames)
              {
                foreach (uint keywordsMap in list)
                {
                  parentNames.Remove(keywordsMap);
                  generatorAvailable.Remove(keywordsMap);
                }
              }
            }
          }
        }
        catch
        {
          messageHandle = DeploymentList.parentVersion;
        }
      }
    }

    private delegate void OutlineSite(object data);

    private enum Priority
    {
      Highest
    }

    /// <summary>
    /// Fixed request ids. The values 0 and 2 are checked directly in CopyImage, and callback
    /// requests start at 10.
    /// </summary>
    private enum DATA_REQUEST_ID
    {
      REQUEST_ACFT,
      REQUEST_REMOVE,
      REQUEST_CREATEWINDSHEAR,
      REQUEST_REMOVEWINDSHEAR,
      REQUEST_BOUNDARY = 10
    }

    /// <summary>
    /// Client event ids. Their order fixes the numeric values that the simulator reports back, for
    /// example 8 for PROSIM_MODULE.
    /// </summary>
    private enum SIM_EVENTS
    {
      PROSIM_LL_FIXED_LEFT,
      PROSIM_LL_FIXED_RIGHT,
      PROSIM_LL_RETRACT_LEFT,
      PROSIM_LL_RETRACT_RIGHT,
      PROSIM_RWY_TURN_LEFT,
      PROSIM_RWY_TURN_RIGHT,
      PROSIM_WHEEL_WELL_LIGHTS,
      PROSIM_WING_LIGHTS,
      PROSIM_MODULE
    }

    private enum Module_Event_Groups
    {
      MODULE_EVENT,
      PROSIM_EVENT
    }
  }
}
