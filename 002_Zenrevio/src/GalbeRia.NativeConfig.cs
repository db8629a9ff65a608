/*
 * Pushes user changes to a flight simulator through the simConnect wrapper and reads back cached
 * aircraft values. Most setters return early when simConnect is null, make one SetData,
 * TransmitEvent or Client call, and log any exception instead of rethrowing it. SetData always
 * sends a whole block (dataBlock, NavCourse, forecast), so each setter changes one field and
 * resends the fields that earlier calls left in place. Some setters only change local state such
 * as Config, IsFrozen or simulationRate, and the getters read Aircraft or cached fields without
 * contacting the simulator.
 */
using System;

public abstract partial class SimConnectAircraft<T0, T1>
    where T0 : AircraftData, new()
    where T1 : IAircraftConfig
{
    public void SetAttitudeFreeze(bool b)
    {
        if (simConnect == null) return;
        // The bool becomes the integer flag in the data block: true sends 1 and false sends 0.
        AttitudeFreezeData freezeData = new AttitudeFreezeData { Enabled = b ? 1 : 0 };
        try
        {
            simConnect.SetData<AttitudeFreezeData>(ObjectScope.USER, freezeData);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setAttFreeze", ex);
        }
    }

    public void SetFuelFlowRate(int b, double c)
    {
        if (simConnect == null)
        {
            return;
        }
        // With no center capacity the method returns before anything is written when b selects
        // the center tank.
        if (b == 1 && Aircraft.CenterTankCapacity == 0.0)
        {
            return;
        }
        // SetData writes all three tank levels at once, so an empty block is first seeded from the
        // aircraft's current levels; otherwise the tanks that are not being set would be sent as
        // zero.
        if (dataBlock.RightMainLevel == 0.0 && dataBlock.LeftMainLevel == 0.0 && dataBlock.CenterLevel == 0.0)
        {
            dataBlock.CenterLevel = Aircraft.CenterLevel;
            dataBlock.LeftMainLevel = Aircraft.LeftMainLevel;
            dataBlock.RightMainLevel = Aircraft.RightMainLevel;
        }
        double totalfuel;
        // Capacity by tank selector: 0 is left, 1 is center, and any other value, negative or
        // above 1, is right.
        if (b <= 0)
        {
            if (b == 0)
            {
                totalfuel = Aircraft.LeftTankCapacity;
            }
            else
            {
                totalfuel = Aircraft.RightTankCapacity;
            }
        }
        else if (b == 1)
        {
            totalfuel = Aircraft.CenterTankCapacity;
        }
        else
        {
            totalfuel = Aircraft.RightTankCapacity;
        }
        // The capacity is scaled before it divides the requested amount, so the stored level is a
        // ratio: a capacity of 10 becomes 30.5672, and c = 15.2836 gives a level of 0.5.
        totalfuel *= 3.05672001235;
        // The same selector rule picks the level to write, so a selector other than 0 or 1 writes
        // the right tank.
        if (b == 0)
        {
            dataBlock.LeftMainLevel = c / totalfuel;
        }
        else if (b == 1)
        {
            dataBlock.CenterLevel = c / totalfuel;
        }
        else
        {
            dataBlock.RightMainLevel = c / totalfuel;
        }
        try
        {
            simConnect.SetData<FuelTankLevels>(ObjectScope.USER, dataBlock);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setFuel", ex);
        }
    }

    public void SetGearDown(bool b)
    {
        // The flag is inverted: gear down (true) stores GearUp = 0, and gear up stores 1.
        Config.GearUp = (b ? 0 : 1);
    }

    public void SetMainCamera(GalveVio.CameraPov b)
    {
        if (simConnect != null)
        {
            try
            {
                // The camera offsets and angles are cast from the POV's values to float before
                // they are sent.
                simConnect.Client.CameraSetRelative6DOF((float)b.X, (float)b.Y, (float)b.Z, (float)b.Pitch, (float)b.Roll, (float)b.Yaw);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("setMainCamera", ex);
            }
        }
    }

    public void SetFrozen(bool b)
    {
        IsFrozen = b;
    }

    public void SetOptionFlag(bool b)
    {
        Config.OptionFlag = (b ? 1 : 0);
    }

    /// <summary>
    /// b = 0 selects course 1 and any other value selects course 2. The stored course is the
    /// reciprocal of c, so 90 becomes 270 and 270 becomes 90. It is stored even without a
    /// connection, so a later send includes it.
    /// </summary>
    public void SetNavCourse(int b, int c)
    {
        if (b == 0)
        {
            NavCourse.Nav1Course = (c + 180) % 360;
        }
        else
        {
            NavCourse.Nav2Course = (c + 180) % 360;
        }
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.SetData<NavCourseData>(ObjectScope.USER, NavCourse);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setNavCourse", ex);
        }
    }

    public void SendCameraCommand(CameraCommand b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // The name lookup sits inside the try, so a command with no entry is logged rather
            // than thrown to the caller.
            string text = SimConnectAircraft<T0, T1>.SimVarNames[b];
            simConnect.TransmitEvent(ObjectScope.USER, text, 0u);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setNavCourse", ex);
        }
    }

    public bool IsOnGround()
    {
        return Aircraft.OnGround != 0;
    }

    public void SetSlew(bool b)
    {
        if (simConnect == null) return;
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "SLEW_SET", (uint)(b ? 1 : 0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("slew", ex);
        }
    }

    /// <summary>
    /// Only true sends anything; false returns without sending an event.
    /// </summary>
    public void SlewFreeze(bool b)
    {
        if (b)
        {
            if (simConnect == null)
            {
                return;
            }
            try
            {
                simConnect.TransmitEvent(ObjectScope.USER, "SLEW_FREEZE", 1u);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("slewFreeze", ex);
            }
        }
    }

    /// <summary>
    /// As with SlewFreeze, false does nothing, and only true sends the reset event.
    /// </summary>
    public void SlewReset(bool b)
    {
        if (b)
        {
            if (simConnect == null)
            {
                return;
            }
            try
            {
                simConnect.TransmitEvent(ObjectScope.USER, "SLEW_RESET", 1u);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("slewFreeze", ex);
            }
        }
    }

    public void SlewAltitude(double b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // The axis value is scaled by 16383 and its sign is flipped, so b = -0.5 sends 8191
            // (8191.5 truncated).
            simConnect.TransmitEvent(ObjectScope.USER, "AXIS_SLEW_ALT_SET", (uint)(-b * 16383.0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("slewAltitude", ex);
        }
    }

    public void SlewAhead(double b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // This is the only slew axis that keeps b's sign: b = 0.5 sends 8191.
            simConnect.TransmitEvent(ObjectScope.USER, "AXIS_SLEW_AHEAD_SET", (uint)(b * 16383.0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("slewAhead", ex);
        }
    }

    public void SlewSideways(double b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "AXIS_SLEW_SIDEWAYS_SET", (uint)(-b * 16383.0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("slewSideways", ex);
        }
    }

    public void SlewPitch(double b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "AXIS_SLEW_PITCH_SET", (uint)(-b * 16383.0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("slewPitch", ex);
        }
    }

    public void SlewBank(double b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "AXIS_SLEW_BANK_SET", (uint)(-b * 16383.0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("slewRoll", ex);
        }
    }

    public void SlewHeading(double b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.TransmitEvent(ObjectScope.USER, "AXIS_SLEW_HEADING_SET", (uint)(-b * 16383.0));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("slewYaw", ex);
        }
    }

    /// <summary>
    /// Any c other than 1 is forced to 0, so the channel only ever holds 0 or 1. b = 0 writes the
    /// primary channel and any other b writes the secondary.
    /// </summary>
    public void SetChannelRaw(int b, ushort c)
    {
        if (c != 1)
        {
            c = 0;
        }
        if (b == 0)
        {
            Config.PrimaryChannel = c;
            return;
        }
        Config.SecondaryChannel = c;
    }

    public void SetWeatherObservation(GalveVio.Weather.Observation x)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // The observation is formatted and sent first, then the weather mode is chosen:
            // station "GLOB" switches to global mode and any other station to custom mode.
            string text = x.DescribeEntry(MetarFormat.FSExtended);
            var client = simConnect.Client;
            client.WeatherSetObservation(5u, text);
            if (x.Station.Icao == "GLOB")
            {
                Logger.Current.Log("Simconnect", "Set weather global " + text, false);
                client.WeatherSetModeGlobal();
            }
            else
            {
                Logger.Current.Log("Simconnect", "Set weather custom " + text, false);
                client.WeatherSetModeCustom();
            }
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setWeatherObservation", ex);
        }
    }

    public void ReloadWeather(string b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            simConnect.Client.WeatherSetModeTheme(b);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("setWeatherTheme", ex);
        }
    }

    public void ForwardCommand(uint b)
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // Despite its name, this method only passes b to the simulator as the dynamic weather
            // update rate.
            simConnect.Client.WeatherSetDynamicUpdateRate(b);
        }
        catch (Exception ex)
        {
            Logger.Current.Log("WeatherSetDynamicUpdateRate", ex);
        }
    }

    public void SetRecordValue(int b, AlertLevel c)
    {
        // Indices 0 to 8 each set one weight. Any other index leaves forecast unchanged but still
        // resends it below.
        switch (b)
        {
            case 0:
                forecast.Weight0 = c.Value;
                break;
            case 1:
                forecast.Weight1 = c.Value;
                break;
            case 2:
                forecast.Weight2 = c.Value;
                break;
            case 3:
                forecast.Weight3 = c.Value;
                break;
            case 4:
                forecast.Weight4 = c.Value;
                break;
            case 5:
                forecast.Weight5 = c.Value;
                break;
            case 6:
                forecast.Weight6 = c.Value;
                break;
            case 7:
                forecast.Weight7 = c.Value;
                break;
            case 8:
                forecast.Weight8 = c.Value;
                break;
        }
        if (simConnect != null)
        {
            try
            {
                simConnect.SetData<ForecastData>(ObjectScope.USER, forecast);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("setWeight", ex);
            }
        }
    }

    public void SaveFlight(GalveVio.FlightData b)
    {
        // These calls have no try/catch, so a failing save or load reaches the caller. With no
        // connection, the null-conditional makes them do nothing.
        simConnect?.Client.FlightSave(b.FileName, b.Title, b.Description, 0u);
    }

    public void LoadFlight(string b)
    {
        simConnect?.Client.FlightLoad(b);
    }

    public double GetAltitude()
    {
        return Aircraft.Altitude;
    }

    public double GetHeading()
    {
        return Aircraft.Heading;
    }

    public double GetAirspeed()
    {
        return Aircraft.Airspeed;
    }

    public double GetFuelEstimate()
    {
        // The estimate combines the stored fuel reference and correction with the current fuel
        // flow through FuelMath.
        return FuelMath.Calculate(104.0, fuelReference, GetCurrentFuelFlow(), fuelCorrection);
    }

    public double GetGroundSpeed()
    {
        return Aircraft.GroundSpeed;
    }

    public double GetTrimPosition(int b)
    {
        if (b != 0)
        {
            return Aircraft.SecondaryTrimPosition;
        }
        return Aircraft.PrimaryTrimPosition;
    }

    public double GetRunningTime()
    {
        // The result is the difference between the two time fields, so it is only as fresh as the
        // last update of currentTime.
        return currentTime - startTime;
    }

    public double GetPitch()
    {
        return Aircraft.Pitch;
    }

    public double GetBank()
    {
        return Aircraft.Bank;
    }

    public double FuelWeight
    {
        get
        {
            // The quantity is scaled by a fixed factor, so 100 becomes 59.25.
            return Aircraft.FuelQuantity * 0.5925;
        }
    }

    public double GetVerticalSpeed()
    {
        return Aircraft.VerticalSpeed;
    }

    protected void SubscribeAircraftLoaded()
    {
        if (simConnect == null)
        {
            return;
        }
        try
        {
            // Registers OnAircraftTitleChanged to run on each "AircraftLoaded" notification. Any
            // error while subscribing is logged and the subscription is skipped.
            simConnect.SubscribeToEvent("AircraftLoaded", new Action<AircraftLoadedArgs>(OnAircraftTitleChanged));
        }
        catch (Exception ex)
        {
            Logger.Current.Log("fetchFlightModel", ex);
        }
    }

    public double GetLatitude()
    {
        return Aircraft.Latitude;
    }

    public double GetLongitude()
    {
        return Aircraft.Longitude;
    }

    public double GetCachedValue()
    {
        // Returns the stored cachedValue without contacting the simulator.
        return cachedValue;
    }

    public void SetSimulationRate(double b)
    {
        // Only the powers of two from 0.25 to 128 are accepted, compared exactly. Any other value,
        // such as 3.0 or 0.3, is ignored and leaves the current rate unchanged.
        if (b != 0.25 &&
            b != 0.5 &&
            b != 1.0 &&
            b != 2.0 &&
            b != 4.0 &&
            b != 8.0 &&
            b != 16.0 &&
            b != 32.0 &&
            b != 64.0 &&
            b != 128.0)
        {
            return;
        }
        simulationRate = b;
    }

    public double GetElapsedSeconds()
    {
        // Returns the stored field as it is, without any new calculation.
        return elapsedSeconds;
    }

    public void ResetScenario(bool b)
    {
        // Only true sends the reset event; false returns without doing anything.
        if (b)
        {
            if (simConnect == null)
            {
                return;
            }
            try
            {
                simConnect.TransmitEvent(ObjectScope.USER, "SITUATION_RESET", 1u);
            }
            catch (Exception ex)
            {
                Logger.Current.Log("scenarioReset", ex);
            }
        }
    }
}
