/*
 * Declares, inside the partial AircraftBridge class, a long set of private delegate types for
 * operations on a bridge instance, plus two public enums used as parameter and return types.
 * Nearly every delegate takes the AircraftBridge as an explicit first argument, so a method bound
 * to one receives the instance it acts on as a parameter rather than through this. The
 * declarations have no bodies and hold no state. CalculationHelper fetches a callable from
 * Module1.Invoke by an integer key, casts it to its own private delegate type and calls it with an
 * AircraftCore and two doubles.
 */
using Aspect737_Universal;
using B7237Loader;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Aircraft_Systems
{
	internal partial class AircraftBridge : IAircraftDataRefs, IValueStore
	{
		/// <summary>
		/// Most declarations here share this shape, with the bridge first and any arguments after
		/// it. In C#, two delegate types with identical signatures are still distinct types, so an
		/// instance of one cannot be assigned to a variable of the other without wrapping it in a
		/// new delegate.
		/// </summary>
		private delegate double[] GetValuesDelegate(AircraftBridge bridge);

		/// <summary>
		/// Besides the bridge, it takes an index and a flag. The signature places no bound on the
		/// index, so any range check rests with the method bound to it.
		/// </summary>
		private delegate double GetIndexedValueDelegate(AircraftBridge bridge, int index, bool flag);

		/// <summary>
		/// No explicit values are given, so the members are numbered from zero in declaration
		/// order: Day 0, Night 1, Dusk 2, Dawn 3, Current 4. Reordering or inserting members
		/// changes those numbers for any code that stores or casts the integer form. The enum is
		/// declared public but nested in an internal class, so it is reachable only inside this
		/// assembly.
		/// </summary>
		public enum TimePeriodEnum
		{
			Day,
			Night,
			Dusk,
			Dawn,
			Current
		}

		/// <summary>
		/// The members are numbered implicitly, as in TimePeriodEnum: Position 0, Attitude 1,
		/// Altitude 2. It has the same assembly-only reach.
		/// </summary>
		public enum ReferenceAxis
		{
			Position,
			Attitude,
			Altitude
		}

		/// <summary>
		/// It is one of only two delegates in this class that do not take the bridge, so a method
		/// bound to it answers without being handed an instance.
		/// </summary>
		private delegate bool IsReadyDelegate();

		private delegate bool IsActiveDelegate(AircraftBridge bridge);

		private delegate void SetActiveDelegate(AircraftBridge bridge, bool value);

		private delegate bool IsPoweredDelegate(AircraftBridge bridge);

		private delegate void SetPoweredDelegate(AircraftBridge bridge, bool value);

		private delegate bool IsFailedDelegate(AircraftBridge bridge);

		private delegate void SetFailedDelegate(AircraftBridge bridge, bool value);

		private delegate bool IsEnabledDelegate(AircraftBridge bridge);

		private delegate void SetEnabledDelegate(AircraftBridge bridge, bool value);

		private delegate void SetVisibleDelegate(AircraftBridge bridge, bool value);

		/// <summary>
		/// The minimum and maximum are separate doubles, and the signature does not stop a minimum
		/// above the maximum from being passed.
		/// </summary>
		private delegate void SetRangeDelegate(AircraftBridge bridge, double minimum, double maximum);

		private delegate bool ContainsItemDelegate(AircraftBridge bridge, ContextHandle item);

		private delegate double GetRateDelegate(AircraftBridge bridge);

		private delegate double GetLevelDelegate(AircraftBridge bridge);

		/// <summary>
		/// The optional reference parameter defaults to null. C# applies that default when the
		/// delegate is invoked through this type and the argument is left out, so callers can pass
		/// only the value.
		/// </summary>
		private delegate double ComputeValueDelegate(AircraftBridge bridge, double value, double? reference = null);

		private delegate bool IsAvailableDelegate(AircraftBridge bridge);

		private delegate double[] GetSamplesDelegate(AircraftBridge bridge);

		private delegate int GetCountDelegate(AircraftBridge bridge);

		private delegate void ResetDelegate(AircraftBridge bridge);

		private delegate void SelectIndexDelegate(AircraftBridge bridge, int index);

		private delegate double GetPressureDelegate(AircraftBridge bridge);

		private delegate bool IsLatchedDelegate(AircraftBridge bridge);

		/// <summary>
		/// The word is a ushort, so only 0 through 65535 can be passed, and a wider integer needs
		/// an explicit cast that can truncate.
		/// </summary>
		private delegate void SetWordDelegate(AircraftBridge bridge, int index, ushort word);

		private delegate double GetChannelValueDelegate(AircraftBridge bridge, int channel);

		private delegate double GetTotalDelegate(AircraftBridge bridge);

		private delegate bool ToggleDelegate(AircraftBridge bridge, bool value);

		private delegate AircraftRecord GetRecordDelegate(AircraftBridge bridge);

		private delegate void SetIndexedFlagDelegate(AircraftBridge bridge, int index, bool value);

		private delegate bool[] GetFlagsDelegate(AircraftBridge bridge);

		private delegate bool[] GetStatesDelegate(AircraftBridge bridge);

		private delegate bool[] GetMaskDelegate(AircraftBridge bridge);

		private delegate void PulseDelegate(AircraftBridge bridge);

		private delegate void SetIndexedPairDelegate(AircraftBridge bridge, int index, bool first, bool second);

		/// <summary>
		/// It returns a float, not a double like most getters here, so a caller that widens the
		/// result gains no precision.
		/// </summary>
		private delegate float GetSingleValueDelegate(AircraftBridge bridge);

		private delegate void TriggerDelegate(AircraftBridge bridge);

		/// <summary>
		/// The second flag defaults to false when the call is made through this delegate type and
		/// the flag is omitted.
		/// </summary>
		private delegate void SetFlagPairDelegate(AircraftBridge bridge, bool first, bool second = false);

		private delegate void SetFlagDelegate(AircraftBridge bridge, bool value);

		private delegate string GetTextDelegate(AircraftBridge bridge);

		private delegate bool HasIndexDelegate(AircraftBridge bridge, int index);

		private delegate double GetScaledValueDelegate(AircraftBridge bridge, int index);

		private delegate double GetOffsetValueDelegate(AircraftBridge bridge, int index);

		private delegate bool IsIndexSetDelegate(AircraftBridge bridge, int index);

		private delegate double GetGainDelegate(AircraftBridge bridge, int index);

		/// <summary>
		/// It returns a bool alongside taking the radio, the name and a flag, so the caller
		/// receives an outcome value from each call.
		/// </summary>
		private delegate bool SetRadioNameDelegate(AircraftBridge bridge, BeldaLor.RadioIDEnum radio, string name, bool flag);

		private delegate string GetRadioNameDelegate(AircraftBridge bridge, BeldaLor.RadioIDEnum radio);

		private delegate string GetRadioFrequencyTextDelegate(AircraftBridge bridge, BeldaLor.RadioIDEnum radio, bool flag);

		private delegate string GetIndexedTextDelegate(AircraftBridge bridge, int index);

		private delegate double GetIndexedLevelDelegate(AircraftBridge bridge, int index);

		private delegate SystemStatus GetStatusDelegate(AircraftBridge bridge);

		/// <summary>
		/// The setter and getter pair uses TimePeriodEnum, but C# lets any int be cast to it. A
		/// value outside the five named members can therefore still be passed or returned.
		/// </summary>
		private delegate void SetTimePeriodDelegate(AircraftBridge bridge, TimePeriodEnum period);

		private delegate TimePeriodEnum GetTimePeriodDelegate(AircraftBridge bridge);

		private delegate void SetStateDelegate(AircraftBridge bridge, StateSnapshot state);

		private delegate void ConfirmDelegate(AircraftBridge bridge);

		private delegate void SetSwitchDelegate(AircraftBridge bridge, bool value);

		private delegate int GetSelectionDelegate(AircraftBridge bridge);

		private delegate void SetSmoothedValueDelegate(AircraftBridge bridge, float value, bool flag);

		private delegate bool IsArmedDelegate(AircraftBridge bridge);

		private delegate double GetRawValueDelegate(AircraftBridge bridge);

		private delegate double[] GetRawValuesDelegate(AircraftBridge bridge);

		private delegate void SetRangeIndexDelegate(AircraftBridge bridge, int first, int second);

		private delegate void SelectDelegate(AircraftBridge bridge, int index);

		private delegate double GetNormalizedDelegate(AircraftBridge bridge);

		private delegate int QuantizeDelegate(AircraftBridge bridge, double value);

		/// <summary>
		/// The nullable result may carry no value. Callers must check HasValue before reading
		/// Value, because reading Value on an empty result throws InvalidOperationException.
		/// </summary>
		private delegate double? GetOptionalValueDelegate(AircraftBridge bridge);

		private delegate bool IsValidDelegate(AircraftBridge bridge);

		/// <summary>
		/// C# requires the bound method to assign value on every path, including those that return
		/// false. The float is therefore always defined after the call, though it may be
		/// meaningless on failure.
		/// </summary>
		private delegate bool TryGetValueDelegate(AircraftBridge bridge, out float value);

		private delegate double GetLookupValueDelegate(AircraftBridge bridge, int index);

		private delegate bool IsChannelActiveDelegate(AircraftBridge bridge, int channel);

		private delegate double[] GetBufferDelegate(AircraftBridge bridge);

		private delegate bool[] GetIndexedFlagsDelegate(AircraftBridge bridge, int index);

		private delegate bool[] GetAllFlagsDelegate(AircraftBridge bridge);

		private delegate double[] GetIndexedSamplesDelegate(AircraftBridge bridge, int index);

		/// <summary>
		/// Returns the ZENTENOR 429 words for one index as an array, so a single call can yield
		/// several words.
		/// </summary>
		private delegate BeldaLor.Zentenor429.DataStruct[] GetZentenor429WordsDelegate(AircraftBridge bridge, int index);

		private delegate bool IsLockedDelegate(AircraftBridge bridge);

		private delegate void SetTextDelegate(AircraftBridge bridge, string text);

		private delegate bool[] GetStatusFlagsDelegate(AircraftBridge bridge);

		private delegate double GetVoltageDelegate(AircraftBridge bridge);

		private delegate double GetCurrentDelegate(AircraftBridge bridge);

		/// <summary>
		/// SetStructDelegate and SetStructSlotAltDelegate have this exact signature too. Being
		/// separate types, their instances are not interchangeable without rewrapping.
		/// </summary>
		private delegate void SetStructSlotDelegate(AircraftBridge bridge, int index, LoadItem item);

		private delegate void SetNameDelegate(AircraftBridge bridge, string name);

		private delegate int GetIdDelegate(AircraftBridge bridge);

		private delegate bool IsConnectedDelegate(AircraftBridge bridge);

		private delegate void SetConnectedDelegate(AircraftBridge bridge, bool value);

		private delegate int[] GetIntArrayDelegate(AircraftBridge bridge);

		private delegate void SetFlagArrayDelegate(AircraftBridge bridge, bool[] flags);

		private delegate string GetIndexedNameDelegate(AircraftBridge bridge, int index);

		private delegate string[] GetNamesDelegate(AircraftBridge bridge);

		private delegate bool[] GetEnabledFlagsDelegate(AircraftBridge bridge);

		private delegate double GetTemperatureDelegate(AircraftBridge bridge);

		private delegate double[] GetHistoryDelegate(AircraftBridge bridge);

		private delegate bool[] GetAlarmFlagsDelegate(AircraftBridge bridge);

		private delegate bool[] GetFaultFlagsDelegate(AircraftBridge bridge);

		private delegate bool[] GetWarningFlagsDelegate(AircraftBridge bridge);

		private delegate double GetFrequencyDelegate(AircraftBridge bridge);

		private delegate double GetPhaseDelegate(AircraftBridge bridge);

		private delegate bool IsStableDelegate(AircraftBridge bridge);

		private delegate double GetAmplitudeDelegate(AircraftBridge bridge);

		private delegate double GetResistanceDelegate(AircraftBridge bridge);

		private delegate double GetPowerDelegate(AircraftBridge bridge);

		private delegate double GetEnergyDelegate(AircraftBridge bridge);

		private delegate double[] GetPowerSamplesDelegate(AircraftBridge bridge);

		private delegate double[] GetEnergySamplesDelegate(AircraftBridge bridge);

		private delegate int[] GetIndexListDelegate(AircraftBridge bridge);

		/// <summary>
		/// The result is a DateTime struct, so it can never be null. A default value would show as
		/// DateTime.MinValue.
		/// </summary>
		private delegate DateTime GetTimestampDelegate(AircraftBridge bridge);

		/// <summary>
		/// The out flag must be set on every path of the bound method. The signature alone does not
		/// say what the returned XElement holds when success is false.
		/// </summary>
		private delegate XElement LoadXmlDelegate(AircraftBridge bridge, Dictionary<string, string> values, out bool success);

		private delegate bool[] GetDigitalFlagsDelegate(AircraftBridge bridge);

		private delegate double GetAnalogValueDelegate(AircraftBridge bridge);

		private delegate double GetSensorValueDelegate(AircraftBridge bridge);

		private delegate double[] GetSensorArrayDelegate(AircraftBridge bridge);

		private delegate double[] GetSensorValuesDelegate(AircraftBridge bridge);

		private delegate double[] GetRawSamplesDelegate(AircraftBridge bridge);

		private delegate bool IsEquivalentDelegate(AircraftBridge bridge, AircraftState state);

		private delegate void SetIndexDelegate(AircraftBridge bridge, int index);

		private delegate void RefreshDelegate(AircraftBridge bridge);

		private delegate double GetIndexedAmountDelegate(AircraftBridge bridge, int index);

		private delegate void SetValueDelegate(AircraftBridge bridge, double value);

		private delegate void SetTargetDelegate(AircraftBridge bridge, double value);

		private delegate void SetStateFlagDelegate(AircraftBridge bridge, bool value);

		private delegate string GetLabelDelegate(AircraftBridge bridge);

		private delegate void SetLabelDelegate(AircraftBridge bridge, string text);

		private delegate void SetCaptionDelegate(AircraftBridge bridge, string text);

		private delegate void SetVisibilityFlagDelegate(AircraftBridge bridge, bool value);

		private delegate void StepDelegate(AircraftBridge bridge);

		private delegate double[] GetCoefficientsDelegate(AircraftBridge bridge);

		private delegate double[] GetOffsetsDelegate(AircraftBridge bridge);

		/// <summary>
		/// Arrays are reference types, so the bound method receives the caller's own flags array
		/// and any element it changes is visible to the caller afterwards.
		/// </summary>
		private delegate bool CheckFlagsDelegate(AircraftBridge bridge, bool[] flags, bool flag);

		private delegate bool CheckValuesDelegate(AircraftBridge bridge, bool[] flags, double[] values, bool flag);

		private delegate void SetPairDelegate(AircraftBridge bridge, int first, int second);

		private delegate void SetCountDelegate(AircraftBridge bridge, int count);

		/// <summary>
		/// The value is a short, which limits it to -32768 through 32767.
		/// </summary>
		private delegate void SetShortValueDelegate(AircraftBridge bridge, int index, short value);

		private delegate void ClearIndexDelegate(AircraftBridge bridge, int index);

		private delegate void SetIndexedStateDelegate(AircraftBridge bridge, int index, bool value);

		private delegate void SetDualFlagDelegate(AircraftBridge bridge, bool first, bool second);

		private delegate void SetFloatAtDelegate(AircraftBridge bridge, int index, float value);

		private delegate double ComputeBlendDelegate(AircraftBridge bridge, double first, double second, double third, double fourth);

		private delegate void SetFloatValueDelegate(AircraftBridge bridge, int index, float value);

		/// <summary>
		/// It combines two separate bools with a flag array and a value array and returns an int.
		/// The signature does not require the two arrays to have equal lengths.
		/// </summary>
		private delegate int ComputeStatusDelegate(AircraftBridge bridge, bool flag, bool[] flags, double[] values, bool option);

		private delegate double[] ComputeSeriesDelegate(AircraftBridge bridge, bool[] flags, double[] values, bool flag);

		private delegate bool[] FilterFlagsDelegate(AircraftBridge bridge, bool[] flags, bool flag);

		private delegate double[] ComputeFilteredDelegate(AircraftBridge bridge, bool[] flags, double[] values, bool flag);

		private delegate string GetFlagLabelDelegate(AircraftBridge bridge, bool[] flags, int index);

		private delegate string[] GetFlagNamesDelegate(AircraftBridge bridge, bool[] first, bool[] second);

		private delegate string[] MergeNamesDelegate(AircraftBridge bridge, bool[] first, bool[] second, string[] names);

		private delegate string FormatValueDelegate(AircraftBridge bridge, bool[] flags, double[] values, bool flag);

		/// <summary>
		/// It takes four arrays in two flag and value groups. Nothing in the signature ties their
		/// lengths together, so a bound method has to cope with mismatched lengths itself.
		/// </summary>
		private delegate string[] FormatSeriesDelegate(AircraftBridge bridge, bool[] firstFlags, bool[] secondFlags, double[] firstValues, double[] secondValues);

		private delegate void SetRelayDelegate(AircraftBridge bridge, bool value);

		private delegate void SetContactDelegate(AircraftBridge bridge, bool value);

		private delegate void SetOutputDelegate(AircraftBridge bridge, bool value);

		private delegate void SetPairFlagsDelegate(AircraftBridge bridge, bool first, bool second);

		private delegate void SetHoldDelegate(AircraftBridge bridge, bool value);

		private delegate bool IsHeldDelegate(AircraftBridge bridge);

		private delegate double GetSpeedDelegate(AircraftBridge bridge);

		private delegate void SetSpeedDelegate(AircraftBridge bridge, double value);

		private delegate double GetAltitudeDelegate(AircraftBridge bridge);

		private delegate void SetAltitudeDelegate(AircraftBridge bridge, double value);

		private delegate double GetHeadingDelegate(AircraftBridge bridge);

		private delegate void SetHeadingDelegate(AircraftBridge bridge, double value);

		private delegate double GetRollDelegate(AircraftBridge bridge);

		private delegate void SetRollDelegate(AircraftBridge bridge, double value);

		private delegate double GetPitchDelegate(AircraftBridge bridge);

		private delegate void SetPitchDelegate(AircraftBridge bridge, double value);

		private delegate double GetYawDelegate(AircraftBridge bridge);

		private delegate void SetYawDelegate(AircraftBridge bridge, double value);

		private delegate void SetMasterFlagDelegate(AircraftBridge bridge, bool value);

		private delegate void SetBypassDelegate(AircraftBridge bridge, bool value);

		private delegate void SetLatchDelegate(AircraftBridge bridge, bool value);

		/// <summary>
		/// An exception thrown inside an async method is stored in the returned Task. A caller that
		/// neither awaits nor inspects the task will not see the failure.
		/// </summary>
		private delegate Task RunAsyncDelegate(AircraftBridge bridge);

		/// <summary>
		/// The same rule about stored exceptions holds here as for RunAsyncDelegate.
		/// </summary>
		private delegate Task StartAsyncDelegate(AircraftBridge bridge);

		private delegate void FlushDelegate(AircraftBridge bridge);

		private delegate bool IsBlockedDelegate(AircraftBridge bridge, bool value);

		private delegate void SetStructDelegate(AircraftBridge bridge, int index, LoadItem item);

		private delegate LoadItem GetStructDelegate(AircraftBridge bridge, int index);

		private delegate void SetStructSlotAltDelegate(AircraftBridge bridge, int index, LoadItem item);

		private delegate double GetSettingDelegate(AircraftBridge bridge);

		private delegate void SetSettingDelegate(AircraftBridge bridge, double value);

		private delegate double GetTrimDelegate(AircraftBridge bridge);

		private delegate void SetTrimDelegate(AircraftBridge bridge, double value);

		private delegate double GetLimitDelegate(AircraftBridge bridge);

		private delegate void SetLimitDelegate(AircraftBridge bridge, double value);

		private delegate LoadItem GetStructValueDelegate(AircraftBridge bridge);

		/// <summary>
		/// It is the other delegate without a bridge parameter. It returns an AircraftBridge given
		/// a ConfigurationSource and an AircraftCore.
		/// </summary>
		private delegate AircraftBridge CreateAircraftDelegate(ConfigurationSource source, AircraftCore core);

		private delegate void ApplyDataDelegate(AircraftBridge bridge, AircraftState state);

		/// <summary>
		/// It returns an AircraftCore, the same type that CreateAircraftDelegate and
		/// CalculationFunction take. By type alone, its result can be passed to either.
		/// </summary>
		private delegate AircraftCore ExtractDataDelegate(AircraftBridge bridge, AircraftState state);

		private delegate void SetDualStateDelegate(AircraftBridge bridge, bool first, bool second);

		private delegate bool IsOnDelegate(AircraftBridge bridge);

		private delegate bool IsOffDelegate(AircraftBridge bridge);

		private delegate bool IsPreparedDelegate(AircraftBridge bridge);

		/// <summary>
		/// The result is a List, which is mutable and may be null. A caller that changes it changes
		/// whatever list the bound method handed back.
		/// </summary>
		private delegate List<FlightTarget> GetItemListDelegate(AircraftBridge bridge);

		private delegate bool HasItemDelegate(AircraftBridge bridge, int index);

		private delegate double[] GetDataDelegate(AircraftBridge bridge);
	}
	/// <summary>
	/// It is a static-only helper with no fields, and InvokeCalculation is its single entry point.
	/// </summary>
	internal class CalculationHelper
	{
		/// <summary>
		/// It passes core and both doubles unchanged to the resolved function and returns that
		/// function's result as is. No validation or rounding is applied here.
		/// </summary>
		internal static double InvokeCalculation(AircraftCore core, double first, double second)
		{
			try
			{
				// It resolves an object by the key 592 through Module1.Invoke.Invoke and casts it
				// to CalculationFunction before calling it. A result of any other type makes the
				// cast throw InvalidCastException, while a null result passes the cast and then
				// throws NullReferenceException on the call. Nothing is cached, so the lookup
				// repeats on every call.
				return ((CalculationFunction)Module1.Invoke.Invoke(592))(core, first, second);
			}
			catch
			{
				// The bare throw rethrows the same exception with its original stack trace. Any
				// failure from the lookup, cast or call therefore reaches the caller unchanged.
				throw;
			}
		}

		/// <summary>
		/// C# allows this declaration to come after its use. Because the cast targets this exact
		/// private type, the looked-up object must be an instance of it, and a different delegate
		/// type with the same parameters would still fail the cast.
		/// </summary>
		private delegate double CalculationFunction(AircraftCore core, double first, double second);
	}
}
