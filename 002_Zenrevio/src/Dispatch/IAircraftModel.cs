/*
 * Contract for reading and driving a simulated aircraft. Getters return engine, fuel, oil,
 * hydraulic and electrical values indexed by engine number, and switch, pressure and label data
 * indexed by id or channel. Setters move controls, flaps, spoilers, throttles, radios, codes and
 * position. Weather observations come in two forms: blocking Get methods return an Observation,
 * while Request methods hand a string to a callback. The contract extends IDisposable, so holders
 * should dispose an instance once done with it.
 */
using System;
using BeldaLor;
using ObdeTro;
using GalveVio;
using GalveVio.Weather;

namespace Dispatch
{
	public interface IAircraftModel : IDisposable
	{
		CloudReport GetCloudReport();

		double IASAcceleration();

		bool IsEngineRunning(int index);

		bool IsFuelPumpOn(int engine);

		double GetEngineN1(int engine);

		double GetEngineN2(int engine);

		double GetEngineFuelFlow(int engine);

		bool IsReverserOn(int index);

		bool IsBrakeSet(int index);

		string GetSwitchState(int id);

		string FormatStatus(int id, bool enabled);

		double GetSwitchValue(int id);

		double GetWindSpeed();

		double GetPressure(int channel);

		string FormatValue(int channel, bool enabled);

		string GetLabel(int channel);

		float GetFloatValue(int offset);

		byte GetByteValue(int offset);

		byte GetStateByte(int offset);

		double getVisibility();

		bool IsAvailable(int index);

		double GetFuelQuantity(int engine);

		double GetOilPressure(int engine);

		double GetOilTemperature(int engine);

		double GetHydraulicPressure(int engine);

		double GetVoltage(int engine);

		double GetCurrent(int engine);

		bool IsPowered();

		double radioAlt();

		/// <summary>
		/// Takes a PositionDef rather than an int id, unlike the id-based switch getters above.
		/// </summary>
		void SetSwitch(PositionDef position, bool enabled);

		/// <summary>
		/// Takes altitude, whereas GetPosition below returns only latitude and longitude.
		/// </summary>
		void SetPosition(double latitude, double longitude, double altitude);

		double GetControlValue(int index);

		void SetControlState(int index, int state);

		void setEngineFailure(int side, bool failed);

		void setFlaps(int detent);

		void SetValue(int index, double value);

		/// <summary>
		/// Along with the engine number, this passes two flags: open, and enforce.
		/// </summary>
		void setFuelCutoff(int engine, bool open, bool enforce);

		void SetMaster(bool enabled);

		/// <summary>
		/// The frequency is passed as a string, and active selects the slot it goes to; the bool
		/// result reports the outcome to the caller.
		/// </summary>
		bool setRadioFreq(RadioIDEnum radio, string value, bool active);

		void setSpoiler(float amount, bool arm);

		void SetCode(int index, ushort code);

		void setThrottlePosition(int engine, double value);

		double GetDemand(int index);

		/// <summary>
		/// The index is nullable, so callers may pass null; what null selects is left to the
		/// implementation.
		/// </summary>
		InterpolationSample GetStation(int? index);

		void SetStation(int index, InterpolationSample sample);

		void SetName(string name);

		void SetFlags(uint flags);

		/// <summary>
		/// Latitude and longitude come back through out parameters, so callers supply two variables
		/// and get no altitude.
		/// </summary>
		void GetPosition(out double latitude, out double longitude);

		bool UpdateTraffic(TCASAircraft aircraft);

		Observation GetObservation(string name);

		/// <summary>
		/// The result arrives as a string through the callback rather than as an Observation,
		/// unlike GetObservation.
		/// </summary>
		void RequestObservation(string name, Action<string> callback);

		Observation GetObservationAt(double latitude, double longitude);

		void RequestObservationAt(double latitude, double longitude, Action<string> callback);

		Observation GetObservationAtAltitude(double latitude, double longitude, double altitude);

		void RequestObservationAtAltitude(double latitude, double longitude, double altitude, Action<string> callback);

		void SetObservation(Observation observation);

		void setElevator(double input);

		/// <summary>
		/// Trim can be read and written as a property and can also be set through SetElevatorTrim.
		/// </summary>
		double ElevatorTrim { get; set; }

		void SetElevatorTrim(double value);

		void ApplyCommand(SimCommand command);

		AiTrafficObject[] GetAiTraffic();

		/// <summary>
		/// name and callback default to null, so callers may pass only the data; the callback, when
		/// given, receives a uint.
		/// </summary>
		void Reposition(RepositionData data, string name = null, Action<uint> callback = null);

		void ResetPosition(uint flags);
	}
}
