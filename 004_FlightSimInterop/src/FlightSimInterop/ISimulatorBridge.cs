/*
 * Defines the surface through which the rest of the program reads simulator state and drives it.
 * It covers engine, gear, lever, switch, axis and sensor queries indexed by plain integers,
 * setters for controls, radios and transponder, map points, scenario loading, weather and
 * repositioning. It extends IDisposable, so whoever holds a bridge is expected to dispose it when
 * finished. The interface fixes no index ranges; the implementing class decides what each integer
 * selects.
 */
#pragma warning disable 1591

using System;
using System.Timers;
using System.Net.Http;
using System.Windows.Forms;
using System.Net.WebSockets;

using log4net;

using CyvoTor;
using GalveVio;
using ProSimFCU;
using ProSimRadios;
using BeldaLor;
using ObdeTro;
using ProSimModelCommand;
using ProSimInterface.Extensions;

using System.Net.Http.Headers;
using static GalveVio.RepositionData;
using System.Runtime.ConstrainedExecution;
using System.Security.Principal;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Runtime;
using System.Management;
using Microsoft.Win32.SafeHandles;
using System.Security.AccessControl;
using GalveVio;
using System.Windows.Forms.VisualStyles;
using static System.Windows.Forms.DataFormats;
using ProSimProvider.Seatbelts;

namespace FlightSimInterop {
    interface ISimulatorBridge : IDisposable {
        CloudReport GetCloudReport();

        double IASAcceleration();

        bool IsEngineRunning(int engine);

        bool IsEngineFailed(int engine);

        double GetEngineN1(int engine);

        double GetEngineN2(int engine);

        double GetEngineEgt(int engine);

        bool IsThrustReverse(int engine);

        bool IsGearDown(int gear);

        string GetEngineText(int engine);

        string GetDisplayText(int id, bool formatted);

        double GetFuelFlow(int engine);

        double GetTrueAirspeed();

        double GetEngineThrust(int engine);

        string GetFormattedValue(int id, bool formatted);

        string GetLabel(int id);

        float GetLeverPosition(int lever);

        byte GetLedState(int led);

        byte GetButtonState(int button);

        double getVisibility();

        bool IsSwitchOn(int switchId);

        double GetAxisValue(int axis);

        double GetTrimPosition(int axis);

        double GetBrakePressure(int side);

        double GetHydraulicPressure(int system);

        double GetPotentiometer(int index);

        double GetAnalogInput(int index);

        bool IsAvionicsPowered();

        bool IsBatteryBusOn();

        double radioAlt();

        void SetNavigationSource(NavigationSource source, bool enabled);

        void SetPosition(double latitude, double longitude, double altitude);

        double GetTemperature(int sensor);

        void SetSwitchState(int switchId, int state);

        void setEngineFailure(int side, bool failed);

        void setFlaps(int detent);

        void SetDisplayValue(int id, double value);

        void setFuelCutoff(int engine, bool open, bool enforce);

        void SetParkingBrake(bool engaged);

        /// <summary>
        /// The frequency is passed as a string, and the call reports its outcome as a bool, so
        /// callers must check the result rather than assume the radio changed.
        /// </summary>
        bool setRadioFreq(BeldaLor.RadioIDEnum radio, string value, bool active);

        void setSpoiler(float amount, bool arm);

        void SetOutputValue(int output, ushort value);

        void setThrottlePosition(int engine, double value);

        double GetSensorValue(int sensor);

        /// <summary>
        /// The index is nullable, unlike in SetMapPoint, so callers may ask without naming one; the
        /// implementation decides what null selects.
        /// </summary>
        GeoPoint2 GetMapPoint(int? index);

        void SetMapPoint(int index, GeoPoint2 point);

        void LoadScenario(string path);

        void SetTransponderCode(uint code);

        /// <summary>
        /// Returns both coordinates through out parameters in a single call.
        /// </summary>
        void GetLatLon(out double latitude, out double longitude);

        bool IsTrafficThreat(TCASAircraft aircraft);

        GalveVio.Weather.Observation GetWeatherObservation(string station);

        /// <summary>
        /// Callback counterpart of GetWeatherObservation: the result arrives as a string through
        /// the callback instead of as an Observation return value. The same pairing holds for the
        /// weather-at-position and wind-aloft methods below.
        /// </summary>
        void RequestWeatherObservation(string station, Action<string> callback);

        GalveVio.Weather.Observation GetWeatherAt(double latitude, double longitude);

        void RequestWeatherAt(double latitude, double longitude, Action<string> callback);

        GalveVio.Weather.Observation GetWindAloft(double latitude, double longitude, double altitude);

        void RequestWindAloft(double latitude, double longitude, double altitude, Action<string> callback);

        void ApplyWeather(GalveVio.Weather.Observation observation);

        void setElevator(double input);

        /// <summary>
        /// Exposed both as a settable property and through setElevator, so elevator state can be
        /// changed by two routes.
        /// </summary>
        double ElevatorPosition { get; set; }

        void SetRudder(double input);

        void ApplyConfiguration(IStateValidator validator);

        GalveVio.AiTrafficObject[] GetAiTraffic();

        /// <summary>
        /// The name and the completion callback are optional. When a callback is supplied, it
        /// receives a uint.
        /// </summary>
        void Reposition(GalveVio.RepositionData data, string name = null, Action<uint> callback = null);

        void SetTransponderMode(uint mode);
    }
}
