/*
 * Declares a broad contract over aircraft simulation state, made of queries for flight, engine,
 * fuel, electrical and environment values and commands that set switches, targets and modes. Many
 * values are a same-named method pair rather than a property: a parameterless getter and a
 * one-argument setter. Indexed members take an int choosing an engine, tank, channel or panel, and
 * each implementer sets the valid range. Because it extends IAircraftSnapshot, implementers must
 * satisfy that contract as well.
 */
namespace AircraftSystems
{
    interface IFlightDataSource : IAircraftSnapshot
    {
        /// <summary>
        /// Altitude through Pitch are parameterless reads, and this contract fixes no units for
        /// them.
        /// </summary>
        double Altitude();

        double AirSpeed();

        double VerticalSpeed();

        double Heading();

        double Pitch();

        /// <summary>
        /// Reads one flag by position; the implementer decides what an out-of-range index does.
        /// </summary>
        bool IsFlagSet(int index);

        string GetAircraftName();

        string GetAircraftCode();

        double GrossWeight();

        double FuelQuantity();

        double Elevation();

        double EngineThrust();

        double N1Percent();

        /// <summary>
        /// Read half of a pair whose write overload, ReferenceValue(double), is declared much
        /// further down.
        /// </summary>
        double ReferenceValue();

        bool IsEngineRunning(int engine);

        /// <summary>
        /// Assigns a SeatLayout to one engine; CurrentMode, GetModeFor and DefaultMode return the
        /// same type.
        /// </summary>
        void SetEngineState(int engine, SeatLayout layout);

        void ResetEngines();

        double GetEngineN2(int engine);

        double ExhaustTemperature();

        double OilPressure();

        bool IsAutopilotEngaged();

        bool IsPaused();

        double GetEngineN1(int engine);

        /// <summary>
        /// The contract fixes neither the array length nor the component order, so callers should
        /// check Length before they index.
        /// </summary>
        double[] WindVector();

        double GetTankLevel(int tank);

        double GetTankCapacity(int tank);

        System.DateTime SimulationTime();

        bool IsReady();

        /// <summary>
        /// A separate per-index overload rather than a default argument, so IsReady() and
        /// IsReady(0) can answer differently.
        /// </summary>
        bool IsReady(int index);

        bool IsLocked(int index);

        string GetLabel(int index);

        string FormatValue(int index, bool withUnit);

        double GetPressure(int index);

        double CabinAltitude();

        /// <summary>
        /// CabinAltitude, Bank, ElapsedTime, TimeOfDay, AccelerationX, Elevation and Brightness
        /// each pair a getter with a same-named setter overload like this one.
        /// </summary>
        void CabinAltitude(double value);

        double Trim();

        /// <summary>
        /// Unlike the same-named pairs, the trim setter has its own name and is not a Trim
        /// overload.
        /// </summary>
        void SetTrim(double value);

        double Bank();

        void Bank(double value);

        bool IsPanelLit(int index);

        double GetBrightness(int index);

        double GetIntensity(int index);

        int CurrentStage();

        string FormatUnit(int index, bool withUnit);

        float GetScale(int index);

        string GetRadioFrequency(int index);

        double[] RouteWaypoints();

        double[] TerrainProfile();

        float GetSensorReading(int index);

        byte GetStatusByte(int index);

        byte GetFlagByte(int index);

        int PassengerCount();

        double RollRate();

        double YawRate();

        string Callsign();

        double Latitude();

        double Longitude();

        double GroundSpeed();

        bool HasCapability(AircraftAdapter.RepositionMode mode);

        bool IsOnGround();

        double Mach();

        System.TimeSpan ElapsedTime();

        void ElapsedTime(System.TimeSpan value);

        double ZeroFuelWeight();

        double CenterOfGravity();

        double ServiceCeiling();

        double Drag();

        double Lift();

        bool IsAlarmActive(int index);

        double GetBatteryLevel(int index);

        double GetHydraulicPressure(int index);

        double Vibration();

        double GetVoltage(int index);

        double GetCurrent(int index);

        double GetPowerDraw(int index);

        void SetSwitchMode(byte mode);

        bool IsDoorOpen();

        bool IsGearDown();

        double AccelerationX();

        double AccelerationY();

        double AccelerationZ();

        double Turbulence();

        bool IsRecording();

        void ClearFaults();

        void SetRegistration(string registration);

        double Visibility();

        void ApplyConfiguration(_F9MidCd4crGQQv4cDXsIXNvG04N configuration, bool force);

        /// <summary>
        /// Takes a whole list of entity ids at once; HasEntity and SetEntityStates work on the same
        /// ObdeTro.GlobalEntityEnum keys.
        /// </summary>
        void SubscribeEntities(System.Collections.Generic.List<ObdeTro.GlobalEntityEnum> entities);

        double GetSensorOffset(int index);

        /// <summary>
        /// Both bounds are plain ints, and the implementer decides whether last is inclusive.
        /// </summary>
        void SetChannelRange(int first, int last);

        double[] GetAxisValues();

        bool IsInitialized();

        void SetSource(_EBpoAaDdsdYWFxUIm5AsEurGBER source);

        void SetChannelEnabled(int channel, bool enabled);

        void SetLightPair(bool first, bool second);

        void SetMasterSwitches(bool first, bool second);

        void SetDisplayMode(int mode);

        void SetLevel(int level);

        void SetParkingBrake(bool enabled);

        void SetSpoilers(bool enabled);

        void SetGearLever(bool down);

        void SetValue(int index, double value);

        void SetOutputs(int index, bool first, bool second);

        bool IsOutputOn(int index);

        void RegisterListener(_aWmhVJPbwTfLzNDtsJfY3q9SUBq listener);

        void SetAntiIce(bool enabled);

        void SetFilter(_XB5xC2fX5C0zLxIkFZeb9GzFCD filter);

        void SetLanding(bool enabled);

        void SetStrobe(bool enabled);

        void SetBeacon(bool enabled);

        void SetTransponderCode(int code);

        /// <summary>
        /// Unlike the other setters this returns a bool, so a caller can test the outcome of each
        /// tune request.
        /// </summary>
        bool TuneRadio(BeldaLor.RadioIDEnum radio, string frequency, bool standby);

        void SetFuelPump(bool enabled);

        void SetTrimTarget(float value, bool immediate);

        void Calibrate();

        void SetWipers(bool enabled);

        /// <summary>
        /// Writes a 16-bit value, since the value is a ushort while the address is a full int.
        /// </summary>
        void WriteRegister(int address, ushort value);

        void SetCourse(double value);

        double FuelTemperature();

        bool IsConnected();

        double AirDensity();

        double StaticPressure();

        double DynamicPressure();

        double GetOilTemperature(int engine);

        double[] GetFuelFlows();

        double WindSpeed();

        void SetTankLevel(int tank, double value);

        double OutsideAirTemperature();

        double Humidity();

        double GetAirflow(int index);

        double SeaLevelPressure();

        double RunwayDistance();

        System.TimeSpan TimeOfDay();
        void TimeOfDay(System.TimeSpan value);

        SeatLayout CurrentMode();

        /// <summary>
        /// Accepts a null index, and the implementer decides what null selects.
        /// </summary>
        SeatLayout GetModeFor(int? index);

        void SetMode(int index, SeatLayout layout);

        SeatLayout DefaultMode();

        bool HasEntity(ObdeTro.GlobalEntityEnum entity);

        ObdeTro.CloudReport GetCloudReport();

        /// <summary>
        /// Returns both limits through out parameters, and every implementation must assign both
        /// before it returns.
        /// </summary>
        void GetBounds(out double minimum, out double maximum);

        double GetEngineVibration(int engine);

        double[] GetTrajectory(int index);

        bool IsThreat(BeldaLor.TCASAircraft aircraft);

        int TransponderMode();

        float Brightness();
        /// <summary>
        /// The getter yields a float but the setter takes an int, so writing back a read value
        /// needs an explicit cast that drops any fraction; for example 0.8 becomes 0.
        /// </summary>
        void Brightness(int value);

        /// <summary>
        /// Pairs with RemoveSubsystem, and both take the same HandlerInfo.
        /// </summary>
        void AddSubsystem(HandlerInfo handler);

        void RemoveSubsystem(HandlerInfo handler);

        double Duration();

        /// <summary>
        /// FindNode looks up a SimVariable by name, and AddNode, RootNode and CurrentNode expose
        /// the same node type.
        /// </summary>
        SimVariable FindNode(string name);

        void AddNode(SimVariable node);

        void ApplyLayout(FailureMode mode);

        SimVariable RootNode();

        SimVariable CurrentNode();

        void ReferenceValue(double value);

        void SetEntityStates(System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, bool> states);

        /// <summary>
        /// Sets integer limits, while GetBounds reports its bounds as doubles.
        /// </summary>
        void SetLimits(int minimum, int maximum);

        void SetPaused(bool paused);

        void SetDisplayEnabled(bool enabled);

        void AccelerationX(double value);

        void SetAltitudeTarget(double value);

        void SetSpeedTarget(double value);

        bool IsLanded();

        void SetAutoThrottle(bool enabled);

        /// <summary>
        /// An overload of the bool form that takes two doubles instead of an on/off switch.
        /// </summary>
        void SetAutoThrottle(double first, double second);

        void SetFlapTarget(double value);

        void SetSpoilerTarget(double value);

        void Elevation(double value);

        bool IsCalibrated();

        double GetSensorValue(int index);

        void SetCameraView(BeldaLor.CameraPOV view);

        bool IsMonitoring();

        void SetVolume(float volume);

        void SetBrakePressure(double value);

        double RollAngle();

        double PitchAngle();

        void SetHeadingTarget(double value);

        double YawAngle();

        double SideSlip();

        float Contrast();

        double MaxSpeed();

        void SetAltitudeLimit(double value);

        double TargetAltitude();

        int GetSegmentIndex(int index);

        void SetSegmentValue(int index, short value);

        double DecisionHeight();

        void SelectChannel(int channel);

        void SetVerticalSpeedTarget(double value);

        void SetDoorLocks(bool first, bool second);

        /// <summary>
        /// Takes the code as a ushort, whereas SetTransponderCode takes an int.
        /// </summary>
        void SetSquawk(ushort code);

        void SetPanelState(int index, bool enabled);

        /// <summary>
        /// Write half of a short offset that is read back through OffsetValue, a getter with a
        /// different name.
        /// </summary>
        void SetOffset(short offset);

        int FailureCount();

        int RetryCount();

        /// <summary>
        /// Returns a status code and sets valid alongside it, so check valid before trusting the
        /// code.
        /// </summary>
        int ReadStatus(out bool valid);

        ulong SequenceNumber();

        int ActiveRunway();

        uint Checksum();

        void SetTestMode(bool enabled);

        float GetMeasuredValue(int index);

        double GetScaledValue(int index);

        bool IsSensorValid(int index);

        void SetChannelGain(int channel, float gain);

        short OffsetValue();

        void SetHeaterOn(bool enabled);

        void SetProbeEnabled(bool enabled);

        int SegmentCount();

        float GetThreshold(int index);

        bool IsHealthy();
    }
}
