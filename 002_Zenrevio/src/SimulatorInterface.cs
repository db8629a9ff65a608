/*
 * Reads aircraft state for callers and sends changes to the simulator. Getters take values from
 * Aircraft or Config, and some of them scale a value, flip its sign or substitute a fixed value.
 * Setters send named events or SetData structures scoped to the user aircraft through simConnect.
 * They log any exception under a short tag instead of rethrowing it. Shared state includes
 * cachedUintValue, which holds the id of the last injected traffic object, along with clientData,
 * jetway and isRepositioning.
 */
using System;
using System.Linq;

public abstract partial class SimulatorInterface<TAircraft, TConfig>
  : IDrawTarget, 
    IAircraftState,
    IDisposable where TAircraft
    : AircraftData,
    new() where TConfig : AircraftState
{
    /// <summary>
    /// Coordinates are narrowed to float before the request. Exceptions are logged and not
    /// rethrown, so the caller gets no error signal from here.
    /// </summary>
    public virtual void RequestObservationAtAltitude(double latitude, double longitude, double altitude, 
        Action<string> callback)
    {
        try
        {
            simConnect.ReadTextAt((float)latitude, (float)longitude, (float)altitude, callback);
        }
        catch(Exception ex)
        {
            Logger.Current.Log("getObservationInterpolatedAsync", ex);
        }
    }
    
    public int GetPushback()
    {
        return Aircraft.PushbackState;
    }

    /// <summary>
    /// The number of TOGGLE_PUSHBACK events depends on both the requested mode and the current
    /// PushbackMode. For example, current 0 and requested 1 sends TOGGLE, TOGGLE, SELECT_1. Current
    /// 3 and requested 2 sends TOGGLE, SELECT_2. Requested 3 sends one toggle, and only if
    /// PushbackMode is not already 3.
    /// </summary>
    public void SetPushback(int mode)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            if (mode == 3)
            {
                if (PushbackMode != 3)
                {
                    simConnect.SendEvent(ObjectScope.USER, "TOGGLE_PUSHBACK", 0u);
                }
            }
            else
            {
                // When PushbackMode is not 3, this extra toggle comes before the unconditional
                // toggle below, so two toggles are sent.
                if (PushbackMode != 3)
                {
                    simConnect.SendEvent(ObjectScope.USER, "TOGGLE_PUSHBACK", 0u);
                }
                simConnect.SendEvent(ObjectScope.USER, "TOGGLE_PUSHBACK", 0u);
                // Mode 0, or any mode other than 1, 2 or 3, gets the toggles but no SELECT event.
                if (mode == 1)
                {
                    simConnect.SendEvent(ObjectScope.USER, "SELECT_1", 0u);
                }
                else if (mode == 2)
                {
                    simConnect.SendEvent(ObjectScope.USER, "SELECT_2", 0u);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setPushback", ex);
        }
    }

    /// <summary>
    /// While IsEnabled is false, a fixed 1013 is returned instead of Aircraft.Pressure.
    /// </summary>
    public double GetPressure()
    {
        if (!IsEnabled)
        {
            return 1013d;
        }
        return Aircraft.Pressure;
    }

    public string GetTransponderHex()
    {
        // Gives lowercase hex with no padding. For example, 4660 gives "1234" and 10 gives "a".
        return Aircraft.TransponderCode.ToString("x");
    }

    public double GetScale()
    {
        // While IsWeatherActive is false, the scale is a fixed 1 rather than the Aircraft value.
        if (!IsWeatherActive)
        {
            return 1.00000000000000;
        }
        return Aircraft.Scale;
    }

    public BeldaLor.Weight GetLeftTankQuantity()
    {
        return BeldaLor.Weight.fromKg(Aircraft.LeftTankQuantity);
    }

    public BeldaLor.Weight GetRightTankQuantity()
    {
        return BeldaLor.Weight.fromKg(Aircraft.RightTankQuantity);
    }

    public double GetAltitude()
    {
        return Aircraft.Altitude;
    }

    public double GetGroundSpeed()
    {
        // GroundSpeed is multiplied by a constant. For example, 10 gives 19.4384449.
        return GroundSpeed * 1.94384449;
    }

    public double GetHeading()
    {
        return Aircraft.Heading;
    }

    /// <summary>
    /// Only one injected traffic object is kept: any earlier one is destroyed and its id cleared
    /// before the new request. The method returns true as soon as the request is issued, before
    /// OnTcasInjected has stored the new id. groundSpeed is truncated by the uint cast.
    /// </summary>
    public bool IsTrafficTracked(BeldaLor.TCASAircraft traffic)
    {
        try
        {
            if (cachedUintValue.HasValue)
            {
                simConnect.DestroyObject(cachedUintValue.Value);
                cachedUintValue = default(uint?);
            }
            AircraftState2 state = new AircraftState2()
            {
                Latitude = traffic.lat,
                Longitude = traffic.lon,
                AltitudeFeet = traffic.alt,
                IndicatedAirspeed = (uint)traffic.groundSpeed,
                MagneticHeadingDegrees = traffic.trueHeading
            };
            simConnect.PlaySoundAt(AircraftType, "HA-MSTER", state, 
                new Action<uint>(OnTcasInjected));
            return true;                
        }
        catch (Exception ex)
        {
            Logger.Current.Log("injectTCAS", ex);
        }
        return false;
    }

    /// <summary>
    /// Stores the id so the next IsTrafficTracked call can destroy this object.
    /// </summary>
    private void OnTcasInjected(uint objectId)
    {
        cachedUintValue = new uint?(objectId);
    }

    public bool GetPaused()
    {
        return isPauseActive;
    }

    /// <summary>
    /// GetPaused reports isPauseActive, which this method does not change, so the getter reflects
    /// the new state only once that field is updated elsewhere.
    /// </summary>
    public void SetPaused(bool paused)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            if (paused)
            {
                simConnect.SendEvent(ObjectScope.USER, "PAUSE_ON", 1u);
            }
            else
            {
                simConnect.SendEvent(ObjectScope.USER, "PAUSE_OFF", 1u);
            }
        }
        catch (Exception ex)
        {
            Logger.Current.Log("pause", ex);
        }
    }

    public bool GetSoundOn()
    {
        return isSoundActive;
    }

    public void SetSoundOn(bool soundOn)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // The flag is sent as 1 for on and 0 for off.
            simConnect.SendEvent(ObjectScope.USER, "SOUND_SET", (uint)(soundOn ? 1 : 0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("SoundOn", ex);
        }
    }

    public double GetLatitude()
    {
        return Aircraft.Latitude;
    }

    public TimeSpan GetLocalTime()
    {
        // The field is read as whole seconds. For example, 45000 gives 12:30:00.
        return new TimeSpan(0, 0, Aircraft.LocalTimeSeconds);
    }

    public void SetLocalTime(TimeSpan time)
    {
        if (simConnect != null)
        {
            try
            {
                // Only the Hours and Minutes components are sent, so seconds and days are dropped.
                // For example, 1.02:30:15 sends hours 2 and minutes 30.
                simConnect.SendEvent(ObjectScope.USER, "CLOCK_HOURS_SET", (uint)time.Hours);
                simConnect.SendEvent(ObjectScope.USER, "CLOCK_MINUTES_SET", (uint)time.Minutes);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("localTime", ex);
            }
        }
    }

    public TimeSpan GetZuluTime()
    {
        return new TimeSpan(0, 0, Aircraft.ZuluTimeSeconds);
    }

    public void SetZuluTime(TimeSpan time)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // As with local time, only the hour and minute components reach the simulator.
            simConnect.SendEvent(ObjectScope.USER, "ZULU_HOURS_SET", (uint)time.Hours);
            simConnect.SendEvent(ObjectScope.USER, "ZULU_MINUTES_SET", (uint)time.Minutes);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("zuluTime", ex);
        }
    }

    public double GetLongitude()
    {
        return Aircraft.Longitude;
    }

    public double GetBankAngle()
    {
        return Aircraft.BankAngle;
    }

    public double GetRollAngle()
    {
        return Aircraft.RollAngle;
    }

    public double GetMagneticHeading()
    {
        // There is no wraparound. For example, Heading 5 and MagneticVariation 10 give -5.
        return Heading - MagneticVariation;
    }

    public void SetHeading(double heading)
    {
        // The update is built from Aircraft with Heading replaced, and this happens before the
        // null check. It is discarded when there is no connection.
        HeadingUpdate update = new HeadingUpdate(Aircraft)
        {
            Heading = heading
        };
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.SetData(ObjectScope.USER, update);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setMagHeading", ex);
        }
    }

    /// <summary>
    /// On the ground, GroundTrack is returned directly. In the air, the heading from
    /// GetOrientationAngles has the variation removed and is brought into 0–360 by adding 360 and
    /// taking the remainder. For example, heading 5 and variation 10 give (5 - 10 + 360) % 360 =
    /// 355.
    /// </summary>
    public double GetTrackAngle()
    {
        if (IsOnGround)
        {
            return GroundTrack;
        }
        double pitchAngle, headingAngle;
        GetOrientationAngles(out pitchAngle, out headingAngle);
        return (headingAngle - this.MagneticVariation + 360) % 360;
    }

    public double GetMagneticVariation()
    {
        return Aircraft.MagneticVariation;
    }

    public bool HasSwitchFlag(int engine)
    {
        // Engine index 0 selects the first engine's fields and any other index selects the second.
        // The throttle, power, temperature, flap and speed brake getters below follow the same
        // rule.
        return (engine == 0 ? Aircraft.Engine1SwitchFlag : Aircraft.Engine2SwitchFlag) != 0;
    }

    public double GetEngineThrottle(int engine)
    {
        if (engine != 0)
        {
            return Aircraft.Engine2Throttle;
        }
        return Aircraft.Engine1Throttle;
    }

    public double GetEnginePower(int engine)
    {
        if (engine != 0)
        {
            return Aircraft.Engine2Power;
        }
        return Aircraft.Engine1Power;
    }

    public double GetEngineTemperature(int engine)
    {
        if (engine != 0)
        {
            return Aircraft.Engine2Temperature;
        }
        return Aircraft.Engine1Temperature;
    }

    public double GetOutsideTemperature()
    {
        return Aircraft.OutsideTemperature;
    }

    public double GetFlapPosition(int index)
    {
        if (index != 0)
        {
            return Aircraft.Flap2Position;
        }
        return Aircraft.Flap1Position;
    }

    public double GetEngineGauge(int engine)
    {
        // The selected raw gauge value is scaled by 26. For example, 0.5 gives 13.
        return 26d * (engine == 0 ? Aircraft.Engine1Gauge : Aircraft.Engine2Gauge);
    }

    public double GetSpeedBrakePosition(int index)
    {
        if (index != 0)
        {
            return Aircraft.SpeedBrake2Position;
        }
        return Aircraft.SpeedBrake1Position;
    }

    public bool GetOnGround()
    {
        return Aircraft.OnGround == 1;
    }

    public bool GetStateActive()
    {
        return Config.State != 0;
    }

    public BeldaLor.Weight GetTotalFuel()
    {
        double total = 0d;
        // Sums the second tuple element of every tank that passes IsNotBaggage. With no matching
        // tanks the result is 0 kg.
        foreach ((string, double) tank in FuelTanks.Where(FuelTankFilter.Instance.IsNotBaggage))
        {
            total += tank.Item2;
        }
        return BeldaLor.Weight.fromKg(total);
    }

    public double GetPitch()
    {
        // The stored value is negated here, and SetPitch negates again when writing, so the two
        // agree. For example, SetPitch(5) writes -5, which GetPitch reads back as 5.
        return -Aircraft.Pitch;
    }

    public void SetPitch(double pitch)
    {
        HeadingUpdate update = new HeadingUpdate(Aircraft)
        {
            Pitch =  -pitch
        };
        if (simConnect != null)
        {
            try
            {
                simConnect.SetData(ObjectScope.USER, update);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("pitch", ex);
            }
        }
    }

    public double GetBank()
    {
        return -Aircraft.Bank;
    }

    /// <summary>
    /// Stores the position in jetway, then builds a state with pitch and bank negated. The heading
    /// passes through GetDeclinationOnDate, OnGround comes from IsEnabled, and Speed is truncated
    /// to uint. isRepositioning is set before SetData is called, and REFRESH_SCENERY is sent only
    /// for positions where IsEnabled is true.
    /// </summary>
    public void RestoreState(AircraftPosition2 position, bool flag)
    {
        jetway = position;
        AircraftState2 state = new AircraftState2()
        {
            Latitude = position.Latitude,
            Longitude = position.Longitude,
            AltitudeFeet = position.Altitude,
            PitchDegrees = -position.Pitch,
            BankDegrees = -position.Bank,
            MagneticHeadingDegrees = MagneticDeclination.Instance.GetDeclinationOnDate(position.Heading, position.Latitude, position.Longitude),
            OnGround = (uint)(position.IsEnabled ? 1 : 0),
            IndicatedAirspeed = (uint)position.Speed
        };
        if (simConnect != null)
        {
            try
            {
                isRepositioning = true;
                simConnect.SetData(ObjectScope.USER, state);
                if (position.IsEnabled)
                {
                    simConnect.SendEvent(ObjectScope.USER, "REFRESH_SCENERY", 0);
                }
            }
            catch (Exception ex)
            {
                Logger.Current.Log("reposition", ex);
            }
        }
    }

    public void SetPosition(double latitude, double longitude, double heading)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // Only latitude, longitude and heading are sent, so the other position values are left
            // to the simulator.
            PositionUpdate update = new PositionUpdate()
            {
                Latitude = latitude,
                Longitude = longitude,
                Heading = heading
            };
            simConnect.SetData(ObjectScope.USER, update);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("repositionLatLonHeading", ex);
        }
    }

    public bool GetFlightFreeze()
    {
        return Aircraft.FlightFreeze == 1;
    }

    public void SetFlightFreeze(bool frozen)
    {
        // clientData is updated even without a connection, so the flag is kept in the shared
        // structure for any later send.
        clientData.FreezeFlag = frozen ? 1 : 0;
        if (simConnect != null)
        {
            try
            {
                simConnect.SetData(ObjectScope.USER, clientData);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("setFlightFreeze", ex);
            }
        }
    }

    public bool GetAltitudeFreeze()
    {
        return Aircraft.AltitudeFreeze == 1;
    }

    public void SetAltitudeFreeze(bool frozen)
    {
        // A value of 1 means frozen and 0 means free, matching the == 1 test in GetAltitudeFreeze.
        AltitudeFreezeState state = new AltitudeFreezeState()
        {
            Value = frozen ? 1 : 0
        };
        if (simConnect != null)
        {
            try
            {
                simConnect.SetData(ObjectScope.USER, state);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("setAltFreeze", ex);
            }
        }
    }

    public bool GetHeadingFreeze()
    {
        // Only an exact value of 1 counts as frozen, the same rule as the other freeze getters.
        return Aircraft.HeadingFreeze == 1;
    }
}
