/*
 * Connects to a simulator over two net.tcp endpoints built from the configured server and port: a
 * request/response data source and a duplex panel service whose callbacks land on this object. A
 * background thread checks once a second, reconnecting the data source whenever IsConnected is
 * false and opening the panel channel once any panel call has asked for it. The data getters
 * forward to the data source only while connected and return null or an empty array when
 * disconnected or on error. Panel states are cached in a dictionary that is seeded from the
 * server's initial state and updated by pushed updates. Map data is loaded once, lazily, on its
 * own thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.ServiceModel;
using System.ServiceModel.Description;
using BeldaLor;
using ObdeTro;
using System.Windows.Forms;
using System.Linq;
using System.Text;

using Microsoft.Win32;

using Monitor = System.Threading.Monitor;


namespace Gauges
{
    /// <summary>
    /// Client of the simulator's remote data and panel interfaces
    /// </summary>
	internal sealed class PanelInterfaceClient : IPanelCallback
	{
        /// <summary>
        /// URL of the Data Update Observer 
        /// </summary>
        private string URL_AircraftDataSource;
        /// <summary>
        /// Endpoint URL of the duplex panel service, rebuilt by Configure together with the data
        /// source URL.
        /// </summary>
        private string URL_Panels;
        /// <summary>
        /// Channel created by checkConnection; the getters use it only while IsConnected is true.
        /// </summary>
        private IAircraftDataSource aircraftDataSource;
        /// <summary>
        /// Set only after subscribing and reading the initial state succeed; null means the
        /// connection thread retries connectPanels once panelConnectionWanted is true, and the
        /// panel calls reset it to null when they throw.
        /// </summary>
        private IPanels panels;

        public delegate void ConnectionChangedHandler();
        /// <summary>
        /// Event is fired when connection state to the simulator changes
        /// </summary>
        public event ConnectionChangedHandler ConnectionChanged;

        private bool _connected;
        /// <summary>
        /// Is <c>true</c> when connected to the simulator
        /// </summary>
		public bool IsConnected
        {
            get
            {
                return _connected;
            }
            private set
            {
                // The setter raises ConnectionChanged on every assignment, even if the value is
                // unchanged, and on whichever thread assigns it: the connection thread, the
                // channel's Faulted event or a caller of Configure.
                _connected = value;
                if (this.ConnectionChanged != null)
                    this.ConnectionChanged.Invoke();
            }
        }

        /// <summary>
        /// Summary of the data timers
        /// </summary>
        public string TimerSummary
        {
            get
            {
                // Joins the debug text of five timers with slashes in the fixed order primary,
                // DEM, cloud report, vertical profile, route.
                return primaryDataTimer.debug + "/" + demTimer.debug + "/" + cloudReportTimer.debug + "/" + verticalProfileTimer.debug + "/" + routeDataTimer.debug;
            }
        }

        /// <summary>
        /// Initialises the handler
        /// </summary>
        /// <param name="settings"></param>
        public PanelInterfaceClient(DisplaySettings settings)
        {
            // The thread is created first but started only after Configure, so its first pass
            // already sees the URLs; as a background thread it does not keep the process alive.
            connectionThread = new Thread(threadCheckConnection);
            connectionThread.IsBackground = true;

            Configure(settings);
            connectionThread.Start();
        }

        /// <summary>
        /// Set to true by the first panel call; nothing shown here sets it back to false.
        /// </summary>
        private bool panelConnectionWanted;
        private readonly Thread connectionThread;
        private readonly dataTimer primaryDataTimer = new dataTimer();
        private readonly dataTimer demTimer = new dataTimer();
        private readonly dataTimer cloudReportTimer = new dataTimer();
        private readonly dataTimer verticalProfileTimer = new dataTimer();
        private readonly dataTimer routeDataTimer = new dataTimer();
        /// <summary>
        /// Maps each entity to its last known state; it is replaced by getInitialState on each
        /// panel connection and updated by pushUpdate, with reads and writes locking on the
        /// dictionary instance.
        /// </summary>
        private Dictionary<GlobalEntityId, int> lastPanelState = new Dictionary<GlobalEntityId, int>();
        /// <summary>
        /// Set before the loader thread starts, so GetMapData starts a load only once per
        /// successful start.
        /// </summary>
        private bool dataloaded;
        private MapRegion resourceTable;

        /// <summary>
        /// True when the server answered subscribe with false; the connection is still marked as
        /// established in that case.
        /// </summary>
        internal bool SubscriptionRejected;

        public void Configure(DisplaySettings settings)
        {
            URL_AircraftDataSource = "net.tcp://" + settings.Server + ":" + settings.Port + "/getAircraftDataSource";
            URL_Panels = "net.tcp://" + settings.Server + ":" + settings.Port + "/Panels";

            IsConnected = false;
        }

        /// <summary>
        /// Runs for the life of the process, one pass per second.
        /// </summary>
        private void threadCheckConnection()
        {
            while (true)
            {
                if (!this.IsConnected)
                {
                    this.checkConnection();
                }

                // Reconnects the panel channel independently of the data source whenever a panel
                // call has asked for it and no channel is held.
                if (this.panelConnectionWanted && this.panels == null)
                {
                    connectPanels();
                }

                Thread.Sleep(1000);
            }
        }

        private void checkConnection()
        {
            // No transport security, a 512000 byte message limit, no receive timeout, and raised
            // array and read quotas for large replies.
            ChannelFactory<IAircraftDataSource> factory = new ChannelFactory<IAircraftDataSource>(new NetTcpBinding(SecurityMode.None)
            {
                MaxReceivedMessageSize = 512000,
                ReceiveTimeout = TimeSpan.MaxValue,
                ReaderQuotas =
                {
                    MaxArrayLength = int.MaxValue,
                    MaxBytesPerRead = int.MaxValue
                }
            },
           new EndpointAddress(URL_AircraftDataSource));

            // Lifts the object graph limit on every operation so large replies such as map item
            // arrays can be deserialised.
            foreach (OperationDescription op in factory.Endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior dataContractBehavior =
                    op.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = Int32.MaxValue;
                }
            }

            try
            {
                aircraftDataSource = factory.CreateChannel();
                // subscribe is the first remote call, so an unreachable server throws here; the
                // catch leaves IsConnected false and the loop retries a second later.
                this.SubscriptionRejected = !this.aircraftDataSource.subscribe(ProtocolData.displayVersion);
                ((ICommunicationObject)aircraftDataSource).Faulted += new EventHandler(PanelInterfaceClient_Faulted);

                if (this.panelConnectionWanted)
                    connectPanels();

                // Set last, so the getters only use the channel after subscribe has succeeded.
                this.IsConnected = true;
                
            }
            catch
            {
            }
        }

        private void connectPanels()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = 512000;
            binding.ReceiveTimeout = TimeSpan.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;

            // Passing this as the callback instance makes server pushes arrive at pushUpdate and
            // the other IPanelCallback members.
            DuplexChannelFactory<IPanels> factory = new DuplexChannelFactory<IPanels>(this, binding, new EndpointAddress(URL_Panels));

            if (DisplayForm.DebugOverlayEnabled)
                Log.log("PanelInterface", "Connecting to panel interface", false);
            try
            {
                // Mono's duplex net.tcp channel connects here already, so a missing server throws.
                IPanels panels = factory.CreateChannel();
                panels.subscribe(false);
                if (DisplayForm.DebugOverlayEnabled)
                    Log.log("PanelInterface", "Requesting initial state", false);
                // Replaces the whole cache with the server's snapshot before any pushed update is
                // applied.
                this.lastPanelState = panels.getInitialState();
                if (DisplayForm.DebugOverlayEnabled)
                {
                    StringBuilder debug = new StringBuilder();
                    foreach (var item in this.lastPanelState)
                        debug.Append(((GlobalEntityEnum)item.Key.GetId()).ToString()).Append(" => ")
                            .AppendLine(item.Value.ToString());
                    Log.log("PanelInterface", debug.ToString(), false);
                }
                this.panels = panels;
                // Entities that were queued before the channel existed are subscribed now, under
                // the lock on the shared pending list.
                lock (DisplayForm.instance.pendingEntities)
                {
                    foreach (GlobalEntityId entity in DisplayForm.instance.pendingEntities)
                    {
                        if (DisplayForm.DebugOverlayEnabled)
                            Log.log("PanelInterface", "Subscribing " + ((GlobalEntityEnum)entity.GetId()).ToString(), false);
                        panels.subscribeForUpdates(entity);
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs when the data source channel faults; only the data source marks the connection lost
        /// here.
        /// </summary>
        void PanelInterfaceClient_Faulted(object sender, EventArgs e)
        {
            IsConnected = false;
        }



        /// <summary>
        /// Retrieve the current primary data.
        /// </summary>
        /// <param name="positionUpdate">Is <c>true</c> if position data is wanted</param>
        /// <param name="overwriteActualTime">Is <c>true</c> if time shall be sent regardless from which source the actual time is read from</param>
        /// <returns>The data</returns>
		public ObdeTro.RemoteData GetPrimaryData(bool positionUpdate, bool overwriteActualTime)
		{
            try
            {
                // The timer spans the whole call, including the disconnected and failing cases,
                // and finally stops it on every path.
                primaryDataTimer.start();
                if (this.IsConnected)
                {
                    return aircraftDataSource.getPrimaryData(positionUpdate, overwriteActualTime);
                }
            }
            catch (Exception e)
            {
                Startup.LogException("getPrimaryData", e);
            }
            finally
            {
                primaryDataTimer.stop();
            }
			// Reached when disconnected or after a logged exception.
			return null;
		}

        /// <summary>
        /// Read the supported map data items from the simulation software
        /// </summary>
        /// <param name="mapData">The kind of map data to retrieve</param>
        /// <returns></returns>
        public MapItem[] GetMapItems(MapDataEnum mapData)
        {
            try
            {
                // Reads in pages: index is the number of items received so far, and the loop stops
                // at the first empty batch. With batches of 500, 500 and 0, the calls use index 0,
                // 500 and 1000 and return 1000 items.
                int index = 0;
                if (this.IsConnected)
                {
                    List<MapItem> items = new List<MapItem>();
                    MapItem[] added;
                    do
                    {
                        added = aircraftDataSource.getMapData(mapData, index);
                        index += added.Length;
                        items.AddRange(added);
                    } while (added.Length != 0);
                    return items.ToArray();
                }
            }
            catch (Exception e)
            {
                Startup.LogException("getMapData", e);
            }
            // Returns an empty array, not null, when disconnected or on error, which drops any
            // pages already read.
            return new MapItem[0];
        }


        public RouteData GetRouteData()
        {
            try
            {
                routeDataTimer.start();
                if (this.IsConnected)
                {
                    return aircraftDataSource.getRouteData();
                }
            }
            catch (Exception e)
            {
                Startup.LogException("getRouteData", e);
            }
            finally
            {
                routeDataTimer.stop();
            }
            return null;
        }

		/// <summary>
		/// Retrieve the current configuration.
		/// </summary>
		/// <param name="supportedMask"></param>
		/// <returns></returns>
		public Dictionary<CockpitSetupItemsEnum, int> GetConfig(out int supportedMask)
		{
            try
            {
                if (this.IsConnected)
                {
                    // The remote call sets supportedMask; on the other paths it is set to 0 beside
                    // a null result.
                    return aircraftDataSource.getConfig(out supportedMask);
                }
            }
            catch (Exception e)
            {
                Startup.LogException("getConfig", e);
            }
			supportedMask = 0;
			return null;
		}

		/// <summary>
		/// Retrieve DEM information for the given rectangle. This is used by the weather radar
		/// </summary>
		/// <param name="latStart"></param>
		/// <param name="lonStart"></param>
		/// <param name="latEnd"></param>
		/// <param name="lonEnd"></param>
		/// <returns></returns>
		public DemData GetDem(double latStart, double lonStart, int latEnd, int lonEnd)
		{
            try
            {
                if (this.IsConnected)
                {
                    // Forwards the rectangle unchanged; null when disconnected or on a logged
                    // exception.
                    return aircraftDataSource.getDem(latStart, lonStart, latEnd, lonEnd);
                }
            }
            catch (Exception e)
            {
                Startup.LogException("getDEM", e);
            }
            return null;
		}


        public VerticalProfile GetVerticalProfile(double latStart, double lonStart, int latEnd)
        {
            try
            {
                if (this.IsConnected)
                {
                    // Forwards the arguments unchanged; null when disconnected or on a logged
                    // exception.
                    return aircraftDataSource.getVerticalProfile(latStart, lonStart, latEnd);
                }
            }
            catch (Exception e)
            {
                Startup.LogException("getVerticalProfile", e);
            }
            return null;
        }

        /// <summary>
        /// Unlike the other getters, exceptions here are swallowed without logging, and the result
        /// is null.
        /// </summary>
        internal IndicatorDescriptor[] GetIndicatorDescriptors()
        {
            try
            {
                if (this.IsConnected)
                {
                    return aircraftDataSource.getIndicatorDescriptors();
                }
            }
            catch
            {
            }
            return null;
        }
		
        /// <summary>
        /// Cached report and its expiry, shared by all calls to GetWeather.
        /// </summary>
        CloudReport lastReportResult;
        DateTime lastValidUntil;

        /// <summary>
		/// Return the cloud report
		/// </summary>
		/// <returns></returns>
		public CloudReport GetWeather(double latStart, double lonStart, bool acceptLastReport = true)
		{
            // The cache is reused only when both coordinates are less than 1 degree from the
            // report's own lat and lon, the expiry has not passed and acceptLastReport is true;
            // with a cached lat of 48.2, a request at 48.9 reuses it and one at 49.3 refreshes.
            if (lastReportResult != null && Math.Abs(latStart - lastReportResult.lat) < 1 && Math.Abs(lonStart - lastReportResult.lon) < 1 && DateTime.Now.CompareTo(this.lastValidUntil) < 0 && acceptLastReport)

            {
                return lastReportResult;
            }
            try
            {
                // The 30 second expiry is set before the call, so after a failed or disconnected
                // refresh the previous report can be served again until it runs out.
                this.lastValidUntil = DateTime.Now.AddMinutes(0.5);
                Console.WriteLine("Refresh");
                if (this.IsConnected)
                {
                    // The request coordinates are not sent; the cache check compares against the
                    // coordinates carried by the returned report.
                    lastReportResult = aircraftDataSource.getWeather();
                    return lastReportResult;
                }
            }
            catch (Exception e)
            {
                Startup.LogException("getWeather", e);
            }
            return null;
        }

        /// <summary>
        /// Loads the map data
        /// </summary>
        private void dataloader()
        {
            // Returns without setting dataloaded when disconnected, so a later GetMapData call
            // tries again.
            if (!IsConnected)
                return;
            this.dataloaded = true;
            Thread loader = new Thread(dataloaderTask);
            loader.IsBackground = true;
            loader.Start();
        }

        private void dataloaderTask()
        {
            // The four categories are fetched one after another; a failed fetch yields an empty
            // array rather than stopping the load.
            MapRegion resource = new MapRegion();
            resource.LooseMatches = this.GetMapItems(MapDataEnum.HighNavaids);
            // Progress counts are written through the exception logger.
            Startup.LogException("Loading " + resource.LooseMatches.Count() + " high navaids");
            resource.WideMatches = this.GetMapItems(MapDataEnum.Airports);
            Startup.LogException("Loading " + resource.WideMatches.Count() + " airports");
            resource.TightMatches = GetMapItems(MapDataEnum.Navaids);
            Startup.LogException("Loading " + resource.TightMatches.Count() + " navaids");
            resource.ClosestMatches = GetMapItems(MapDataEnum.Fixes);
            Startup.LogException("Loading " + resource.ClosestMatches.Count() + " fixes");
            // Assigned only after all four fetches, so GetMapData keeps returning null until the
            // table is complete.
            this.resourceTable = resource;
        }

        /// <summary>
        /// Returns the resource table. This needs to be accessed for map generation when the data is available
        /// Before that, this method will return NULL
        /// </summary>
        /// <returns></returns>
        public MapRegion GetMapData(double lat, double lon)
        {
            // The first call starts the load and returns null; later calls return null until the
            // loader finishes, then filter the table around the given position.
            if (resourceTable == null && !this.dataloaded)
            {
                this.dataloader();
                return null;
            }
            if (resourceTable == null)
                return null;
            return resourceTable.FilterNear(lat, lon);
        }


        /// <summary>
        /// Records that the panel channel is wanted and reports whether it exists; when it does
        /// not, the calling panel operation is dropped rather than queued.
        /// </summary>
        private bool setupThreadConnect()
        {
            this.panelConnectionWanted = true;

            return this.panels != null;
        }

        public void SubscribeEntity(GlobalEntityId entity)
        {
            try
            {
                if (this.setupThreadConnect())
                {
                    panels.subscribeForUpdates(entity);
                }
            }
            catch
            {
                // Clearing the channel lets the connection thread open a new one on its next pass.
                panels = null;
            }
        }

        public void UpdatePanelState(GlobalEntityId entity, int newState, bool resendWanted = false)
        {
            try
            {
                if (this.setupThreadConnect())
                {
                    this.panels.updateState(entity, newState, "EldaVo", resendWanted);
                }
            }
            catch
            { 
                // Clearing the channel lets the connection thread open a new one on its next pass.
                panels = null;
            }
        }

        public void SetLightTest(GlobalEntityId entity, bool activate)
        {
            try
            {
                if (this.setupThreadConnect())
                {
                    this.panels.setLightTest(entity, activate);
                }
            }
            catch
            {
                // Clearing the channel lets the connection thread open a new one on its next pass.
                panels = null;
            }
        }

        /// <summary>
        /// Retrieves the last known state of an elment on the panel interface
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int? GetPanelState(GlobalEntityId entity)
        {
            // Reading a state also asks for the panel channel, then returns the cached value, or
            // null for an entity with no known state.
            this.setupThreadConnect();
            lock (lastPanelState)
                return lastPanelState.ContainsKey(entity) ? lastPanelState[entity] : (int?)null;
        }


        #region IPanelCallback Members

        /// <summary>
        /// Called by the server through the duplex channel; the cache is written under its lock and
        /// the broadcast happens after the lock is released.
        /// </summary>
        public void pushUpdate(BeldaLor.panelUpdate update)
        {
            if (DisplayForm.DebugOverlayEnabled)
                Log.log("PanelInterface", "Receiving update: " + ((GlobalEntityEnum)update.entity.GetId()).ToString() + " => " + update.state, false);
            lock (lastPanelState)
                this.lastPanelState[update.entity] = update.state;
            

            DisplayContainer.BroadcastEntity(update.entity);
        }

        /// <summary>
        /// These three callbacks have empty bodies, so LCD content, power and shutdown
        /// notifications have no effect on this client.
        /// </summary>
        public void pushLCD(GlobalEntityId entity, string[] lcdContent)
        {
        }

        public void setPower(bool power)
        {
        }

        public void shutdown()
        {
        }

        #endregion
    }
}
