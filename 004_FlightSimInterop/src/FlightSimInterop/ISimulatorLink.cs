/*
 * Disposable contract for a link to a running simulator, used to read engine, fuel, switch, gauge,
 * traffic and weather values and to push controls, positions and weather back. Most getters take
 * an int index or engine number, and the interface states no valid range for it. As an
 * IDisposable, each instance needs to be disposed when it is no longer used.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using GalveVio;
    using GalveVio.Weather;
    using BeldaLor;
    using ObdeTro;
    using System;

    internal interface ISimulatorLink : IDisposable
    {
        CloudReport GetCloudReport();
        double IASAcceleration();
        bool IsEngineOn(int engine);
        bool IsReverserEngaged(int engine);
        double GetEngineN1(int engine);
        double GetEngineN2(int engine);
        double GetFuelFlow(int engine);
        bool IsFuelPumpOn(int pump);
        bool IsIndicatorOn(int index);
        string GetSwitchLabel(int index);
        /// <summary>
        /// GetDisplayText and GetAnnunciatorText take an extra active flag besides the index.
        /// </summary>
        string GetDisplayText(int index, bool active);
        double GetTankQuantity(int tank);
        double GetGrossWeight();
        double GetCoolantTemperature(int engine);
        string GetAnnunciatorText(int index, bool active);
        string GetSystemStatus(int index);
        float GetBrightness(int index);
        byte GetSwitchState(int index);
        byte GetSelectorState(int index);
        double getVisibility();
        bool IsWarningLit(int index);
        double GetGaugeValue(int index);
        double GetSpoilerPosition(int index);
        double GetTrimPosition(int index);
        double GetLeverPosition(int index);
        double GetKnobPosition(int index);
        double GetAxisValue(int index);
        bool IsConnected();
        double radioAlt();
        void SetControlInput(ControlInput input, bool enabled);
        void SetPosition(double latitude, double longitude, double altitude);
        double GetEngineOilPressure(int engine);
        void SetSwitchPosition(int index, int position);
        void setEngineFailure(int side, bool failed);
        void setFlaps(int detent);
        void SetSwitchValue(int index, double value);
        void setFuelCutoff(int engine, bool open, bool enforce);
        void SetBatteryPower(bool on);
        /// <summary>
        /// Among the setters, this is the only one that returns a value; all the others return
        /// void.
        /// </summary>
        bool setRadioFreq(RadioIDEnum radio, string value, bool active);
        void setSpoiler(float amount, bool arm);
        void SetDisplayCode(int index, ushort code);
        void setThrottlePosition(int engine, double value);
        double GetIndicatorValue(int index);
        /// <summary>
        /// GetSimValue accepts a nullable index, while SetSimValue requires one.
        /// </summary>
        CurvePoint GetSimValue(int? index);
        void SetSimValue(int index, CurvePoint value);
        void SendCommand(string command);
        void TriggerEvent(uint eventId);
        /// <summary>
        /// Returns only latitude and longitude through out parameters, though SetPosition also
        /// takes an altitude.
        /// </summary>
        void GetPosition(out double latitude, out double longitude);
        bool IsTrafficInRange(TCASAircraft aircraft);
        /// <summary>
        /// Weather queries come in pairs: a Get method that returns an Observation and a Request
        /// method that reports back through a string callback.
        /// </summary>
        Observation GetMetarObservation(string station);
        void RequestMetar(string station, Action<string> callback);
        Observation GetWeatherAtPosition(double latitude, double longitude);
        void RequestWeatherAtPosition(double latitude, double longitude, Action<string> callback);
        Observation GetWindAloft(double latitude, double longitude, double altitude);
        void RequestWindAloft(double latitude, double longitude, double altitude, Action<string> callback);
        void ApplyWeatherObservation(Observation observation);
        void setElevator(double input);

        /// <summary>
        /// Elevator trim is a read/write property, while aileron trim can only be set, through
        /// SetAileronTrim.
        /// </summary>
        double ElevatorTrimLevel
        {
            get;
            set;
        }

        void SetAileronTrim(double value);
        void ApplyNavigationSettings(NavigationSettings settings);
        AiTrafficObject[] GetTrafficObjects();
        /// <summary>
        /// Name and callback default to null; the callback receives a uint, the same type that
        /// CancelRequest takes.
        /// </summary>
        void Reposition(RepositionData data, string name = null, Action<uint> callback = null);
        void CancelRequest(uint requestId);
    }
}
