/*
 * Exposes the simulator's aircraft state through simple getters that read the shared Aircraft
 * snapshot, flip signs, pick one of two or more indexed fields, or convert units on the way out.
 * Setters build a data object or send named events through simConnect; they do nothing when
 * simConnect is null and log exceptions instead of throwing them. Weather lookups either hand a
 * caller's callback straight to simConnect or block on an AutoResetEvent for up to four seconds
 * until a helper's callback delivers an Observation. Connection flags such as IsConnected,
 * IsFrozen, IsEnabled and IsWeatherActive decide whether live values or fallbacks are returned.
 */
using System;
using System.Linq;
using ObdeTro;
using GalveVio.Weather;

namespace SimCore
{
    public abstract partial class SimulatorConnectionBase<TAircraft, TConfig> : IDisposable, IDrawTarget, IAircraftState
    where TAircraft : SimAircraftData, new()
    where TConfig : AircraftState
    {
        /// <summary>
        /// Index 0 reads the first flag field and any other index reads the second; only a value
        /// above zero counts as set.
        /// </summary>
        public bool HasAnnunciatorFlag(int index)
        {
            return ((index == 0) ?
            Aircraft.AnnunciatorFlags1 : Aircraft.AnnunciatorFlags2) > 0;
        }

        public double GetAmbientPressure()
        {
            if (IsConnected)
            {
                return Aircraft.AmbientPressure;
            }
            // Fixed fallback returned while disconnected, so callers always get a number.
            return 101325.0;
        }

        public double GetAirspeed()
        {
            return Aircraft.Airspeed;
        }

        public void SetAirspeed(double airspeed)
        {
            // Only IndicatedAirspeed is set on the object sent to the user aircraft.
            AirspeedData data = new AirspeedData() { IndicatedAirspeed = airspeed };

            if (simConnect != null)
            {
                try
                {
                    simConnect.SetData(ObjectScope.USER, data);
                }
                catch (Exception e)
                {
                    Logger.Current.Log("setAirspeed", e);
                }
            }
        }


        public double GetAltitude()
        {
            return Aircraft.Altitude;
        }

        public double GetRadarAltitude()
        {
            return Aircraft.RadarAltitude;
        }

        public void SetAltitude(double altitude)
        {
            // Built from Aircraft with just Altitude overridden, then sent as a whole to the user
            // aircraft.
            HeadingUpdate update = new HeadingUpdate(Aircraft) { Altitude = altitude };

            if (simConnect != null)
            {
                try
                {
                    simConnect.SetData(ObjectScope.USER, update);
                }
                catch (Exception e)
                {
                    Logger.Current.Log("altitude", e);
                }
            }
        }

        public double GetHeading()
        {
            return Aircraft.Heading;
        }

        public double GetBank()
        {
            // Sign is inverted here and again in SetBank, so a value passed to SetBank reads back
            // unchanged through GetBank.
            return -Aircraft.Bank;
        }

        public void SetBank(double bank)
        {
            HeadingUpdate update = new HeadingUpdate(Aircraft);
            update.Bank = -bank;

            if (simConnect != null)
            {
                try
                {
                    simConnect.SetData(ObjectScope.USER, update);
                }
                catch (Exception e)
                {
                    Logger.Current.Log("bank", e);
                }
            }
        }

        /// <summary>
        /// A new array of nine (name, value) pairs is built on every access, so it reflects the
        /// current connectionEvents and forecast values.
        /// </summary>
        private (string, double)[] PayloadStations
        {
            get => new (string, double)[]
            {
                (connectionEvents.StationName1, forecast.Station1Value),
                (connectionEvents.StationName2, forecast.Station2Value),
                (connectionEvents.StationName3, forecast.Station3Value),
                (connectionEvents.StationName4, forecast.Station4Value),
                (connectionEvents.StationName5, forecast.Station5Value),
                (connectionEvents.StationName6, forecast.Station6Value),
                (connectionEvents.StationName7, forecast.Station7Value),
                (connectionEvents.StationName8, forecast.Station8Value),
                (connectionEvents.StationName9, forecast.Station9Value)
            };
        }

        /// <summary>
        /// A null index sums every station that PayloadFilter marks as baggage; an index from 0 to
        /// 8 returns that one station; index 9 or above yields 0. The total is wrapped as
        /// kilograms.
        /// </summary>
        public BeldaLor.Weight GetPayloadValue(int? index)
        {
            var providerArray = PayloadStations;
            double val = 0.0;
            if (!index.HasValue)
            {
                foreach (var provider in providerArray.Where(PayloadFilter.Instance.IsBaggage))
                {
                    val += provider.Item2;
                }
            }
            else if (index < providerArray.Count())
            {
                val = providerArray[index.Value].Item2;
            }
            return BeldaLor.Weight.fromKg(val);
        }

        /// <summary>
        /// Engine 0 maps to the first engine field and any other number to the second; any non-zero
        /// value means running.
        /// </summary>
        public bool IsEngineRunning(int engine)
        {
            return ((engine == 0) ?
            Aircraft.Engine1Running : Aircraft.Engine2Running) != 0;
        }

        public bool IsWeatherAvailable()
        {
            if (IsEnabled)
            {
                return IsWeatherActive;
            }
            return false;
        }

        public bool IsPaused()
        {
            // Being disconnected or frozen counts as paused, whatever isPauseActive says.
            if (!IsConnected || IsFrozen)
            {
                return true;
            }
            return isPauseActive;
        }

        public void Dispose()
        {
            ShutdownSimConnect();
        }

        /// <summary>
        /// Only engine 0 reads the first engine; every other value, including negatives, reads the
        /// second.
        /// </summary>
        public double GetEngineN1(int engine)
        {
            if (engine != 0)
            {
                return Aircraft.Engine2N1;
            }
            return Aircraft.Engine1N1;
        }

        public bool IsStationary()
        {
            // Exact comparisons, so any tiny non-zero ground or vertical speed counts as moving.
            if (Aircraft.GroundSpeed == 0.0)
            {
                return Aircraft.VerticalSpeed == 0.0;
            }
            return false;
        }
        public bool IsOnGround => Aircraft.OnGround > 0.0;

        public DateTime GetSimulatorTime()
        {
            try
            {
                if (IsWeatherActive)
                {
                    // The date is rebuilt from year, day-of-year and time of day: day 32 adds 31
                    // days to 1 January and lands on 1 February, then ZuluTime adds the hours and
                    // minutes.
                    var time = new DateTime(Aircraft.ZuluYear, 1, 1);
                    time = time.AddDays((double)(Aircraft.ZuluDayOfYear - 1));
                    time = time.Add(ZuluTime);
                    return time;
                }
            }
            catch
            {
                // ignore
            }

            // Reached when weather is inactive or the date cannot be built; note this is local
            // machine time, not Zulu.
            return DateTime.Now;
        }

        public void SetSimulatorTime(DateTime time)
        {
            if (simConnect == null) return;

            try
            {
                // Year goes first, then day, hours and minutes; seconds are never sent. If one
                // event throws, the rest are skipped and the error is logged.
                simConnect.TransmitEvent(ObjectScope.USER, "ZULU_YEAR_SET", (uint)time.Year);
                simConnect.TransmitEvent(ObjectScope.USER, "ZULU_DAY_SET", (uint)time.DayOfYear);
                simConnect.TransmitEvent(ObjectScope.USER, "ZULU_HOURS_SET", (uint)time.Hour);
                simConnect.TransmitEvent(ObjectScope.USER, "ZULU_MINUTES_SET", (uint)time.Minute);
            }
            catch (Exception e)
            {
                Logger.Current.Log("FSTime", e);
            }
        }

        public double GetFuelFlowRate(int index)
        {
            // Index 1 selects the second field, index 0 the first, and any other index the third;
            // the scale below uses the same mapping.
            double flowRate = (index != 1)
                        ? ((index != 0)
                        ? Aircraft.FuelFlowRate2
                        : Aircraft.FuelFlowRate0)
                        : Aircraft.FuelFlowRate1;
            double scale = (index != 1)
                            ? ((index != 0)
                            ? Aircraft.FuelFlowScale2
                            : Aircraft.FuelFlowScale0)
                            : Aircraft.FuelFlowScale1;
            // Both factors multiply to about 3.05672, so a rate of 10 at scale 1 returns about
            // 30.567.
            return flowRate * scale * 3.78541178 * 0.8075;
        }

        public double GetFuelWeight(int tank)
        {
            // Tank 0 reads the first quantity and any other tank the second.
            double pounds = (tank != 0) ? Aircraft.FuelQuantity2 : Aircraft.FuelQuantity1;
            // Multiplying pounds by 0.4536 gives kilograms, and the division gives thousands of
            // them: 2000 lb returns 0.9072.
            return pounds * 0.4536 / 1000.0;
        }

        /// <summary>
        /// A channel counts as saturated only at exactly 1.0; channels other than 0, 1 and 2 never
        /// do.
        /// </summary>
        public bool IsChannelSaturated(int channel)
        {
            switch (channel)
            {
                case 0:
                    return Aircraft.ChannelLevel1 == 1.0;
                case 1:
                    return Aircraft.ChannelLevel2 == 1.0;
                case 2:
                    return Aircraft.ChannelLevel3 == 1.0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Strictly between the bounds, so both 0.0 and 1.0 report false, and 1.0 is handled by
        /// IsChannelSaturated instead.
        /// </summary>
        public bool IsChannelInRange(int channel)
        {
            switch (channel)
            {
                case 0:
                    return Aircraft.ChannelLevel1 > 0.0 && Aircraft.ChannelLevel1 < 1.0;
                case 1:
                    return Aircraft.ChannelLevel2 > 0.0 && Aircraft.ChannelLevel2 < 1.0;
                case 2:
                    return Aircraft.ChannelLevel3 > 0.0 && Aircraft.ChannelLevel3 < 1.0;
                default:
                    return false;
            }
        }

        public string FormatFrequency(int index)
        {
            int frequency = (index == 0) ? Aircraft.AdfFrequency1 : Aircraft.AdfFrequency2;
            if (frequency != 0)
            {
                // For example, 350000 becomes 350.0 and is padded to "0350.0"; a zero frequency
                // yields null instead of a string.
                return $"{(double)frequency / 1000.0:0000.0}";
            }
            return null;
        }

        public string FormatRadioFrequencyRounded(int index, bool standby)
        {
            int frequency = standby ?
            ((index == 0) ? Aircraft.Com1StandbyFrequency : Aircraft.Com2StandbyFrequency) :
            ((index == 0) ? Aircraft.Com1ActiveFrequency : Aircraft.Com2ActiveFrequency);

            if (frequency == 0)
            {
                return null;
            }

            // Divides by one million and keeps three decimals: 118250000 formats as "118.250".
            return $"{(double)frequency / 1000000.0:000.000}";
        }

        public CloudReport GetCloudReport()
        {
            // The provider is preferred when ready; otherwise the report comes from the current
            // WeatherSource for the same position.
            if (WeatherProvider.Instance.CheckReady())
            {
                return WeatherProvider.Instance.BuildReport(Latitude, Longitude);
            }

            return WeatherSource.Current.BuildCloudReport(Latitude, Longitude);
        }

        public double GetEngineTemperature(int engine)
        {
            if (engine != 0)
            {
                return Aircraft.Engine2Egt;
            }
            return Aircraft.Engine1Egt;
        }

        /// <summary>
        /// A linear transform of the config field; a field value of 0 gives about 0.2175.
        /// </summary>
        public double CalibratedReferenceValue => (Config._IRIBLTM4KOVTusgfyDDCCC5argd + 0.213288942519) / 0.980718641184;

        public double GetLeverPosition(int lever)
        {
            double position = (lever == 0) ?
            Aircraft.Lever1Position : Aircraft.Lever2Position;
            // Linear scaling from 0..127 to 0..2.5: 127 returns 2.5 and 63.5 returns 1.25.
            return 2.5 * position / 127.0;
        }

        public int GetTransponderCode()
        {
            return Aircraft.TransponderCode;
        }

        public string FormatRadioFrequency(int index, bool standby)
        {
            int frequency = standby ?
            ((index == 0) ? Aircraft.Nav1StandbyFrequency : Aircraft.Nav2StandbyFrequency) :
            ((index == 0) ? Aircraft.Nav1ActiveFrequency : Aircraft.Nav2ActiveFrequency);

            if (frequency == 0)
            {
                return null;
            }

            // Same scaling as the COM formatter but with two decimals: 110500000 formats as
            // "110.50".
            return $"{(double)frequency / 1000000.0:000.00}";
        }

        public string GetIdentifierText(int index)
        {
            // Indices 0 to 3 map to the four identifier fields; anything else returns null.
            switch (index)
            {
                case 0:
                    return Aircraft.Identifier1;
                case 1:
                    return Aircraft.Identifier2;
                case 2:
                    return Aircraft.Identifier3;
                case 3:
                    return Aircraft.Identifier4;
                default:
                    return null;
            }
        }

        public float GetRawAngleDegrees(int index)
        {
            switch (index)
            {
                case 0:
                    return (float)Aircraft.RawAngle1;
                case 1:
                    return (float)Aircraft.RawAngle2;
                case 2:
                    return (float)Aircraft.RawAngle3;
                case 3:
                    return (float)Aircraft.RawAngle4;
                default:
                    // An unknown index returns 0, which callers cannot tell apart from a real zero
                    // angle.
                    return 0f;
            }
        }

        public byte GetStatusByte(int index)
        {
            // Index 0 selects the first field and any other index the second, narrowed to a byte.
            return (byte)((index == 0) ? Aircraft.StatusByte1 : Aircraft.StatusByte2);
        }

        public byte GetModeByte(int index)
        {
            return (byte)((index == 0) ? Aircraft.ModeByte1 : Aircraft.ModeByte2);
        }

        public Observation GetStationObservation(string station)
        {
            if (simConnect == null) return null;

            try
            {
                // Result is cleared before the request so that, if the callback never fills it,
                // the timeout path returns null.
                StationCallback helper = new StationCallback();
                helper.Done = new System.Threading.AutoResetEvent(false);
                helper.Result = null;

                simConnect.LoadText(station, helper.FetchObservation);
                // Blocks the calling thread for at most 4000 ms; the return value of WaitOne is
                // ignored, so a timeout just returns whatever Result holds.
                helper.Done.WaitOne(1000 * 4);

                return helper.Result;
            }
            catch (Exception e)
            {
                Logger.Current.Log("getObservationAtStation", e);
            }

            return null;
        }

        public void RequestMetar(string station, Action<string> callback)
        {
            if (simConnect == null) return;

            try
            {
                // Non-blocking: the caller's callback receives the text whenever simConnect
                // produces it.
                simConnect.LoadText(station, callback);
            }
            catch (Exception e)
            {
                Logger.Current.Log("getObservationAtStationAsync", e);
            }
        }

        public Observation GetObservationNear(double latitude, double longitude)
        {
            if (simConnect == null) return null;

            try
            {
                NearestCallback helper = new NearestCallback();
                helper.Done = new System.Threading.AutoResetEvent(false);
                helper.Result = null;

                // Coordinates are narrowed to float before the request; the wait and timeout
                // behave as in GetStationObservation.
                simConnect.MeasureText((float)latitude, (float)longitude, helper.RequestObservation);
                helper.Done.WaitOne(1000 * 4);

                return helper.Result;
            }
            catch (Exception e)
            {
                Logger.Current.Log("getObservationNearestStation", e);
            }

            return null;
        }

        /// <summary>
        /// Virtual so a derived connection can supply its own asynchronous lookup; exceptions are
        /// logged rather than passed to the caller.
        /// </summary>
        public virtual void RequestWeatherNear(double latitude, double longitude, Action<string> callback)
        {
            try
            {
                simConnect.MeasureText((float)latitude, (float)longitude, callback);
            }
            catch (Exception e)
            {
                Logger.Current.Log("getObservationNearestStationAsync", e);
            }
        }

        public Observation GetObservationAtAltitude(double latitude, double longitude, double altitude)
        {
            if (simConnect == null) return null;

            try
            {
                InterpolatedCallback helper = new InterpolatedCallback();
                helper.Done = new System.Threading.AutoResetEvent(false);
                helper.Result = null;

                // Adds altitude to the position request and uses the same 4000 ms wait, so a slow
                // reply returns null.
                simConnect.ReadTextAt((float)latitude, (float)longitude, (float)altitude, helper.ReceiveObservation);
                helper.Done.WaitOne(1000 * 4);

                return helper.Result;
            }
            catch (Exception e)
            {
                Logger.Current.Log("getObservationInterpolated", e);
            }

            return null;
        }
    }
}
