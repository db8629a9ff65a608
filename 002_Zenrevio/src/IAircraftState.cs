/*
 * Contract for reading and driving a simulated aircraft. It has readers for engine, fuel, radio,
 * surface, channel and weather values, and setters for controls, failures, fuel and position. It
 * also covers weather and traffic operations and the pause, menu and loading state flags. Weather
 * lookups come in pairs: a Get method returns an Observation directly, while its Request
 * counterpart hands a string to a callback. It extends IDisposable, so holders dispose
 * implementers when done.
 */
using System;
using AlteLin;

public interface IAircraftState : IDisposable
{
    ObdeTro.CloudReport GetCloudReport();

    double IASAcceleration();

    /// <summary>
    /// Annunciator, indicator and switch flags are each queried by a plain int index.
    /// </summary>
    bool HasAnnunciatorFlag(int index);

    bool HasIndicatorFlag(int index);

    double GetChannelValue(int index);

    double GetFuelFlowRate(int engine);

    double GetFuelWeight(int tank);

    /// <summary>
    /// Saturation and range checks go by channel number, like GetChannelPercent and the two channel
    /// setters.
    /// </summary>
    bool IsChannelSaturated(int channel);

    bool IsChannelInRange(int channel);

    string FormatFrequency(int radio);

    /// <summary>
    /// Differs from FormatRadioFrequency only by rounding; both take a radio index and an
    /// active/standby choice.
    /// </summary>
    string FormatRadioFrequencyRounded(int radio, bool active);

    double GetIndexedValue(int index);

    double GetCurrentValue();

    double GetLeverPosition(int lever);

    string FormatRadioFrequency(int radio, bool active);

    string GetIdentifierText(int index);

    float GetRawAngleDegrees(int index);

    byte GetStatusByte(int index);

    byte GetModeByte(int index);

    double getVisibility();

    bool HasSwitchFlag(int index);

    double GetEngineThrottle(int engine);

    double GetEnginePower(int engine);

    double GetEngineTemperature(int engine);

    double GetFlapPosition(int side);

    double GetSurfacePosition(int side);

    double GetSpeedBrakePosition(int side);

    /// <summary>
    /// Returns a bool per frame, so callers can tell whether the frame was handled.
    /// </summary>
    bool ProcessFrame();

    bool IsReady();

    double radioAlt();

    /// <summary>
    /// Takes a whole AircraftPosition2 plus a keepState switch, unlike SetPosition, which takes
    /// bare coordinates.
    /// </summary>
    void RestoreState(AircraftPosition2 position, bool keepState);

    void SetPosition(double latitude, double longitude, double altitude);

    double GetChannelPercent(int channel);

    /// <summary>
    /// Channels can be set by an int level here or by a raw ushort through SetChannelRaw.
    /// </summary>
    void SetChannelLevel(int channel, int level);

    void setEngineFailure(int side, bool failed);

    void setFlaps(int detent);

    void SetFuelFlowRate(int engine, double rate);

    /// <summary>
    /// Carries two bools, open and enforce, beyond the engine number.
    /// </summary>
    void setFuelCutoff(int engine, bool open, bool enforce);

    void SetGearDown(bool down);

    /// <summary>
    /// The frequency is passed as a string, and the bool result reports whether it was set.
    /// </summary>
    bool setRadioFreq(BeldaLor.RadioIDEnum radio, string value, bool active);

    void setSpoiler(float amount, bool arm);

    void SetChannelRaw(int channel, ushort value);

    void setThrottlePosition(int engine, double value);

    double GetTrimPosition(int axis);

    /// <summary>
    /// The index is nullable, so callers may pass no index at all.
    /// </summary>
    BeldaLor.Weight GetPayloadValue(int? index);

    /// <summary>
    /// Writes the same BeldaLor.Weight type that GetPayloadValue reads.
    /// </summary>
    void SetRecordValue(int index, BeldaLor.Weight value);

    void ReloadWeather(string source);

    void ForwardCommand(uint command);

    /// <summary>
    /// Returns pitch and bank together through out parameters in one call.
    /// </summary>
    void GetOrientationAngles(out double pitch, out double bank);

    bool IsTrafficTracked(BeldaLor.TCASAircraft aircraft);

    GalveVio.Weather.Observation GetStationObservation(string station);

    /// <summary>
    /// Asynchronous counterpart of GetStationObservation; the result arrives as a string in the
    /// callback.
    /// </summary>
    void RequestMetar(string station, Action<string> callback);

    GalveVio.Weather.Observation GetObservationNear(double latitude, double longitude);

    /// <summary>
    /// Callback form of GetObservationNear for the same latitude and longitude.
    /// </summary>
    void RequestWeatherNear(double latitude, double longitude, Action<string> callback);

    GalveVio.Weather.Observation GetObservationAtAltitude(double latitude, double longitude, double altitude);

    /// <summary>
    /// Callback form of GetObservationAtAltitude; it takes the same three coordinates.
    /// </summary>
    void RequestObservationAtAltitude(double latitude, double longitude, double altitude, Action<string> callback);

    /// <summary>
    /// Accepts the same Observation type the Get methods return, so a fetched observation can be
    /// applied back.
    /// </summary>
    void SetWeatherObservation(GalveVio.Weather.Observation observation);

    void setElevator(double input);

    /// <summary>
    /// Read/write, unlike the state flags below, which only have getters.
    /// </summary>
    double ReferenceValue { get; set; }

    void SetVisibility(double visibility);

    void SetStatusSource(IStatusSource source);

    GalveVio.AiTrafficObject[] GetTrafficObjects();

    /// <summary>
    /// Name and callback default to null; the callback receives a uint, the same id type
    /// RemoveTraffic takes.
    /// </summary>
    void RepositionAircraft(GalveVio.RepositionData data, string name = null, Action<uint> callback = null);

    void RemoveTraffic(uint id);

    /// <summary>
    /// Read-only state flags; callers can observe pause, menu and loading but cannot set them here.
    /// </summary>
    bool IsPaused { get; }

    bool IsInMenu { get; }

    bool IsLoading { get; }

    /// <summary>
    /// True while the simulator is not the active window, when AircraftController mutes the audio.
    /// </summary>
    bool IsInactive { get; }

    /// <summary>
    /// Settable, unlike IsInactive, so sound can be switched on and off directly.
    /// </summary>
    bool SoundEnabled { get; set; }

    bool GetMasterState(int index);
}
