/*
 * Wraps a SimConnect session. The constructor stores the instance in the static Current field and
 * starts a background thread on RunMessageLoop, and the class implements IFloatRegister and
 * IFlightControl. Two kinds of members share state. Short methods read or write the _flightData
 * record, the _controls struct and a few flags directly. Wrappers instead fetch a body by integer
 * key from Module1.Invoke.Invoke, cast it to a private delegate type and call it with this as the
 * first argument. The Pack=1 layouts fix the byte offsets of the records, and several members
 * negate stored values, return constants or do nothing.
 */
using System;
using System.ComponentModel.Design;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.FlightSimulator.SimConnect;

namespace FlightDataBridge
{
    internal partial class SimulatorConnection : IFloatRegister, IFlightControl
    {
        /// <summary>
        /// Returned unchanged by IsConnected, and by nothing else in this class.
        /// </summary>
        private bool _connected;
        private SimConnect _channel;
        private bool _paused;
        private const int WmUserSimConnect = 1026;
        /// <summary>
        /// Has the same MainForm.NotifyCallback delegate type that AddPacketListener and
        /// RemovePacketListener take.
        /// </summary>
        private MainForm.NotifyCallback _packetListener;

        /// <summary>
        /// The body types for the listener wrappers take the instance first, as p0, so a body
        /// fetched by key can reach this object's private fields.
        /// </summary>
        private delegate void AddPacketListenerCall(SimulatorConnection p0, MainForm.NotifyCallback p1);
        private delegate void RemovePacketListenerCall(SimulatorConnection p0, MainForm.NotifyCallback p1);
        /// <summary>
        /// SpecialName only flags the method for tools and compilers, as on event accessors. It
        /// does not change how the call runs.
        /// </summary>
        [SpecialName]
        public void AddPacketListener(MainForm.NotifyCallback ax) { try { ((AddPacketListenerCall)Module1.Invoke.Invoke(725))(this, ax); } catch { throw; } }
        [SpecialName]
        public void RemovePacketListener(MainForm.NotifyCallback ax) { try { ((RemovePacketListenerCall)Module1.Invoke.Invoke(726))(this, ax); } catch { throw; } }


        /// <summary>
        /// Each of these single-member enums gives its member the underlying value 0.
        /// </summary>
        private enum ControlGroup
        {
            Group1,
        }

        private enum ProcessPriorityLevel
        {
            Highest,
        }

        private enum PauseCommand
        {
            PAUSE
        }

        /// <summary>
        /// REQUEST_1 is 0 and REQUEST_MAX is 1, so REQUEST_MAX equals the count of members before
        /// it.
        /// </summary>
        private enum RequestKind
        {
            REQUEST_1,
            REQUEST_MAX
        }

        /// <summary>
        /// Members take the values 0 to 3 in declaration order: InputDataStruct 0,
        /// flightControlsStruct 1, OBSControlStruct 2, throttleControlStruct 3. Inserting a member
        /// shifts every later value.
        /// </summary>
        private enum DataDefinition
        {
            InputDataStruct,
            flightControlsStruct,
            OBSControlStruct,
            throttleControlStruct
        }

        /// <summary>
        /// Six doubles with Pack=1 and sequential layout make 48 bytes: Aileron at offset 0,
        /// Elevator at 8, Rudder at 16, up to Brake at 40. Reordering fields changes the byte
        /// image.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ControlSurfaces
        {
            public double Aileron;
            public double Elevator;
            public double Rudder;
            public double Flaps;
            public double Throttle;
            public double Brake;
        }

        /// <summary>
        /// This is a class with sequential layout, so it marshals as a formatted class and is
        /// passed by reference. Pack=1 means no padding: StatusFlags fills bytes 0 to 3 and
        /// Latitude starts at byte 4 rather than 8. Every int therefore shifts the doubles after it
        /// by exactly four bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private class RawFlightData
        {
            public int StatusFlags;
            public double Latitude;
            public double Longitude;
            public double Altitude;
            public double AltitudeAgl;
            public double VerticalSpeed;
            public double Airspeed;
            public double TrueAirspeed;
            public double GroundSpeed;
            public double MachNumber;
            public double Heading;
            public double MagneticHeading;
            public double Pitch;
            public double Roll;
            public double Yaw;
            public double AngularRateX;
            public double AngularRateY;
            public double AngularRateZ;
            public double AngleOfAttack;
            public double SideslipAngle;
            public double WindDirection;
            public double WindSpeed;
            public double Temperature;
            public double Pressure;
            public double Density;
            public double FuelQuantity;
            public double FuelFlow;
            public double EngineRpm;
            public double ManifoldPressure;
            public double OilTemperature;
            public double OilPressure;
            public double CoolantTemperature;
            public double BatteryVoltage;
            public int GearState;
            public int FlapsState;
            public int SpoilerState;
            public int LightState;
            public int AutopilotMode;
            public int TransponderCode;
            public double NavFrequency;
            public double ComFrequency;
            public double Mass;
            public double CenterOfGravity;
            public int EngineCount;
            public int ActiveEngine;
            public double Throttle;
            public double Mixture;
            public double Propeller;
            public double PropellerPitch;
            public double AileronInput;
            public double RudderInput;
            public double TrimInput;
            public double BrakeLeft;
            public double BrakeRight;
            public double StallWarning;
            public double OnGround;
            public double Timestamp;
            public double DeltaTime;
            public double WaypointLatitude;
            public double WaypointLongitude;
            public double DistanceToWaypoint;
            public double BearingToWaypoint;
            public double CrossTrackError;
            public double GlideSlope;
            public double Localizer;
            public double RadioAltitude;
            public double TargetAltitude;
            public double TargetHeading;
            public double TargetSpeed;
            public double AutopilotPitch;
            public int AutopilotRollMode;
            public double Vor1;
            public double Vor2;
            public double Adf;
            public double Dme;
            public int ComState;
            public int NavState;
            public int AdfState;
            public int BatteryState;
            public int AvionicsState;
            public int HydraulicState;
            public int DoorState;
            public int ParkingBrakeState;
            public int IcingState;
            public int RainState;
            public int SimPauseState;
            /// <summary>
            /// ByValTStr stores the string inline in a fixed buffer of SizeConst characters; a
            /// longer string is cut to fit when marshaled. The byte width depends on the struct's
            /// character set, which is Ansi when none is given.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string AircraftTitle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string AircraftType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string AircraftIcao;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string AircraftOperator;
            public int ReplayState;
            public int RecordingState;
            public int ExternalView;
            public int CameraMode;
            public int CockpitView;
            public int MenuState;
            public int LoadState;
            public double Weight;
            public double PayloadWeight;
            public int PassengerCount;
            public int CrewCount;
            public double FuelCapacity;
            public double FuelReserve;
            public double TaxiWeight;
            public double ZeroFuelWeight;
            public double MaxWeight;
            public double MinWeight;
            public int DayNightState;
            public int WeatherState;
            public int VisibilityState;
            public int PrecipitationState;
            public int TurbulenceState;
            public int ThermalState;
            public int IceState;
            public int GearLockState;
            public int PitotHeatState;
            public int ElectricalState;
            public int FuelPumpState;
            public double EngineRunTime;
            public double ApuTime;
            /// <summary>
            /// These two SIMCONNECT_DATA_LATLONALT fields are embedded in place, so their own layout size also
            /// sets the offsets of FuelTankLeft onward.
            /// </summary>
            public SIMCONNECT_DATA_LATLONALT PrimaryEngine;
            public SIMCONNECT_DATA_LATLONALT SecondaryEngine;
            public double FuelTankLeft;
            public double FuelTankRight;
            public double FuelTankCenter;
            public int NavSource;
            public int ApproachMode;
            public double MagneticVariation;
            public double Declination;
            public double LocalTime;
            public double SimulationRate;
            public int ViewWidth;
            public int ViewHeight;
            public double FrameRate;
        }

        /// <summary>
        /// Two doubles with Pack=1 give a 16-byte block: X at offset 0, Y at 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ScreenPoint
        {
            public double X;
            public double Y;
        }

        /// <summary>
        /// Two ints with Pack=1 give an 8-byte block: Width at offset 0, Height at 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct ScreenSize
        {
            public int Width;
            public int Height;
        }

        private bool _dataRequested;
        /// <summary>
        /// The field holds the struct by value. The setters below change its fields in place, but a
        /// local copy taken with var c = _controls would be detached, and writes to it would not
        /// reach this object.
        /// </summary>
        private SimulatorConnection.ControlSurfaces _controls;
        private SimulatorConnection.ScreenPoint _screenPoint;
        private SimulatorConnection.ScreenSize _screenSize;
        /// <summary>
        /// Created by the field initializer, before the constructor body runs. Direct getters can
        /// therefore read it at once, and its fields read as zero until something writes them.
        /// </summary>
        private SimulatorConnection.RawFlightData _flightData = new SimulatorConnection.RawFlightData();
        private bool _running;
        /// <summary>
        /// Static and public, so the most recently constructed instance overwrites any earlier one.
        /// </summary>
        public static SimulatorConnection Current;
        private bool _autoThrottle;
        private bool _stopRequested;
        private EventWaitHandle _messageEvent;
        private bool _quitRequested;
        private bool _ready;
        /// <summary>
        /// Private compile-time constant. GetConversionFactor returns its own literal and does not
        /// derive it from this value.
        /// </summary>
        private const double ReferenceFactor = 0.22061;

        public SimulatorConnection()
        {
            // Current is published before the thread starts, so code on the new thread can already
            // reach this instance through Current.
            Current = this;
            // A background thread does not keep the process alive: when the last foreground thread
            // ends, the message loop is stopped with it. The thread starts before the constructor
            // returns, so RunMessageLoop may run while the caller is still using the new object.
            new Thread(RunMessageLoop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Returns whatever the body under key 727 computes, with no caching in this wrapper.
        /// </summary>
        public bool CheckConnection() { try { return ((CheckConnectionCall)Module1.Invoke.Invoke(727))(this); } catch { throw; } }

        /// <summary>
        /// This is the entry point of the thread the constructor starts, routed through key 728.
        /// </summary>
        private void RunMessageLoop() { try { ((RunMessageLoopCall)Module1.Invoke.Invoke(728))(this); } catch { throw; } }

        private void OpenConnection() { try { ((OpenConnectionCall)Module1.Invoke.Invoke(729))(this); } catch { throw; } }

        /// <summary>
        /// The (object, EventArgs) parameters match the EventHandler shape, so the method can be
        /// attached to a timer Tick event. The body under key 730 receives both arguments
        /// unchanged.
        /// </summary>
        private void OnTimerTick(object ax, EventArgs ay) { try { ((OnTimerTickCall)Module1.Invoke.Invoke(730))(this, ax, ay); } catch { throw; } }

        public void RefreshData() { try { ((RefreshDataCall)Module1.Invoke.Invoke(731))(this); } catch { throw; } }

        private void OnRecvOpen(SimConnect ax, SIMCONNECT_RECV_EVENT ay) { try { ((OnRecvOpenCall)Module1.Invoke.Invoke(732))(this, ax, ay); } catch { throw; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecvException(SimConnect ax, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE ay)
        {
            var value = ay.dwRequestID;
        }
        private void OnRecvEvent(SimConnect ax, SIMCONNECT_RECV_SIMOBJECT_DATA ay) { try { ((OnRecvEventCall)Module1.Invoke.Invoke(733))(this, ax, ay); } catch { throw; } }

        private void OnRecvRequest(SimConnect ax, RequestArgs ay) { try { ((OnRecvRequestCall)Module1.Invoke.Invoke(734))(this, ax, ay); } catch { throw; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecvQuit(SimConnect ax, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE ay)
        {
        }

        private void OnRecvSimObjectData(SimConnect ax, ResponseArgs ay) { try { ((OnRecvSimObjectDataCall)Module1.Invoke.Invoke(735))(this, ax, ay); } catch { throw; } }

        /// <summary>
        /// Sets _dataReceived to true on every call. It ignores both arguments, so nothing in the
        /// payload is checked or copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRecvData(SimConnect ax, DataArgs ay)
        {
            _dataReceived = true;
        }

        private void RegisterDataDefinitions() { try { ((RegisterDataDefinitionsCall)Module1.Invoke.Invoke(736))(this); } catch { throw; } }

        /// <summary>
        /// Has no connection-state check: every call reaches CloseConnection, including repeated
        /// ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
            CloseConnection();
        }

        private void CloseConnection() { try { ((CloseConnectionCall)Module1.Invoke.Invoke(737))(this); } catch { throw; } }

        public double GetAirspeed() { try { return ((GetAirspeedCall)Module1.Invoke.Invoke(738))(this); } catch { throw; } }

        /// <summary>
        /// Returns _controls.Elevator, the value SetElevatorValue writes. It is 0 until a setter
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetElevator()
        {
            return this._controls.Elevator;
        }

        /// <summary>
        /// Forwards to GetElevator, so both report the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetElevatorValue()
        {
            return GetElevator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetMachNumber()
        {
            return this._flightData.MachNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAltitude()
        {
            return this._flightData.Altitude;
        }

        /// <summary>
        /// Negates the stored value: an Airspeed of 120 returns -120, and 0 stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetNegatedAirspeed()
        {
            return -this._flightData.Airspeed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetYaw()
        {
            return this._flightData.Yaw;
        }

        /// <summary>
        /// GetAileronNegated and GetAileronOpposite compute the same value. An Aileron of 0.25
        /// gives -0.25 from both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAileronNegated()
        {
            return -this._controls.Aileron;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAileronOpposite()
        {
            return -this._controls.Aileron;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetRoll()
        {
            return this._flightData.Roll;
        }

        /// <summary>
        /// Returns the constant 0 without touching any state, like GetReservedULong and
        /// GetReservedCount below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetReservedInt()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ulong GetReservedULong()
        {
            return 0uL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetReservedCount()
        {
            return 0;
        }

        /// <summary>
        /// This group of getters returns _flightData fields as stored, with no conversion or range
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetGroundSpeed()
        {
            return this._flightData.GroundSpeed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetMagneticHeading()
        {
            return this._flightData.MagneticHeading;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetTrueHeading()
        {
            return this._flightData.Heading;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetLatitude()
        {
            return this._flightData.Latitude;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetLongitude()
        {
            return this._flightData.Longitude;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetOilPressure()
        {
            return this._flightData.OilPressure;
        }

        /// <summary>
        /// Runs the body under key 739 rather than reading _flightData.Altitude, so its result need
        /// not match GetAltitude.
        /// </summary>
        public double GetAltitudeReading()
        {
            try { return ((GetAltitudeReadingCall)Module1.Invoke.Invoke(739))(this); }
            catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetTrueAirspeed()
        {
            return this._flightData.TrueAirspeed;
        }

        public double GetVerticalSpeed()
        {
            try { return ((GetVerticalSpeedCall)Module1.Invoke.Invoke(740))(this); }
            catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAngleOfAttack()
        {
            return this._flightData.AngleOfAttack;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetFuelTankCenter()
        {
            return this._flightData.FuelTankCenter;
        }

        /// <summary>
        /// The out values come straight through the delegate's out parameters, so the body under
        /// key 741 must assign both. If it throws, the caller's variables are not guaranteed to be
        /// set.
        /// </summary>
        public void GetPosition(out double ax, out double ay)
        {
            try { ((GetPositionCall)Module1.Invoke.Invoke(741))(this, out ax, out ay); }
            catch { throw; }
        }

        /// <summary>
        /// Uses the body under key 742. GetPitchReading further down reads _flightData.Pitch
        /// directly instead.
        /// </summary>
        public double GetPitch()
        {
            try { return ((GetPitchCall)Module1.Invoke.Invoke(742))(this); }
            catch { throw; }
        }

        public bool IsGearDown()
        {
            try { return ((IsGearDownCall)Module1.Invoke.Invoke(743))(this); }
            catch { throw; }
        }

        /// <summary>
        /// Sign flip of the stored vertical speed: -500 becomes 500. The two getters after it
        /// negate EngineRpm and FuelFlow the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetVerticalSpeedNegated()
        {
            return -this._flightData.VerticalSpeed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetEngineRpmNegated()
        {
            return -this._flightData.EngineRpm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetFuelFlowNegated()
        {
            return -this._flightData.FuelFlow;
        }

        /// <summary>
        /// Returns the array the body under key 744 returns, with no copy made here, so callers may
        /// share it with that body.
        /// </summary>
        public float[] GetWaypoints()
        {
            try { return ((GetWaypointsCall)Module1.Invoke.Invoke(744))(this); }
            catch { throw; }
        }

        public float[] GetTrimValues()
        {
            try { return ((GetTrimValuesCall)Module1.Invoke.Invoke(745))(this); }
            catch { throw; }
        }

        [SpecialName]
        public bool IsAutopilotEngaged()
        {
            try { return ((IsAutopilotEngagedCall)Module1.Invoke.Invoke(746))(this); }
            catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint GetReservedUInt()
        {
            return 0u;
        }

        /// <summary>
        /// Always sets the out flag to false and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetStatusWithFlag(out bool ax)
        {
            ax = false;
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetReservedStatus()
        {
            return 0;
        }

        /// <summary>
        /// These three setters write one _controls field each, in place, with no clamping, so any
        /// double, including NaN, is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetElevatorValue(double ax)
        {
            this._controls.Elevator = ax;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRudder(double ax)
        {
            this._controls.Rudder = ax;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAileron(double ax)
        {
            this._controls.Aileron = ax;
        }

        /// <summary>
        /// Throttle goes through the body under key 747 instead of writing _controls.Throttle
        /// directly.
        /// </summary>
        public void SetThrottle(double ax)
        {
            try { ((SetThrottleCall)Module1.Invoke.Invoke(747))(this, ax); }
            catch { throw; }
        }

        /// <summary>
        /// This SetElevator routes through key 748, while SetElevatorValue writes
        /// _controls.Elevator itself. The two are separate paths.
        /// </summary>
        public void SetElevator(double ax)
        {
            try { ((SetElevatorCall)Module1.Invoke.Invoke(748))(this, ax); }
            catch { throw; }
        }

        /// <summary>
        /// Returns the negated _controls.Throttle: 0.8 gives -0.8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetThrottleOpposite()
        {
            return -this._controls.Throttle;
        }

        /// <summary>
        /// This method is separate from SetAileron, which writes _controls.Aileron directly. This
        /// one goes through key 749.
        /// </summary>
        public void SetAileronInput(double ax)
        {
            try { ((SetAileronInputCall)Module1.Invoke.Invoke(749))(this, ax); }
            catch { throw; }
        }

        /// <summary>
        /// Returns the negated _controls.Brake: 0.5 gives -0.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetBrakeOpposite()
        {
            return -this._controls.Brake;
        }

        /// <summary>
        /// Maps a double to an int through the body under key 750.
        /// </summary>
        public int ComputeIndex(double ax)
        {
            try { return ((ComputeIndexCall)Module1.Invoke.Invoke(750))(this, ax); }
            catch { throw; }
        }

        public double CalculateDrag(double ax)
        {
            try { return ((CalculateDragCall)Module1.Invoke.Invoke(751))(this, ax); }
            catch { throw; }
        }

        /// <summary>
        /// SetFloat forwards here, so both names share the body under key 752.
        /// </summary>
        public void SetEngineParam(int ax, float ay)
        {
            try { ((SetEngineParamCall)Module1.Invoke.Invoke(752))(this, ax, ay); }
            catch { throw; }
        }

        public void SetFuelParam(int ax, float ay)
        {
            try { ((SetFuelParamCall)Module1.Invoke.Invoke(753))(this, ax, ay); }
            catch { throw; }
        }

        public bool IsSimulationActive()
        {
            try { return ((IsSimulationActiveCall)Module1.Invoke.Invoke(754))(this); }
            catch { throw; }
        }

        /// <summary>
        /// GetFloat forwards here, so both names share the body under key 755.
        /// </summary>
        public float GetEngineValue(int ax)
        {
            try { return ((GetEngineValueCall)Module1.Invoke.Invoke(755))(this, ax); }
            catch { throw; }
        }

        /// <summary>
        /// Only stores the flag. Nothing shown reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAutoThrottle(bool ax)
        {
            this._autoThrottle = ax;
        }

        /// <summary>
        /// Only stores the flag, replacing the previous value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPaused(bool ax)
        {
            this._paused = ax;
        }

        public double GetFuelQuantity()
        {
            try { return ((GetFuelQuantityCall)Module1.Invoke.Invoke(756))(this); }
            catch { throw; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetBatteryVoltage()
        {
            return this._flightData.BatteryVoltage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetAngularRateY()
        {
            return this._flightData.AngularRateY;
        }

        /// <summary>
        /// Empty body: the argument is accepted and no state changes. The other Clear methods below
        /// are shaped the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearIndex(int ax)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearValue(double ax)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearFlag(int ax, bool ay)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearCode(short ax)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearFlags(bool ax, bool ay)
        {
        }

        /// <summary>
        /// Fixed at 3, independent of _flightData.EngineCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxEngines()
        {
            return 3;
        }

        /// <summary>
        /// Returns the constant 1f.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float GetDefaultScale()
        {
            return 1f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearPort(ushort ax)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearTimer(double ax)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearTrim(double ax)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearOption(bool ax)
        {
        }

        /// <summary>
        /// The four doubles pass to the body under key 757 in declaration order.
        /// </summary>
        public double ComputeDistance(double ax, double ay, double az, double ba)
        {
            try { return ((ComputeDistanceCall)Module1.Invoke.Invoke(757))(this, ax, ay, az, ba); }
            catch { throw; }
        }

        /// <summary>
        /// Returns a fixed literal, not computed from ReferenceFactor or any field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetConversionFactor()
        {
            return 0.07581498645406355;
        }

        /// <summary>
        /// Returns the string the body under key 758 produces for the given index, with no check on
        /// the index here.
        /// </summary>
        public string GetName(int ax)
        {
            try { return ((GetNameCall)Module1.Invoke.Invoke(758))(this, ax); }
            catch { throw; }
        }
        /// <summary>
        /// Forwards to SetEngineParam with the same index and value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFloat(int ax, float ay)
        {
            this.SetEngineParam(ax, ay);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearFlagByte(byte ax)
        {
        }

        /// <summary>
        /// Forwards to GetEngineValue with the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float GetFloat(int ax)
        {
            return this.GetEngineValue(ax);
        }

        /// <summary>
        /// Returns the constant 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetSlotCount()
        {
            return 1;
        }

        public bool IsDoorOpen()
        {
            try { return ((IsDoorOpenCall)Module1.Invoke.Invoke(759))(this); }
            catch { throw; }
        }

        /// <summary>
        /// The parameterless overload uses key 760 and the IsButtonPressedCall type. The int
        /// overload below uses key 761 and its own IsButtonPressedAtCall type.
        /// </summary>
        public bool IsButtonPressed()
        {
            try { return ((IsButtonPressedCall)Module1.Invoke.Invoke(760))(this); }
            catch { throw; }
        }

        public bool IsButtonPressed(int ax)
        {
            try { return ((IsButtonPressedAtCall)Module1.Invoke.Invoke(761))(this, ax); }
            catch { throw; }
        }

        public bool IsWarningActive()
        {
            try { return ((IsWarningActiveCall)Module1.Invoke.Invoke(762))(this); }
            catch { throw; }
        }

        /// <summary>
        /// Each delegate type here repeats its wrapper's parameters after a leading
        /// SimulatorConnection. Changing a wrapper signature means changing the matching type too,
        /// or the cast fails.
        /// </summary>
        private delegate bool IsSimulationActiveCall(SimulatorConnection p0);
        private delegate float GetEngineValueCall(SimulatorConnection p0, int p1);
        private delegate double GetFuelQuantityCall(SimulatorConnection p0);
        private delegate double ComputeDistanceCall(SimulatorConnection p0, double p1, double p2, double p3, double p4);
        private delegate string GetNameCall(SimulatorConnection p0, int p1);
        private delegate bool IsDoorOpenCall(SimulatorConnection p0);
        private delegate bool IsButtonPressedCall(SimulatorConnection p0);
        private delegate bool IsButtonPressedAtCall(SimulatorConnection p0, int p1);
        private delegate bool IsWarningActiveCall(SimulatorConnection p0);

        /// <summary>
        /// Returns the float the body under key 763 yields for the given index.
        /// </summary>
        public float GetSwitchValue(int ax) { try { return ((GetSwitchValueCall)Module1.Invoke.Invoke(763))(this, ax); } catch { throw; } }

        /// <summary>
        /// Reads _flightData.Pitch directly, unlike GetPitch, which runs a keyed body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetPitchReading()
        {
            return this._flightData.Pitch;
        }

        /// <summary>
        /// Keys 764 to 766 serve GetBarometer, GetRollRate and GetStatusCode, each with a matching
        /// delegate type below.
        /// </summary>
        public double GetBarometer() { try { return ((GetBarometerCall)Module1.Invoke.Invoke(764))(this); } catch { throw; } }

        public double GetRollRate() { try { return ((GetRollRateCall)Module1.Invoke.Invoke(765))(this); } catch { throw; } }

        public short GetStatusCode() { try { return ((GetStatusCodeCall)Module1.Invoke.Invoke(766))(this); } catch { throw; } }

        /// <summary>
        /// Always returns the same text, whatever the value of _connected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public string GetStatusText()
        {
            return "Not connected";
        }

        /// <summary>
        /// Reports the _connected flag as it currently stands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsConnected()
        {
            return this._connected;
        }

        [SpecialName]
        public void SetAutopilot(bool ax) { try { ((SetAutopilotCall)Module1.Invoke.Invoke(767))(this, ax); } catch { throw; } }

        /// <summary>
        /// Each indexed getter in this run passes its int argument to its own key, from 768 through
        /// 779, and does no range check here.
        /// </summary>
        public double GetSpeedLimit(int ax) { try { return ((GetSpeedLimitCall)Module1.Invoke.Invoke(768))(this, ax); } catch { throw; } }

        public double GetTargetSpeed(int ax) { try { return ((GetTargetSpeedCall)Module1.Invoke.Invoke(769))(this, ax); } catch { throw; } }

        public float GetEngineReading(int ax) { try { return ((GetEngineReadingCall)Module1.Invoke.Invoke(770))(this, ax); } catch { throw; } }

        public byte GetFlag(int ax) { try { return ((GetFlagCall)Module1.Invoke.Invoke(771))(this, ax); } catch { throw; } }

        public double GetEngineTemp(int ax) { try { return ((GetEngineTempCall)Module1.Invoke.Invoke(772))(this, ax); } catch { throw; } }

        public double GetEnginePressure(int ax) { try { return ((GetEnginePressureCall)Module1.Invoke.Invoke(773))(this, ax); } catch { throw; } }

        public bool IsLightOn(int ax) { try { return ((IsLightOnCall)Module1.Invoke.Invoke(774))(this, ax); } catch { throw; } }

        public bool IsFlapsExtended(int ax) { try { return ((IsFlapsExtendedCall)Module1.Invoke.Invoke(775))(this, ax); } catch { throw; } }

        public bool IsSpoilerArmed(int ax) { try { return ((IsSpoilerArmedCall)Module1.Invoke.Invoke(776))(this, ax); } catch { throw; } }

        public bool IsLandingGearLocked(int ax) { try { return ((IsLandingGearLockedCall)Module1.Invoke.Invoke(777))(this, ax); } catch { throw; } }

        public float GetBrakePressure(int ax) { try { return ((GetBrakePressureCall)Module1.Invoke.Invoke(778))(this, ax); } catch { throw; } }

        public int GetTransponderCode(int ax) { try { return ((GetTransponderCodeCall)Module1.Invoke.Invoke(779))(this, ax); } catch { throw; } }

        /// <summary>
        /// The short value passes through unchanged as the delegate's third argument.
        /// </summary>
        public void SetCodeValue(int ax, short ay) { try { ((SetCodeValueCall)Module1.Invoke.Invoke(780))(this, ax, ay); } catch { throw; } }

        public double GetCourse() { try { return ((GetCourseCall)Module1.Invoke.Invoke(781))(this); } catch { throw; } }

        /// <summary>
        /// Uses key 782 with a single float argument.
        /// </summary>
        public void SetTargetValue(float ax) { try { ((SetTargetValueCall)Module1.Invoke.Invoke(782))(this, ax); } catch { throw; } }

        public bool IsCalibrated() { try { return ((IsCalibratedCall)Module1.Invoke.Invoke(783))(this); } catch { throw; } }

        /// <summary>
        /// Returns the constant 1. IsLegacyMode and IsTestMode below always return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetProtocolVersion()
        {
            return 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLegacyMode()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsTestMode()
        {
            return false;
        }

        /// <summary>
        /// Reports the _ready flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public bool IsReady()
        {
            return this._ready;
        }

        /// <summary>
        /// These delegate types match the wrappers one to one. A wrapper's key must resolve to an
        /// instance of exactly its type, or the cast throws InvalidCastException.
        /// </summary>
        private delegate double CalculateDragCall(SimulatorConnection p0, double p1);
        private delegate void SetEngineParamCall(SimulatorConnection p0, int p1, float p2);
        private delegate void SetFuelParamCall(SimulatorConnection p0, int p1, float p2);
        private delegate float GetSwitchValueCall(SimulatorConnection p0, int p1);
        private delegate double GetBarometerCall(SimulatorConnection p0);
        private delegate double GetRollRateCall(SimulatorConnection p0);
        private delegate short GetStatusCodeCall(SimulatorConnection p0);
        private delegate void SetAutopilotCall(SimulatorConnection p0, bool p1);
        private delegate double GetSpeedLimitCall(SimulatorConnection p0, int p1);
        private delegate double GetTargetSpeedCall(SimulatorConnection p0, int p1);
        private delegate float GetEngineReadingCall(SimulatorConnection p0, int p1);
        private delegate byte GetFlagCall(SimulatorConnection p0, int p1);
        private delegate double GetEngineTempCall(SimulatorConnection p0, int p1);
        private delegate double GetEnginePressureCall(SimulatorConnection p0, int p1);
        private delegate bool IsLightOnCall(SimulatorConnection p0, int p1);
        private delegate bool IsFlapsExtendedCall(SimulatorConnection p0, int p1);
        private delegate bool IsSpoilerArmedCall(SimulatorConnection p0, int p1);
        private delegate bool IsLandingGearLockedCall(SimulatorConnection p0, int p1);
        private delegate float GetBrakePressureCall(SimulatorConnection p0, int p1);
        private delegate int GetTransponderCodeCall(SimulatorConnection p0, int p1);
        private delegate void SetCodeValueCall(SimulatorConnection p0, int p1, short p2);
        private delegate double GetCourseCall(SimulatorConnection p0);
        private delegate void SetTargetValueCall(SimulatorConnection p0, float p1);
        private delegate bool IsCalibratedCall(SimulatorConnection p0);
        private delegate bool CheckConnectionCall(SimulatorConnection p0);
        private delegate void RunMessageLoopCall(SimulatorConnection p0);
        private delegate void OpenConnectionCall(SimulatorConnection p0);
        /// <summary>
        /// Keeps the (object, EventArgs) order, so the body under key 730 receives the sender and
        /// event data as passed.
        /// </summary>
        private delegate void OnTimerTickCall(SimulatorConnection p0, object p1, EventArgs p2);
        private delegate void RefreshDataCall(SimulatorConnection p0);
        private delegate void OnRecvOpenCall(SimulatorConnection p0, SimConnect p1, SIMCONNECT_RECV_EVENT p2);
        private delegate void OnRecvEventCall(SimulatorConnection p0, SimConnect p1, SIMCONNECT_RECV_SIMOBJECT_DATA p2);
        private delegate void OnRecvRequestCall(SimulatorConnection p0, SimConnect p1, RequestArgs p2);
        private delegate void OnRecvSimObjectDataCall(SimulatorConnection p0, SimConnect p1, ResponseArgs p2);
        private delegate void RegisterDataDefinitionsCall(SimulatorConnection p0);
        private delegate void CloseConnectionCall(SimulatorConnection p0);
        private delegate double GetAirspeedCall(SimulatorConnection p0);
        private delegate double GetAltitudeReadingCall(SimulatorConnection p0);
        private delegate double GetVerticalSpeedCall(SimulatorConnection p0);
        /// <summary>
        /// The out parameters let the body write both coordinates straight into GetPosition's
        /// caller variables.
        /// </summary>
        private delegate void GetPositionCall(SimulatorConnection p0, out double p1, out double p2);
        private delegate double GetPitchCall(SimulatorConnection p0);
        private delegate bool IsGearDownCall(SimulatorConnection p0);
        private delegate float[] GetWaypointsCall(SimulatorConnection p0);
        private delegate float[] GetTrimValuesCall(SimulatorConnection p0);
        private delegate bool IsAutopilotEngagedCall(SimulatorConnection p0);
        private delegate void SetThrottleCall(SimulatorConnection p0, double p1);
        private delegate void SetElevatorCall(SimulatorConnection p0, double p1);
        private delegate void SetAileronInputCall(SimulatorConnection p0, double p1);
        private delegate int ComputeIndexCall(SimulatorConnection p0, double p1);
    }
}
