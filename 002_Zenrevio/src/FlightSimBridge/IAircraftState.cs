/*
 * Contract for reading and driving a simulated aircraft. Getters return flight values, per-index
 * engine and tank readings, and arrays for grouped values. Setters push controls, lights, switches
 * and radio settings. It also carries listener registration, entity enable flags and status text.
 * It inherits disposal plus the members of IAircraftState2 and ISimulatorLink, so an implementer
 * must satisfy all three.
 */
using System;
using System.Collections.Generic;
using ObdeTro;

namespace FlightSimBridge;

internal interface IAircraftState : IDisposable, IAircraftState2, ISimulatorLink
{
	double GetAltitude();

	double GetAirspeed();

	double GetHeading();

	/// <summary>
	/// Passes a SeatRecord for the given index. No bound on the index is declared here.
	/// </summary>
	void UpdateSeat(int index, SeatRecord seat);

	double GetPitch();

	double GetBank();

	bool IsGearDown();

	double GetEngineN12(int index);

	bool IsParkingBrakeSet();

	void SetElevatorTrim(double value);

	void SetAileronTrim(double value);

	double[] GetFuelTanks();

	void SetAutopilotMode(byte mode);

	void ResetFlightState();

	double[] GetSwitchValues();

	void ApplyControlMapping(IndicatorPanel panel);

	void SelectRadio(int index);

	void SetLandingLights(LandingLightState state);

	void SetBeaconLight(bool on);

	double GetVoltage2(int index);

	double[] GetEngineValues();

	/// <summary>
	/// Paired with UnregisterListener, which takes the same listener type.
	/// </summary>
	void RegisterListener(IFlightStateListener listener);

	void UnregisterListener(IFlightStateListener listener);

	/// <summary>
	/// Entity state can be set two ways: as a map of per-entity booleans here, or as a list of
	/// enabled entities in SetEnabledEntities. IsEntityEnabled queries one entity.
	/// </summary>
	void SetEntityFlags(Dictionary<GlobalEntityEnum, bool> entityFlags);

	void SetAxisRange(int minimum, int maximum);

	void SetMasterSwitch2(bool enabled);

	void SetStrobeLight(bool enabled);

	void SetThrottle(double position);

	bool IsFlapsExtended();

	double GetTankLevel(int index);

	bool IsStalled();

	void SetSpoilerPosition(float position);

	double GetGroundSpeed();

	double GetVerticalSpeed();

	void SetMixture(double mixture);

	double GetFuelFlow();

	double GetOatTemperature();

	float GetTrimPosition();

	double GetRudderPosition();

	int GetEngineState(int index);

	void SetEncoderValue(int index, short value);

	double GetAltimeterSetting();

	void SetTransponderCode(int index);

	void SetCourse(double course);

	void SetParkingLights(bool enabled, bool secondary);

	void SetDmeChannel(ushort channel);

	void SetEngineIgnition(int index, bool enabled);

	void SetFlapsNotch(short notch);

	int GetComStatus();

	int GetNavStatus();

	/// <summary>
	/// Returns an int and also reports through the out flag whether a fault is present, so one call
	/// yields both.
	/// </summary>
	int ReadFaultFlag(out bool hasFault);

	ulong GetSimTime();

	int GetFrameCount();

	uint GetPacketId();

	void SetAutoThrottle(bool enabled);

	float GetEgtValue(int index);

	double GetFuelQuantity(int index);

	bool IsSwitchOn(int index);

	void SetEngineThrust(int index, float thrust);

	short GetFlapsIndex();

	void SetNoseWheelSteering(bool enabled);

	void SetSpeedbrake(bool enabled);

	int GetAutopilotMode();

	float GetPropPitch(int index);

	bool IsOnGround();

	bool IsEntityEnabled(GlobalEntityEnum entity);

	void SetEnabledEntities(List<GlobalEntityEnum> entities);

	int GetWarningCount();

	void SetStatusText(string text);

	void SetMasterSwitch(bool enabled);

	void SetSeatBelt(bool enabled);

	void SetDoorLocks(bool enabled, bool secondary);

	bool IsSwitchOn2(int index);

	void SetBrakeLeft(double pressure);

	void SetBrakeRight(double pressure);

	double[] GetSystemPressures();

	string GetAircraftTitle();

	string GetAircraftModel();

	double GetLatitude();

	double GetLongitude();

	bool IsOnRunway();

	bool IsAutolandActive();

	double GetGrossWeight2();

	void SetAvionicsPower(bool enabled, bool secondary);

	float GetEngineOilPressure(int index);

	bool IsFuelPumpOn(int index);

	double GetEngineFuelFlow(int index);

	double GetTotalFuel();

	double GetTrimIndicator(int index);

	/// <summary>
	/// Takes an index and returns an array, so one call yields several temperatures for that index.
	/// </summary>
	double[] GetCylinderTemps(int index);

	double[] GetVibrationLevels();
}
