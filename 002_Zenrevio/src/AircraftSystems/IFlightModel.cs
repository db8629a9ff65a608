/*
 * Declares a disposable flight-model contract. Indexed getters read per-item values, mostly
 * doubles. Setters push controls, radio frequencies, position and options into the model. Weather
 * can be read directly as an Observation or requested through a callback that receives a string.
 * Weather is keyed by a station string, by two coordinates, or by two coordinates plus altitude.
 */
using ObdeTro;
using GalveVio.Weather;
using GalveVio;

namespace AircraftSystems
{
    public interface IFlightModel : System.IDisposable
    {
        CloudReport GetClouds();

        double IASAcceleration();

        /// <summary>
        /// Many getters take an int index, and the interface does not define its valid range.
        /// </summary>
        bool IsActive(int p0);

        bool IsAvailable(int p0);

        double GetTemperature(int p0);

        double GetPressure(int p0);

        double GetFlow(int p0);

        bool IsArmed(int p0);

        bool IsFailed(int p0);

        string GetLabel(int p0);

        string FormatValue(int p0, bool p1);

        double GetQuantity(int p0);

        double GetLevel();

        double GetRate(int p0);

        string FormatStatus(int p0, bool p1);

        string GetStatus(int p0);

        float GetScale(int p0);

        byte GetMode(int p0);

        byte GetState(int p0);

        double getVisibility();

        bool IsOpen(int p0);

        double GetPosition(int p0);

        double GetSpeed(int p0);

        double GetOffset(int p0);

        double GetWeight(int p0);

        double GetLoad(int p0);

        double GetCapacity(int p0);

        bool IsReady();

        double radioAlt();

        void SetSwitch(CameraMode p0, bool p1);

        void SetLocation(double p0, double p1, double p2);

        double GetCurrent(int p0);

        void SetState(int p0, int p1);

        void setEngineFailure(int side, bool failed);

        void setFlaps(int detent);

        void SetValue(int p0, double p1);

        void setFuelCutoff(int engine, bool open, bool enforce);

        void SetPower(bool p0);

        /// <summary>
        /// This is the only setter that returns bool rather than void.
        /// </summary>
        bool setRadioFreq(BeldaLor.RadioIDEnum radio, string value, bool active);

        void setSpoiler(float amount, bool arm);

        void SetCount(int p0, ushort p1);

        void setThrottlePosition(int engine, double value);

        double GetRatio(int p0);

        /// <summary>
        /// Takes a nullable int, so callers may pass null.
        /// </summary>
        SimObjectHandle FindObject(int? p0);

        void AssignObject(int p0, SimObjectHandle p1);

        void SelectItem(string p0);

        void SetIdentifier(uint p0);

        /// <summary>
        /// Hands back two doubles through out parameters instead of a return value.
        /// </summary>
        void GetCoordinates(out double p0, out double p1);

        bool IsTrafficVisible(BeldaLor.TCASAircraft p0);

        Observation GetWeather(string p0);

        /// <summary>
        /// Each Request form mirrors a Get form with the same position arguments, but takes an
        /// Action&lt;string&gt; callback in place of returning an Observation.
        /// </summary>
        void RequestWeather(string p0, System.Action<string> p1);

        Observation GetWeatherAt(double p0, double p1);

        void RequestWeatherAt(double p0, double p1, System.Action<string> p2);

        Observation GetWeatherAtAltitude(double p0, double p1, double p2);

        void RequestWeatherAtAltitude(double p0, double p1, double p2, System.Action<string> p3);

        void ApplyWeather(Observation p0);

        void setElevator(double input);

        /// <summary>
        /// Trim is exposed both as the TrimValue property and through SetTrim.
        /// </summary>
        double TrimValue { get; set; }

        void SetTrim(double p0);

        void SetOptions(SimOptions p0);

        AiTrafficObject[] GetTraffic();

        /// <summary>
        /// Only the first argument is required; the string and the callback both default to null.
        /// </summary>
        void Reposition(RepositionData p0, string p1 = null, System.Action<uint> p2 = null);

        void SetRepositionId(uint p0);
    }
}
