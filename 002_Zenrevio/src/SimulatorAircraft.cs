/*
 * Connects this aircraft model to the simulator: it reads cached values from `Aircraft` and sends
 * named events or data blocks through `simConnect`. `MonitorConnectionAsync` polls once a second
 * and starts a connection attempt when the model is disabled and ready. `ProcessFrame` clears
 * repositioning state, restores the jetway, feeds the weather subscription, forces avionics on and
 * steps the sim rate, then hands off to `IsReady`, which every five seconds asks for two weather
 * texts whose callbacks store observations. The command methods return quietly when `simConnect`
 * is null and log exceptions rather than throw them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

public abstract partial class SimulatorAircraft<T0, T1> : IDisposable, IDrawTarget, IAircraftState where T0 : SimAircraftData, new() where T1 : AircraftState
{
    public async Task MonitorConnectionAsync()
    {
        // The loop never exits, so the returned task never completes while it runs.
        while (true)
        {
            if (!IsEnabled && !isConnecting && IsReadyToUpdate())
            {
                // The flag is set before the attempt and stays set here, so the loop makes no
                // further attempt while it remains true.
                isConnecting = true;
                try
                {
                    ConnectToSimulator();
                }
                catch
                {
                }
            }
            await System.Threading.Tasks.Task.Delay(1000);
        }
    }

    private bool IsPrimarySwitchOn()
    {
        return Aircraft.PrimarySwitch != 0;
    }

    public string AircraftName()
    {
        return Aircraft.Title;
    }

    public void SetAtcMenuEnabled(bool b)
    {
        // Only a true value sends anything; false is a no-op rather than a "close menu" event.
        if (!b || simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "ATC", 1U);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("atcMenuToggle", ex);
        }
    }

    public void SetAtcMenuOption(int b)
    {
        // Accepts option 0 to 9 only, e.g. 3 sends "ATC_MENU_3"; values outside that range are
        // ignored without logging.
        if (b < 0 || b > 9 || simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "ATC_MENU_" + b, 1U);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("atcMenuSelectOption", ex);
        }
    }

    public void SetJetwayToggle(bool b)
    {
        // Like the ATC toggle, only true sends the event; false does nothing.
        if (!b || simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "TOGGLE_JETWAY", 1U);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("jetwayToggle", ex);
        }
    }

    public bool IsPowerOn()
    {
        // Power counts as on only when the value is exactly 1, while the switch helpers below
        // treat any nonzero value as on.
        return Aircraft.PowerState == 1;
    }

    private bool IsToggleZeroOn()
    {
        return SwitchFlags[0];
    }

    public double VisibilityDistance()
    {
        return Aircraft.Visibility;
    }
    /// <summary>
    /// Converts statute miles to whole meters, e.g. 10 miles gives 16093.4, rounded to 16093;
    /// `Math.Round` uses round-half-to-even by default. Latitude and longitude are narrowed to
    /// float.
    /// </summary>
    public void SetVisibility(double visibilityMiles)
    {
        var a = (float)Latitude;
        var b = (float)Longitude;
        var c = (int)System.Math.Round(1609.34 * visibilityMiles);
        Plot(a, b, c);
    }
    public void Plot(float a, float b, int c)
    {
        // The closure carries the limit and this instance into the weather callback; it is built
        // even when the method then returns early.
        var closure = new VisibilityWriteClosure();
        closure.VisibilityLimit = c;
        closure.Owner = this;
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // The result arrives later as a string passed to `WriteVisibility`; only errors raised
            // while issuing the request are logged here.
            RequestWeatherNear(a, b, new Action<string>(closure.WriteVisibility));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setVisibility", ex);
        }
    }
    public virtual double BarometricPressure()
    {
        // Fixed default in hPa; subclasses override it to report a real value.
        return 1013.0;
    }
    public double ViewAngleDegrees()
    {
        // Negates the camera pitch and converts radians to degrees, e.g. a pitch of -0.1745 gives
        // about 10.0.
        return (0.0 - Aircraft.Camera.Pitch) * 180.0 / 3.141592653589793;
    }
    public virtual double GetChannelPercent(int b)
    {
        // Any nonzero index selects the right channel; a stored level of 0.75 returns 75.
        return 100.0 * ((b != 0) ? Aircraft.RightLevel : Aircraft.LeftLevel);
    }
    /// <summary>
    /// The first argument is the percent and the second the channel; channel 0 writes the left
    /// level and any other value the right, e.g. (40, 1) stores 0.4 as RightLevel. It writes
    /// `Config`, while `GetChannelPercent` reads `Aircraft`.
    /// </summary>
    public virtual void SetChannelLevel(int b, int c)
    {
        if (c == 0)
        {
            Config.LeftLevel = (double)b / 100.0;
        }
        else
        {
            Config.RightLevel = (double)b / 100.0;
        }
    }
    public virtual bool ProcessFrame()
    {
        if (!IsEnabled)
        {
            return false;
        }
        // Once the simulator reports ready after a reposition, the freeze and reposition flags are
        // both cleared.
        if (Aircraft.SimulationReady != 0 && isRepositioning)
        {
            positionFrozen = false;
            isRepositioning = false;
        }
        if (jetway != null && !jetway.IsEnabled)
        {
            RestoreState(jetway, true);
        }
        try
        {
            if (IsWeatherActive)
            {
                aircraftSubscription.ProcessFrame(simConnect.SimClient, Aircraft.Latitude, Aircraft.Longitude);
            }
            // While the avionics master reads 0, the set event is sent again on every frame.
            if (Aircraft.AvionicsMaster == 0)
            {
                simConnect.TransmitEvent(ObjectScope.USER, "AVIONICS_MASTER_SET", 1U);
            }
            // Each frame with a mismatch sends one sim-rate step toward `simulationRate`: increase
            // when the cached rate is lower, decrease when higher.
            if (cachedValue != simulationRate)
            {
                simConnect.TransmitEvent(ObjectScope.USER, "SIM_RATE", 1U);
                simConnect.TransmitEvent(ObjectScope.USER, (cachedValue < simulationRate) ? "SIM_RATE_INCR" : "SIM_RATE_DECR", 1U);
            }
        }
        catch (Exception ex)
        {
            Logger.Current.Log("process", ex);
            // A failure skips AI traffic processing for this frame.
            return false;
        }
        ProcessNewAiTraffic();
        // `IsReady` returns false on every path, so this method returns false in every case.
        return IsReady();
    }

    public bool IsReady()
    {
        // Runs at most once per five seconds and only with weather active; restarting the timer
        // first means a failed request also waits the full interval.
        if (frameTimer.Elapsed.TotalSeconds > 5.0 && IsWeatherActive)
        {
            frameTimer.Restart();
            try
            {
                // The station text is requested by position and the forecast text by position and
                // altitude; each callback stores its own observation.
                simConnect.MeasureText((float)Aircraft.Latitude, (float)Aircraft.Longitude, StoreStationWeather);
                simConnect.ReadTextAt((float)Aircraft.Latitude, (float)Aircraft.Longitude, (float)Aircraft.Altitude, StoreForecastWeather);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("LastWeather", ex);
            }
        }
        return false;
    }
    private void StoreStationWeather(string metar)
    {
        // Each callback replaces the previous observation rather than merging with it.
        StationObservation = new GalveVio.Weather.Observation(metar, true);
    }

    private void StoreForecastWeather(string metar)
    {
        ForecastObservation = new GalveVio.Weather.Observation(metar, true);
    }

    /// <summary>
    /// Maps each view, pan, eyepoint and zoom source to its simulator event name. `ToDictionary`
    /// throws on a duplicate key, so adding a repeated entry would fail when the type initializes.
    /// </summary>
    private static readonly Dictionary<AircraftSource, string> SimVarNames = (new[]{
        new KeyValuePair<AircraftSource, string>(AircraftSource.ChaseViewDistanceAdd, "VIEW_CHASE_DISTANCE_ADD"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ChaseViewDistanceSub, "VIEW_CHASE_DISTANCE_SUB"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ChaseViewNext, "CHASE_VIEW_NEXT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ChaseViewPrev, "CHASE_VIEW_PREV"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ChaseViewToggle, "CHASE_VIEW_TOGGLE"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.EyepointBack, "EYEPOINT_BACK"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.EyepointDown, "EYEPOINT_DOWN"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.EyepointForward, "EYEPOINT_FORWARD"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.EyepointLeft, "EYEPOINT_LEFT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.EyepointReset, "EYEPOINT_RESET"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.EyepointRight, "EYEPOINT_RIGHT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.EyepointUp, "EYEPOINT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanDown, "PAN_DOWN"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanLeft, "PAN_LEFT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanLeftDown, "PAN_LEFT_DOWN"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanLeftUp, "PAN_LEFT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanReset, "PAN_RESET"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanResetCockpit, "PAN_RESET_COCKPIT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanRight, "PAN_RIGHT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanRightDown, "PAN_RIGHT_DOWN"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanRightUp, "PAN_RIGHT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanTiltLeft, "PAN_TILT_LEFT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanTiltRight, "PAN_TILT_RIGHT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.PanUp, "PAN_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewCockpitForward, "VIEW_COCKPIT_FORWARD"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewDown, "VIEW_DOWN"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewForward, "VIEW_FORWARD"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewForwardLeft, "VIEW_FORWARD_LEFT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewForwardLeftUp, "VIEW_FORWARD_LEFT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewForwardRight, "VIEW_FORWARD_RIGHT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewForwardRightUp, "VIEW_FORWARD_RIGHT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewForwardUp, "VIEW_FORWARD_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewLeft, "VIEW_LEFT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewLeftUp, "VIEW_LEFT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewMode, "VIEW_MODE"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewModeRev, "VIEW_MODE_REV"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRear, "VIEW_REAR"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRearLeft, "VIEW_REAR_LEFT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRearLeftUp, "VIEW_REAR_LEFT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRearRight, "VIEW_REAR_RIGHT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRearRightUp, "VIEW_REAR_RIGHT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRearUp, "VIEW_REAR_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewReset, "VIEW_RESET"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRight, "VIEW_RIGHT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewRightUp, "VIEW_RIGHT_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewUp, "VIEW_UP"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ViewVirtualCockpitForward, "VIEW_VIRTUAL_COCKPIT_FORWARD"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ZoomIn, "ZOOM_IN"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ZoomMinus, "ZOOM_MINUS"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ZoomOut, "ZOOM_OUT"),
        new KeyValuePair<AircraftSource, string>(AircraftSource.ZoomOutFine, "ZOOM_OUT_FINE")
    }.ToDictionary(p => p.Key, p => p.Value));

    public void SetFuelMode(IStatusSource b)
    {
        int left;
        int right;
        // The branches are checked in priority order: connected source, then supported source,
        // then tank weights from `GetFuelWeight`.
        if (b.IsConnected())
        {
            // A side gets 6 if its own index is connected or the source is supported; otherwise
            // the left falls back to 2 and the right to 3.
            left = ((b.IsConnected(0) || b.IsSupported()) ? 6 : 2);
            right = ((b.IsConnected(1) || b.IsSupported()) ? 6 : 3);
        }
        else if (b.IsSupported())
        {
            // When both availability checks pass, both sides get 16; otherwise each side is chosen
            // from one check.
            if (b.IsAlternateAvailable() && b.IsAvailable())
            {
                left = 16;
                right = 16;
            }
            else
            {
                left = (b.IsAvailable() ? 3 : 2);
                right = (b.IsAlternateAvailable() ? 2 : 3);
            }
        }
        else if (GetFuelWeight(0) > 0.1 && GetFuelWeight(1) > 0.1)
        {
            left = 2;
            right = 3;
        }
        else if (GetFuelWeight(0) > 0.1)
        {
            left = 2;
            right = 2;
        }
        else
        {
            left = 3;
            right = 3;
        }
        // The selector values are computed first, so a missing connection only skips the write.
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.SetData(ObjectScope.USER, new FuelTankSelector
            {
                FirstSelector = left,
                SecondSelector = right
            });
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setFuelMode", ex);
        }
    }
    private bool IsFlagTwoSet()
    {
        // Each of these helpers reads a fixed index and returns false when `SwitchStates` is null.
        return SwitchStates != null && SwitchStates[2];
    }
    private bool IsFlagOneSet()
    {
        return SwitchStates != null && SwitchStates[1];
    }
    private bool IsFlagZeroSet()
    {
        return SwitchStates != null && SwitchStates[0];
    }

    private bool IsFlagFourSet()
    {
        return SwitchStates != null && SwitchStates[4];
    }

    private bool IsQuaternarySwitchOn()
    {
        // Any nonzero value counts as on.
        return Aircraft.QuaternarySwitch != 0;
    }

    private bool IsSecondarySwitchOn()
    {
        return Aircraft.SecondarySwitch != 0;
    }

    private bool IsToggleOneOn()
    {
        // Reads `SwitchFlags` directly, with no null test like the `SwitchStates` helpers have.
        return SwitchFlags[1];
    }

    private bool IsQuinarySwitchOn()
    {
        return Aircraft.QuinarySwitch != 0;
    }

    private bool IsTertiarySwitchOn()
    {
        return Aircraft.TertiarySwitch != 0;
    }

    private bool IsSenarySwitchOn()
    {
        return Aircraft.SenarySwitch != 0;
    }

    private void SetForecast(SensorValueSet b)
    {
        // Overwrites any earlier value with no merge.
        forecast = b;
    }

    private void SetSecondaryForecast(StationNames b)
    {
        // The argument is stored in `connectionEvents`, replacing what was there.
        connectionEvents = b;
    }
}
