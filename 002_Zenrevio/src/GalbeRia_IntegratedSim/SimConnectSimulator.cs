/*
 * Tracks AI traffic and TCAS contacts reported over a SimConnect link and exposes the user
 * aircraft's state. When the link opens, a one-off AI aircraft request feeds object ids into
 * pendingObjectIds, and ProcessNewAiTraffic turns them one at a time into per-second data channels
 * kept in trafficStates, whose updates fill aiTrafficObjects. TCAS contacts are kept apart in
 * lastSeenObjects under a lock, then pruned and published by RefreshTcasTraffic, which also asks
 * for the next batch. Quitting or shutting down disposes the connection objects and nulls
 * simConnect, which the null checks in other methods treat as disconnected.
 */
using BeldaLor;
using GalveVio;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GalbeRia_IntegratedSim
{
    public abstract partial class SimConnectSimulator<T0, T1> : IDisposable, IDrawTarget, IAircraftState where T0 : AircraftDataBase, new() where T1 : AircraftState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AiTrafficObject[] GetTrafficObjects()
        {
            // Returns a new array of the current entries; the objects in it are the same instances
            // UpdateAiTrafficData keeps writing to, so their fields keep changing after the call.
            return aiTrafficObjects.Values.ToArray<AiTrafficObject>();
        }

        public void RepositionAircraft(RepositionData position, string title = null, Action<uint> callback = null)
        {
            try
            {
                // With no position or no open connection the request is dropped silently, with no
                // callback.
                if (position == null || simConnect == null)
                {
                    return;
                }
                // OnGround is turned into the 1/0 form the data record uses, so true becomes 1U
                // and false 0U.
                AircraftState2 state = new AircraftState2
                {
                    Latitude = position.Latitude,
                    Longitude = position.Longitude,
                    AltitudeFeet = position.Altitude,
                    IndicatedAirspeed = (uint)position.Ias,
                    MagneticHeadingDegrees = position.HeadingMagnetic,
                    BankDegrees = position.Bank,
                    PitchDegrees = position.Pitch,
                    OnGround = (uint)(position.OnGround ? 1 : 0)
                };
                // Both null and "" fall back to the fixed default title.
                if (string.IsNullOrEmpty(title))
                {
                    title = "HA-DORRETEC";
                }
                simConnect.PlaySoundAt(AircraftType, title, state, callback);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a caller learns of a failure only through
                // the log.
                Logger.Current.Log("aiTrafficCreate", ex);
            }
        }

        public void RemoveTraffic(uint objectId)
        {
            // Zero is treated as no object and ignored, as is any call after shutdown has nulled
            // simConnect.
            if (objectId == 0U || simConnect == null)
            {
                return;
            }
            ChannelBase2 channel;
            // Removal hinges on the data channel: if no channel was ever opened for this id,
            // nothing is removed.
            if (!this.trafficStates.TryRemove(objectId, out channel))
            {
                return;
            }
            // Disposing the channel ends its updates before the traffic entry itself is dropped.
            channel.Dispose();
            AiTrafficObject aiTrafficObject;
            this.aiTrafficObjects.TryRemove(objectId, out aiTrafficObject);
        }

        /// <summary>
        /// Handles new AI traffic
        /// </summary>
        private void EnqueueNewAiTraffic(AiAircraftData data, uint objectId, uint entryNumber)
        {
            // Skips the user's own aircraft and avatar objects, so only other traffic gets a data
            // channel.
            if (data.IsUser == 1 ||
              data.ObjectType == "Avatar")
            {
                return;
            }
            // Ids already in aiTrafficObjects already have a channel and are not queued again.
            if (aiTrafficObjects.ContainsKey(objectId))
            {
                return;
            }
            this.pendingObjectIds.Enqueue(objectId);
        }

        private void ProcessNewAiTraffic()
        {
            try
            {
                // Handles at most one queued id per call, so a backlog of N new objects takes N
                // calls to drain.
                if (this.pendingObjectIds.Count == 0)
                {
                    return;
                }
                uint objectId;
                if (!this.pendingObjectIds.TryDequeue(out objectId))
                {
                    return;
                }
                // The lambda captures this call's objectId, so each channel's updates are routed
                // to the entry of the object it was opened for.
                ChannelBase2 channel = simConnect.RequestObjectData<AiAircraftData>(objectId, RequestPeriod.SECOND, new Action<AiAircraftData>(data => this.OnAiTrafficDataReceived(objectId, data)));
                this.trafficStates.TryAdd(objectId, channel);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("processNewAiTraffic", ex);
            }
        }

        /// <summary>
        /// Updates AI traffic data
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAiTrafficDataReceived(uint objectId, AiAircraftData data)
        {
            UpdateAiTrafficData(objectId, data);
        }

        private void UpdateAiTrafficData(uint objectId, AiAircraftData data)
        {
            try
            {
                AiTrafficObject aiTrafficObject;
                // Reuses the existing entry when there is one, so references handed out earlier
                // see the new values.
                this.aiTrafficObjects.TryGetValue(objectId, out aiTrafficObject);
                if (aiTrafficObject == null)
                {
                    aiTrafficObject = new AiTrafficObject();
                }
                aiTrafficObject.ObjectId = objectId;
                aiTrafficObject.ObjectType = data.ObjectType;
                aiTrafficObject.AircraftType = data.AircraftType;
                aiTrafficObject.AircraftModel = data.AircraftModel;
                aiTrafficObject.AircraftId = data.AircraftId;
                aiTrafficObject.AircraftAirline = data.AircraftAirline;
                aiTrafficObject.AircraftFlightNumber = data.AircraftFlightNumber;
                aiTrafficObject.AircraftTitle = data.AircraftTitle;
                aiTrafficObject.PlannedStartAirport = data.PlannedStartAirport;
                aiTrafficObject.PlannedEndAirport = data.PlannedEndAirport;
                aiTrafficObject.EngineType = data.EngineType;
                aiTrafficObject.EngineCount = data.EngineCount;
                aiTrafficObject.Latitude = data.Latitude;
                aiTrafficObject.Longitude = data.Longitude;
                aiTrafficObject.Altitude = data.Altitude;
                aiTrafficObject.AltitudeIndicated = data.AltitudeIndicated;
                aiTrafficObject.OnGround = (data.OnGround == 1);
                aiTrafficObject.GroundSpeed = data.GroundSpeed;
                aiTrafficObject.HeadingTrue = data.HeadingTrue;
                // Converts the per-second vertical speed to per-minute: 10 per second becomes 600.
                aiTrafficObject.VerticalSpeed = data.VerticalSpeedPerSecond * 60.0;
                aiTrafficObject.VelocityWorldX = data.VelocityWorldX;
                aiTrafficObject.VelocityWorldY = data.VelocityWorldY;
                aiTrafficObject.VelocityWorldZ = data.VelocityWorldZ;
                // Only a newly seen object is added and announced to trafficObjectHandlers; later
                // updates change it in place without firing the handlers again.
                if (!this.aiTrafficObjects.ContainsKey(objectId))
                {
                    this.aiTrafficObjects.TryAdd(objectId, aiTrafficObject);
                    this.trafficObjectHandlers?.Invoke(aiTrafficObject);
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Log("updateAiTrafficData", ex);
            }
        }

        private void ShutdownSimConnect()
        {
            // Cancellation and clearing IsEnabled happen before the null check, so a repeat call
            // with no connection still does both and nothing else.
            this.cancellationSource?.Cancel();
            this.IsEnabled = false;
            if (simConnect == null)
            {
                return;
            }
            // Pump, session and connection are disposed and their fields nulled, so the null
            // checks elsewhere stop further use of them.
            this.messagePump.Dispose();
            this.simSession.Dispose();
            simConnect.Dispose();
            simConnect.Link.Opened -= new ConnectionBase.OpenEventHandler(OnSimConnectOpen);
            simConnect.Link.QuitReceived -= new ConnectionBase.QuitEventHandler(OnSimConnectQuit);
            simConnect.Link.DataReceived -= new ConnectionBase.DataReceivedHandler(OnSimConnectQuit);
            simConnect.Link.ObjectReceived -= new ConnectionBase.ObjectEventHandler(OnReferenceValuesReceived);
            simConnect.Link.FrameReceived -= new ConnectionBase.FrameEventHandler(aircraftSubscription.HandleFrame);
            simConnect.Link.ExceptionReceived -= new ConnectionBase.ExceptionEventHandler(OnSimConnectException);
            this.messagePump = null;
            this.simSession = null;
            simConnect = null;
        }

        private void OnAircraftTitleChanged(TitleChangedArgs args)
        {
            // An unchanged title raises no refresh, so repeated identical notices cost nothing.
            if (args.Title == aircraftTitle)
            {
                return;
            }
            this.aircraftTitle = args.Title;
            ViewRefresher.Raise(null, this.aircraftTitle);
        }

        private void RecordTcasContact(TcasContact contact, uint objectId, uint entryNumber)
        {
            // Contacts at a Range of 1000.0 or less, and entries numbered 0 or 1, are not
            // recorded.
            if (contact.Range <= 1000.0 || entryNumber <= 1U)
            {
                return;
            }
            // The same lock guards pruning and copying in RefreshTcasTraffic; each object keeps
            // only its latest contact and the time it was seen.
            lock (this.lastSeenObjects)
            {
                this.lastSeenObjects[objectId] = new Tuple<DateTime, TcasContact>(DateTime.Now, contact);
            }
        }

        private void OnSimConnectException(ConnectionBase sender, ExceptionArgs args)
        {
            // Failures to get a weather observation are not logged; every other code is logged
            // with its index.
            if (args.ExceptionCode != SimConnectExceptionCode.WEATHER_UNABLE_TO_GET_OBSERVATION)
            {
                Logger.Current.Log("Simconnect", string.Format("Exception: {0}, index: {1} ", args.ExceptionCode, args.Index), false);
            }
        }

        private void OnSimConnectQuit(ConnectionBase sender, IBinaryRecord record)
        {
            // Clears the simulator identity first, so GetVersionSummary no longer reports the
            // closed session.
            this.IsEnabled = false;
            this.ApplicationName = null;
            this.ApplicationVersion = null;
            this.SdkVersion = null;
            this.ShutdownSimConnect();
        }

        protected virtual void OnSimConnectOpen(ConnectionBase sender, OpenArgs args)
        {
            this.ApplicationName = args.ApplicationName;
            // Both versions are built from four parts: major, minor, then the two build numbers.
            this.ApplicationVersion = new Version((int)args.ApplicationVersionMajor, (int)args.ApplicationVersionMinor, (int)args.ApplicationBuildMajor, (int)args.ApplicationBuildMinor);
            this.SdkVersion = new Version((int)args.SimConnectVersionMajor, (int)args.SimConnectVersionMinor, (int)args.SimConnectBuildMajor, (int)args.SimConnectBuildMinor);
            Logger.Current.Log("SimConnect", string.Format("{0} Version {1} - SimConnect Version {2}", this.ApplicationName, this.ApplicationVersion, this.SdkVersion), false);
            // IsEnabled and the AI traffic request come only after this wait on the session.
            this.simSession.WaitUntilReady(1000);
            this.IsEnabled = true;
            // Starts AI traffic discovery; each reported object goes to EnqueueNewAiTraffic, and
            // ProcessNewAiTraffic opens its data channel later.
            simConnect.RegisterOnce<AiAircraftData>(200000U, ObjectScope.ALL, new HostBridge.DataCallback<AiAircraftData>(this.EnqueueNewAiTraffic));
        }

        private void OnReferenceValuesReceived(ConnectionBase sender, PositionArgs args)
        {
            // Keeps the latest elapsed time and value from each position notice, overwriting the
            // previous ones.
            this.elapsedSeconds = args.ElapsedSeconds;
            this.cachedValue = args.Value;
        }

        protected void SetPitotHeat()
        {
            // Sends the pitot heat event to the user aircraft with a value of 1U; this uses
            // simConnect without a null check.
            simConnect.TransmitEvent(ObjectScope.USER, "PITOT_HEAT_SET", 1U);
        }

        protected void RefreshTcasTraffic()
        {
            AircraftSelectionContext context = new AircraftSelectionContext();
            context.Owner = this;
            context.Timestamp = DateTime.Now;
            Dictionary<string, TCASAircraft> traffic;
            lock (this.lastSeenObjects)
            {
                // Stale ids are gathered into a list first, because entries cannot be removed from
                // the dictionary while it is being enumerated.
                foreach (uint key in this.lastSeenObjects.Where(n => context.IsStale(n)).Select(n => n.Key).ToList<uint>())
                {
                    this.lastSeenObjects.Remove(key);
                }
                // Builds the published map keyed by the object id as a string, e.g. 42 becomes
                // "42".
                traffic = this.lastSeenObjects.ToDictionary(n => n.Key.ToString(), n => context.ToTcasAircraft(n));
            }
            // Publishing happens outside the lock, working on the copied dictionary.
            PublishTcasTraffic(traffic);
            if (simConnect != null)
            {
                try
                {
                    // The request is made after publishing, so any contacts it yields through
                    // RecordTcasContact show up on a later call.
                    simConnect.RegisterOnce<TcasContact>(50000U, ObjectScope.AIRCRAFT, new HostBridge.DataCallback<TcasContact>(this.RecordTcasContact));
                }
                catch (Exception ex)
                {
                    Logger.Current.Log("processTCAS", ex);
                }
            }
        }

        private void ReceiveSimConnectMessages()
        {
            if (simConnect != null)
            {
                try
                {
                    // Receive errors are logged and swallowed so the caller's loop keeps running.
                    simConnect.Link.ReceiveMessage();
                }
                catch (Exception ex)
                {
                    Logger.Current.Log("receive", ex);
                }
            }
        }

        public void GetOrientationAngles(out double pitch, out double heading)
        {
            double positionX = this.Aircraft.PositionX;
            double positionY = this.Aircraft.PositionY;
            double positionZ = this.Aircraft.PositionZ;
            // Pitch is the elevation angle of the position vector and heading its angle in the X-Y
            // plane, both in degrees: for X=1, Y=1, Z=1.414 the horizontal length is 1.414, so
            // pitch is 45 and heading is 45.
            double d = positionX * positionX + positionY * positionY;
            // If X and Y are both zero, Z divided by zero gives an infinity and pitch is ±90
            // degrees, or NaN when Z is also zero.
            pitch = Math.Atan(positionZ / Math.Sqrt(d)) * 180.0 / Math.PI;
            heading = Math.Atan2(positionY, positionX) * 180.0 / Math.PI;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public double GetPositionY()
        {
            return this.Aircraft.PositionY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public double GetPositionZ()
        {
            return this.Aircraft.PositionZ;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public double GetPositionX()
        {
            return this.Aircraft.PositionX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsSimulationPaused()
        {
            return this.isInitialized;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetSimulationPaused(bool value)
        {
            isInitialized = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsSlewActive()
        {
            return this.isDisposed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetSlewActive(bool value)
        {
            isDisposed = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsAiTrafficEnabled()
        {
            return this.isAiTrafficEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetAiTrafficEnabled(bool value)
        {
            isAiTrafficEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsTcasEnabled()
        {
            return this.isTcasEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetTcasEnabled(bool value)
        {
            isTcasEnabled = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsConnected()
        {
            // IsEnabled is set true only in OnSimConnectOpen and cleared on quit or shutdown, so
            // this and IsConnectionActive both follow the link's open state.
            return this.IsEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsConnectionActive()
        {
            return this.IsEnabled;
        }

        [SpecialName]
        public string GetVersionSummary()
        {
            // Before the link opens or after it quits, both parts are null and format as empty, so
            // the result is a single space.
            return string.Format("{0} {1}", this.ApplicationName, this.ApplicationVersion);
        }

        [SpecialName]
        public double GetScaledMetric()
        {
            // Scales the raw value by 0.5925, so a RawMetric of 100 returns 59.25.
            return this.Aircraft.RawMetric * 0.5925;
        }
    }
}
