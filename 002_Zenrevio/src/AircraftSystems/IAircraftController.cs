/*
 * Declares the assembly-internal contract for querying and driving one simulated aircraft. It also
 * inherits disposal, a gain table and a flight model from three other interfaces. Reads return
 * scalars (double, float, int, uint, ulong, bool, string), or double arrays for multi-value
 * snapshots such as control positions, wheel loads, tank levels and engine history. Writes are
 * void setters that take a control value, a switch state, or an index plus a value. Because the
 * interface extends IDisposable, whoever holds an implementation should dispose it when finished,
 * for example with a using statement.
 */
using System;
using System.Collections.Generic;
using ObdeTro;

namespace AircraftSystems
{
    internal interface IAircraftController : IDisposable, IGainTable, IFlightModel
    {
        double GetFuelQuantity();
        double GetFuelFlow();
        double GetAltitude();
        void SetObjectHandle(int index, SimObjectHandle handle);
        double GetAirspeed();
        double GetHeading();
        bool IsOnGround();
        double GetEngineRpm(int engine);
        bool IsGearDown();
        void SetThrottle(double value);
        void SetElevator(double value);
        double[] GetControlPositions();
        /// <summary>
        /// The byte parameter limits a notch number to 0–255 by type alone. The signature does not
        /// narrow that range further.
        /// </summary>
        void SetFlapsNotch(byte notch);
        void ResetControls();
        double[] GetWheelLoads();
        void ApplyConfiguration(AircraftConfiguration configuration);
        void SetAutopilotMode(int mode);
        void SetLightingState(HeatingSystem state);
        void SetParkingBrake(bool engaged);
        double GetTankLevel(int tank);
        double[] GetTankLevels();
        void SetCameraTarget(CameraPreset preset);
        void ApplyCameraPreset(CameraPreset preset);
        /// <summary>
        /// Dictionary keys are unique, so each entity gets at most one visibility value per call.
        /// SetActiveEntities below takes a List, which may contain an entity more than once.
        /// </summary>
        void SetEntityVisibility(Dictionary<GlobalEntityEnum, bool> visibility);
        void SetSelectorPosition(int selector, int position);
        void SetStrobeLights(bool on);
        void SetBeaconLights(bool on);
        void SetFuelMixture(double value);
        bool IsAutopilotEngaged();
        double GetChannelValue(int channel);
        bool IsConnected();
        void SetSimRate(float rate);
        double GetTrueAirspeed();
        double GetVerticalSpeed();
        void SetBrakeLevel(double value);
        double GetPitch();
        double GetRoll();
        float GetGForce();
        double GetMachNumber();
        int GetEventCount(int eventId);
        void SetIndexedValue(int index, short value);
        double GetFuelTotal();
        void SetPanelIndex(int index);
        void SetRudder(double value);
        void SetDoorsLocked(bool first, bool second);
        /// <summary>
        /// ushort allows codes 0–65535. The signature enforces no narrower range.
        /// </summary>
        void SetTransponderCode(ushort code);
        void SetSwitchState(int switchId, bool on);
        /// <summary>
        /// Trim can be set in two ways: as a short here, or as a double through SetPitchTrim and
        /// SetRollTrim further down. GetTrimState reads back a short.
        /// </summary>
        void SetTrimValue(short value);
        int GetComSlot();
        int GetNavSlot();
        /// <summary>
        /// Returns an int and reports a success flag separately through the out parameter. The
        /// language requires every implementation to assign that flag before it returns.
        /// </summary>
        int TryGetStatus(out bool success);
        ulong GetSimTicks();
        int GetFrameCount();
        uint GetFlagsWord();
        void SetAutoSave(bool enabled);
        float GetSensorValue(int sensor);
        double GetWindSpeed(int layer);
        bool IsChannelActive(int channel);
        void SetChannelValue(int channel, float value);
        short GetTrimState();
        void SetAntiIce(bool on);
        void SetPitotHeat(bool on);
        int GetPhaseIndex();
        float GetTemperature(int sensor);
        bool HasFailure();
        bool IsEntityActive(GlobalEntityEnum entity);
        void SetActiveEntities(List<GlobalEntityEnum> entities);
        int GetRevision();
        void SetProfileName(string name);
        void SetCockpitLights(bool on);
        void SetLandingLights(bool on);
        void SetCrossfeed(bool left, bool right);
        bool IsFlagSet(int flag);
        void SetRollTrim(double value);
        void SetPitchTrim(double value);
        double[] GetSurfaceData();
        string GetTailNumber();
        string GetAircraftTitle();
        double GetLatitude();
        double GetLongitude();
        bool IsPaused();
        bool IsReplaying();
        double GetGroundSpeed();
        void SetFuelPumps(bool left, bool right);
        float GetEngineTemperature(int engine);
        bool IsTankFull(int tank);
        double GetOilPressure(int engine);
        double GetHydraulicPressure();
        double GetVoltageRatio(int bus);
        double[] GetEngineHistory(int engine);
        double[] GetRecentSamples();
    }
}
