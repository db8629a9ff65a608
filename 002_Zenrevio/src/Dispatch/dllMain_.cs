/*
 * Serves aircraft state to remote clients through a WCF service contract, and defines an FMC
 * component that can raise a power-failure alarm. The service class is hosted as one shared
 * instance that may take concurrent calls on several threads with no synchronization context, so
 * each handler it forwards to must cope with parallel callers. Most interface methods are thin
 * wrappers that pass their arguments unchanged to a matching handler method and rethrow its
 * exceptions as they are. TCAS, EFIS and weather reads instead go straight to process-wide
 * singletons. The FMC component builds its side-specific name from a left/right flag, registers a
 * fault alarm only when detailed faults are enabled, and exposes its status flags and six data
 * words as read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;

using BeldaLor;
using ObdeTro;


namespace Dispatch
{
    [ServiceBehavior(MaxItemsInObjectGraph = 1000000000, UseSynchronizationContext = false, InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class dllMain_A320 : IAircraftDataSource
    {

        #region SEND_DATA
        RemoteData data;

        /// <summary>
        /// Hands an outgoing RemoteData to OnSendData; any exception reaches the caller unchanged.
        /// </summary>
        void SendData(RemoteData m)
        {
            try
            {
                OnSendData(m);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Interface-Functions


        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCASData GetTcasData()
        {
            // Reads the TCAS data held by the FlapState singleton, so every client sees the same
            // shared source.
            return FlapState.Instance.TcasData;

        }

        /// <summary>
        /// Passes both flags to GetData in the same order, so their meaning is whatever GetData
        /// gives them.
        /// </summary>
        public RemoteData getPrimaryData(bool main, bool engine)
        {
            try
            {
                return GetData(main, engine);
            }
            catch
            {
                throw;
            }
        }
        public RemoteData GetSecondaryData(bool m, bool n)
        {
            try
            {
                return OnGetSecondaryData(m, n);
            }
            catch
            {
                throw;
            }
        }
        public void ReceiveRemoteData(RemoteData m)
        {
            try
            {
                OnReceiveRemoteData(m);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EFIS[] GetEfisData()
        {
            // Follows the bridge singleton down to the central display and returns whatever array
            // it produces.
            return PilotInputBridge.Instance.DisplaySystem.CentralDisplay.GetEfisData();
        }

        public MapItem[] getMapData(MapDataEnum type, int offset)
        {
            try
            {
                return OnGetMapData(type, offset);
            }
            catch
            {
                throw;
            }
        }

        public RouteData getRouteData()
        {
            try
            {
                return OnGetRouteData();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The hash out value is assigned by OnGetConfig; if that call throws, the caller gets the
        /// exception and no dictionary.
        /// </summary>
        public Dictionary<CockpitSetupItemsEnum, int> getConfig(out int hash)
        {
            try
            {
                return OnGetConfig(out hash);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A pure comparison with no registration or stored state: only a client that sends exactly
        /// ProtocolData.displayVersion gets true, and any other value gets false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool subscribe(int protocol)
        {
            return protocol == ProtocolData.displayVersion;
        }

        /// <summary>
        /// Not public, so only this class reaches it, not remote clients.
        /// </summary>
        int GetAircraftDataVersion()
        {
            try
            {
                return OnGetAircraftDataVersion();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Latitude, longitude, range and factor go through without any checks here, so range
        /// handling is left to OnGetDem.
        /// </summary>
        public DemData getDem(double lat, double lon, int nm, int factor)
        {
            try
            {
                return OnGetDem(lat, lon, nm, factor);
            }
            catch
            {
                throw;
            }
        }
        public VerticalProfile getVerticalProfile(double lat, double lon, int nm)
        {
            try
            {
                return OnGetVerticalProfile(lat, lon, nm);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloudReport getWeather()
        {
            return PilotInputBridge.Instance.GetCloudReport();
        }

        public IndicatorDescriptor[] getIndicatorDescriptors()
        {
            try
            {
                return OnGetIndicatorDescriptors();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Internal, so it serves callers in the same assembly rather than the public remote
        /// contract.
        /// </summary>
        internal RemoteData GetLocalData()
        {
            try
            {
                return OnGetLocalData();
            }
            catch
            {
                throw;
            }
        }

        #endregion Interface-Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public dllMain_A320() { }

    } // END Class dllMain_


    partial class Parts_FMC : SystemComponent
    {
        public Action FailureCallback;
        /// <summary>
        /// Lighting state taken from the constructor and kept for the component's lifetime.
        /// </summary>
        private readonly LightingState lightingState;
        private bool failureActive;



        /// <summary>
        /// Records which side this unit is, as chosen by the isL argument.
        /// </summary>
        bool isLeft;

        /// <summary>
        /// The base receives a one-element panel array and the name "FMC L" or "FMC R", built from
        /// the same flag as the fault strings.
        /// </summary>
        internal Parts_FMC(bool isL, LightingState lighting, IPanelHost panel)
                 : base(new IPanelHost[] { panel },
                    "FMC " + (isL ? "L" : "R"), null,
                    null, 20, null, 2f)
        {
            Precision = 10;
            lightingState = lighting;

            string faultString = "FMC " + (isL ? "L" : "R");

            isLeft = isL;

            // With isL true and detailed faults on, the event text becomes "FMC L internal power
            // failure" and the log text becomes "FMC L has an internal power failure and it is
            // unavailable".
            string faultStringEvent = faultString + (GearStateSource.Instance.UseDetailedFaults ? " internal power failure" : "");
            string faultStringLog = faultString + (GearStateSource.Instance.UseDetailedFaults ? " has an internal power failure and it is unavailable" : " failed");


            // With detailed faults off, construction stops here, so no alarm is created and this
            // constructor attaches no failure handlers.
            if (!GearStateSource.Instance.UseDetailedFaults)
                return;

            // The alarm carries the event and log texts, the system name "FMC", the side letter
            // and an empty sequencing list.
            EngineAlarm failure = new EngineAlarm
                (faultStringEvent, null, new AlarmCodeSet(new short[] { 34 }), faultStringLog, "FMC", (isL ? "L" : "R"), Array.Empty<Sequencing>());

            // Both handlers are attached before EntryInit receives the alarm, so they are already
            // in place once it is registered.
            failure.FaultSet += new EngineAlarm.FaultEventHandler(OnFailure);
            failure.FaultReset += new EngineAlarm.FaultEventHandler(OnFailureCleared);
            EntryInit(failure);

        }
        

        [NOT_ACCESSED_SYMBOL]
        public bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isAvailable;
            }
        }

        [NOT_ACCESSED_SYMBOL]
        public bool IsPowerFailed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isPowerFailed;
            }
        }

        [NOT_ACCESSED_SYMBOL]
        public bool IsFailed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isFailed;
            }
        }

        /// <summary>
        /// Runs when the alarm's FaultSet event fires and forwards to HandleFailure.
        /// </summary>
        void OnFailure()
        {
            try
            {
                this.HandleFailure();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Per-update hook that delegates all of its work to UpdateStateCore.
        /// </summary>
        public override void UpdateState()
        {
            try
            {
                this.UpdateStateCore();
            }
            catch
            {
                throw;
            }
        }

        [NOT_ACCESSED_SYMBOL]
        public double UpdateInterval
        {
            get
            {
                try
                {
                    return updateInterval;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Word1 through Word6 each return their matching stored word field and pass any exception
        /// through unchanged.
        /// </summary>
        [NOT_ACCESSED_SYMBOL]
        public Zentenor429.DataStruct Word1
        {
            get
            {
                try
                {
                    return word1;
                }
                catch
                {
                    throw;
                }
            }
        }

        [NOT_ACCESSED_SYMBOL]
        public Zentenor429.DataStruct Word2
        {
            get
            {
                try
                {
                    return word2;
                }
                catch
                {
                    throw;
                }
            }
        }

        [NOT_ACCESSED_SYMBOL]
        public Zentenor429.DataStruct Word3
        {
            get
            {
                try
                {
                    return word3;
                }
                catch
                {
                    throw;
                }
            }
        }

        [NOT_ACCESSED_SYMBOL]
        public Zentenor429.DataStruct Word4
        {
            get
            {
                try
                {
                    return word4;
                }
                catch
                {
                    throw;
                }
            }
        }

        [NOT_ACCESSED_SYMBOL]
        public Zentenor429.DataStruct Word5
        {
            get
            {
                try
                {
                    return word5;
                }
                catch
                {
                    throw;
                }
            }
        }

        public Zentenor429.DataStruct Word6
        {
            get
            {
                try
                {
                    return word6;
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
