/*
 * Wraps one simulator connection behind a single interface that is also IDisposable, IPanelSource
 * and IAircraftModel, so callers dispose it when done. Getters read flight, engine, fuel,
 * electrical and lighting values, mostly as double, float, int or bool. A few getters return
 * arrays for multi-element data such as tanks or wind layers. Setters push control inputs, switch
 * and light states, targets and radio frequencies back. Entity enablement can be set from a
 * dictionary or a list and queried one entity at a time.
 */
using System;

namespace Dispatch
{
	internal interface ISimulatorConnection : IDisposable, IPanelSource, IAircraftModel
	{
		double GetPitch();

		double GetRoll();

		double GetHeading();

		void SetAxisMode(int axis, InterpolationSample mode);

		double GetN1();

		double GetN2();

		bool IsEngineRunning();

		double GetEgt(int engine);

		bool IsFlapsLocked();

		void SetThrottle(double value);

		void SetMixture(double value);

		double[] GetFuelLevels();

		void SetSwitchMask(byte mask);

		void ResetState();

		double[] GetTankQuantities();

		void BindValue(AirDataSource source);

		void SelectPage(int page);

		void ApplyState(_cOAxSa9ZL4S0g6PAZA0IVXxnapc state);

		void SetBeacon(bool on);

		double GetVolume(int channel);

		double[] GetWindLayers();

		/// <summary>
		/// Subscribe and Unsubscribe take the same EventHandlerKey, so one key value pairs both
		/// calls.
		/// </summary>
		void Subscribe(EventHandlerKey key);

		void Unsubscribe(EventHandlerKey key);

		/// <summary>
		/// Applies many entity states in one call, one bool per GlobalEntityEnum key; a Dictionary
		/// cannot hold the same key twice.
		/// </summary>
		void ApplyEntityStates(System.Collections.Generic.Dictionary<ObdeTro.GlobalEntityEnum, bool> states);

		void SetFrequencyPair(int active, int standby);

		void SetGearLever(bool down);

		void SetToggle(bool on);

		void SetTrim(double value);

		bool IsAutopilotOn();

		double GetAxisValue(int axis);

		bool IsConnected();

		void SetBrightness(float level);

		double GetAltitude();

		double GetVerticalSpeed();

		void SetElevation(double value);

		double GetMachNumber();

		double GetFuelFlow();

		float GetOilPressure();

		double GetAmbientTemp();

		int GetEncoderValue(int encoder);

		/// <summary>
		/// The encoder index is an int but the step is a short, limiting steps to -32768 through
		/// 32767.
		/// </summary>
		void SetEncoderStep(int encoder, short step);

		double GetSimTime();

		void SetCourse(int course);

		void SetAltitudeBug(double altitude);

		void SetLandingLights(bool left, bool right);

		void SetTransponderCode(ushort code);

		void SetIndicator(int indicator, bool on);

		void SetAnnunciator(short value);

		int GetFlapPosition();

		int GetGearPosition();

		/// <summary>
		/// Returns the position and fills valid through the out parameter in the same call.
		/// </summary>
		int GetLeverPosition(out bool valid);

		ulong GetFlagBits();

		int GetSquawkCode();

		uint GetTimestamp();

		void SetAvionicsPower(bool on);

		float GetTrimPosition(int axis);

		double GetSpoilerPosition(int index);

		bool IsSwitchOn(int index);

		void SetPotentiometer(int index, float value);

		short GetAnnunciatorState();

		void SetMasterWarning(bool on);

		void SetMasterCaution(bool on);

		int GetMode();

		float GetLightLevel(int index);

		bool IsPowered2();

		bool IsEntityEnabled(ObdeTro.GlobalEntityEnum entity);

		void SetEnabledEntities(System.Collections.Generic.List<ObdeTro.GlobalEntityEnum> entities);

		int GetPageCount();

		void SetStatusText(string text);

		void SetDoorState(bool open);

		void SetCabinLights(bool on);

		void SetDualSwitch(bool first, bool second);

		bool IsFaultActive(int fault);

		void SetTargetSpeed(double speed);

		void SetTargetHeading(double heading);

		double[] GetEngineParameters();

		string GetAircraftName();

		string GetLiveryName();

		double GetFuelWeight();

		double GetGrossWeight();

		bool IsOnGround();

		bool IsStalling();

		double GetCgPosition();

		void SetNavLights(bool first, bool second);

		float GetDimmerLevel(int index);

		bool IsIndicatorLit(int index);

		double GetCircuitLoad(int circuit);

		double GetBatteryVoltage();

		double GetBusVoltage(int bus);

		double[] GetInstrumentData(int instrument);

		double[] GetAllSensors();
	}
}
