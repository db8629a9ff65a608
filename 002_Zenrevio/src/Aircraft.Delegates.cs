/*
 * Declares the private delegate types of the partial class Aircraft: getters, setters, indexed
 * accessors, flag evaluators and actions. All but one take the Aircraft as their first parameter.
 * A single delegate value of such a type can therefore be invoked against whichever Aircraft is
 * passed at call time, instead of being fixed to one instance when it is created. The types cover
 * scalar readings, arrays of doubles or bools, strings, radio and signal values, XML export, async
 * start and stop, and fuel and cargo quantities. This file declares only the types and never
 * creates or invokes any of them.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::System.Xml;
using global::System.Xml.Linq;
using AlteLin;

internal partial class Aircraft : AircraftController<IFlightSimulatorSession>, IQtgDataSource
{
    /// <summary>
    /// Each delegate here has a distinct name even where the shape repeats. C# does not treat two
    /// delegate types with identical signatures as interchangeable, so a RunAction value cannot be
    /// assigned to a Reset2, Refresh, Update or Initialize variable without wrapping it in a new
    /// delegate.
    /// </summary>
    private delegate void RunAction(Aircraft aircraft);
    private delegate double[] GetValues2(Aircraft aircraft);
    private delegate int GetCount(Aircraft aircraft);
    private delegate void Reset2(Aircraft aircraft);
    private delegate void SetIndex(Aircraft aircraft, int arg1);
    private delegate double GetLevel(Aircraft aircraft);
    private delegate bool IsActive(Aircraft aircraft);
    private delegate bool IsReady2(Aircraft aircraft);
    private delegate void SetCode(Aircraft aircraft, int arg1, ushort arg2);
    /// <summary>
    /// Returns a BeldaLor.Weight built from the given Aircraft; CreateSignal and FetchSignal
    /// further down have this same signature but are separate, non-convertible types.
    /// </summary>
    private delegate BeldaLor.Weight CreateSnapshotHandler(Aircraft aircraft);
    /// <summary>
    /// The only delegate whose first parameter is not an Aircraft: it produces an Aircraft from an
    /// AcarsClient, so it can be invoked before any Aircraft instance exists.
    /// </summary>
    private delegate Aircraft CreateFromSource(AcarsClient source);
    private delegate void LampSetter(Aircraft aircraft, bool arg1, bool arg2);
    private delegate bool HasFault(Aircraft aircraft);
    private delegate bool IsEnabled(Aircraft aircraft);
    private delegate bool FailureCheck(Aircraft aircraft);
    private delegate List<Point2D> GetChannels(Aircraft aircraft);
    /// <summary>
    /// Pairs an int index with a bool result; IsIndexValid and IsFailedAt repeat this shape under
    /// other names.
    /// </summary>
    private delegate bool CheckIndex(Aircraft aircraft, int arg1);
    private delegate double[] EngineValuesGetter(Aircraft aircraft);
    /// <summary>
    /// The engine 1 and engine 2 fuel getters have the same signature, but as separate types they
    /// keep a getter bound for one engine from being passed where the other is expected.
    /// </summary>
    private delegate double Engine1FuelLbsGetter(Aircraft aircraft);
    private delegate double Engine2FuelLbsGetter(Aircraft aircraft);
    private delegate double[] GetHistory(Aircraft aircraft);
    private delegate double[] GetTable(Aircraft aircraft);
    private delegate double[] GetWeights(Aircraft aircraft);
    private delegate void SetScaled(Aircraft aircraft, int arg1, double arg2);
    private delegate double[] GetOffsets(Aircraft aircraft);
    private delegate double[] GetBiases(Aircraft aircraft);
    private delegate double[] GetGains(Aircraft aircraft);
    private delegate double[] GetLimits(Aircraft aircraft);
    private delegate double[] GetRanges(Aircraft aircraft);
    /// <summary>
    /// Takes an int index and a bool switch along with the Aircraft and yields one double.
    /// </summary>
    private delegate double GetRelative(Aircraft aircraft, int arg1, bool arg2);
    /// <summary>
    /// Receives a FailureSet and reports success as a bool.
    /// </summary>
    private delegate bool BindChannel(Aircraft aircraft, FailureSet arg1);
    private delegate double GetPressure(Aircraft aircraft);
    private delegate double GetTemperature(Aircraft aircraft);
    private delegate double GetVoltage(Aircraft aircraft);
    /// <summary>
    /// The null default on arg2 is part of the delegate's Invoke signature. A caller invoking
    /// through a ComputeCurve variable may omit arg2, and the bound method then receives null,
    /// whatever default that method itself declares.
    /// </summary>
    private delegate double ComputeCurve(Aircraft aircraft, double arg1, double? arg2 = null);
    private delegate string GetLabel(Aircraft aircraft);
    private delegate void SetPosition(Aircraft aircraft, double arg1);
    private delegate int GetState(Aircraft aircraft);
    /// <summary>
    /// Takes a float rather than a double, so a double value must be cast explicitly before being
    /// passed.
    /// </summary>
    private delegate void SetLevelFlag(Aircraft aircraft, float arg1, bool arg2);
    private delegate bool IsLocked(Aircraft aircraft);
    private delegate double GetPower(Aircraft aircraft);
    private delegate double[] GetReadings(Aircraft aircraft);
    private delegate void SetRange(Aircraft aircraft, int arg1, int arg2);
    private delegate void SetMode(Aircraft aircraft, int arg1);
    private delegate double GetFlow(Aircraft aircraft);
    private delegate int FindIndex(Aircraft aircraft, double arg1);
    private delegate double GetIntensity(Aircraft aircraft, int arg1);
    private delegate double GetMass(Aircraft aircraft);
    private delegate bool IsClosed(Aircraft aircraft);
    private delegate bool ToggleEnabled(Aircraft aircraft, bool arg1);
    /// <summary>
    /// Returns a Bearing rather than a primitive, unlike the neighbouring scalar getters.
    /// </summary>
    private delegate Bearing GetDataSet(Aircraft aircraft);
    private delegate void SetBoolAt(Aircraft aircraft, int arg1, bool arg2);
    private delegate bool[] GetStatuses(Aircraft aircraft);
    private delegate bool[] GetSwitches(Aircraft aircraft);
    private delegate void Refresh(Aircraft aircraft);
    private delegate void SetPair(Aircraft aircraft, int arg1, bool arg2, bool arg3);
    private delegate double GetResistance(Aircraft aircraft);
    private delegate void SetCount(Aircraft aircraft, int arg1);
    private delegate void Update(Aircraft aircraft);
    private delegate bool IsOpen(Aircraft aircraft);
    private delegate void SetOn(Aircraft aircraft, bool arg1);
    private delegate bool IsSelected(Aircraft aircraft);
    private delegate void SetVisible(Aircraft aircraft, bool arg1);
    private delegate void SetHighlighted(Aircraft aircraft, bool arg1);
    private delegate void SetBounds(Aircraft aircraft, double arg1, double arg2);
    /// <summary>
    /// Returns an EvaluationContext, while the SetTimePeriod and GetTimePeriod pair that follows
    /// works in the nested Aircraft.TimePeriodEnum. A value read through GetTimePeriod can be
    /// passed straight back to SetTimePeriod.
    /// </summary>
    private delegate EvaluationContext GetPeriodSetting(Aircraft aircraft);
    private delegate void SetTimePeriod(Aircraft aircraft, Aircraft.TimePeriodEnum arg1);
    private delegate Aircraft.TimePeriodEnum GetTimePeriod(Aircraft aircraft);
    /// <summary>
    /// Takes an AircraftPosition2 as its single argument.
    /// </summary>
    private delegate void SetValueRange(Aircraft aircraft, AircraftPosition2 arg1);
    private delegate void Initialize(Aircraft aircraft);
    private delegate void SetActive(Aircraft aircraft, bool arg1);
    private delegate void SetTarget(Aircraft aircraft, double arg1);
    private delegate void SetName(Aircraft aircraft, string arg1);
    private delegate bool[] GetBoolArray(Aircraft aircraft);
    private delegate bool[] GetMask(Aircraft aircraft);
    private delegate bool[] GetFlagsArray(Aircraft aircraft);
    private delegate double GetSpeed(Aircraft aircraft);
    private delegate double GetHeading(Aircraft aircraft);
    private delegate bool IsAvailable2(Aircraft aircraft);
    private delegate double GetAltitude(Aircraft aircraft);
    private delegate double GetDistance(Aircraft aircraft);
    private delegate double GetDuration(Aircraft aircraft);
    private delegate double GetElapsed(Aircraft aircraft);
    /// <summary>
    /// The result is a nullable double, so a caller must test HasValue or compare with null before
    /// using it as a plain double.
    /// </summary>
    private delegate double? GetOptionalValue(Aircraft aircraft);
    private delegate bool IsValid(Aircraft aircraft);
    /// <summary>
    /// The bound method must assign arg1 on every normal return, whether it returns true or false,
    /// because C# requires every out parameter to be set before the method exits.
    /// </summary>
    private delegate bool TryGetLevel(Aircraft aircraft, out float arg1);
    private delegate double GetIndexedValue(Aircraft aircraft, int arg1);
    private delegate bool IsIndexValid(Aircraft aircraft, int arg1);
    private delegate double[] GetRawValues(Aircraft aircraft);
    /// <summary>
    /// The per-index array getters take an int and return a whole array; GetBoolsAll is the
    /// index-free form of the bool variant.
    /// </summary>
    private delegate bool[] GetBoolsAt(Aircraft aircraft, int arg1);
    private delegate bool[] GetBoolsAll(Aircraft aircraft);
    private delegate double[] GetValuesAt(Aircraft aircraft, int arg1);
    /// <summary>
    /// Returns an array of Zentenor429.DataStruct values for the index in arg1. Because the elements
    /// are structs, changing an element of the returned array does not change another copy of the
    /// same value.
    /// </summary>
    private delegate BeldaLor.Zentenor429.DataStruct[] GetDataStructs(Aircraft aircraft, int arg1);
    private delegate bool IsSynced(Aircraft aircraft);
    private delegate bool HasValueAt(Aircraft aircraft, int arg1);
    private delegate double GetValueAt(Aircraft aircraft, int arg1);
    private delegate double GetScaledAt(Aircraft aircraft, int arg1);
    private delegate bool IsFailedAt(Aircraft aircraft, int arg1);
    private delegate double GetRawAt(Aircraft aircraft, int arg1);
    /// <summary>
    /// The radio signatures identify the radio by BeldaLor.RadioIDEnum rather than by a plain
    /// index. The bool result of the send reports success to the caller.
    /// </summary>
    private delegate bool SendRadioMessage(Aircraft aircraft, BeldaLor.RadioIDEnum arg1, string arg2, bool arg3);
    private delegate string GetRadioName(Aircraft aircraft, BeldaLor.RadioIDEnum arg1);
    private delegate string GetRadioFrequency(Aircraft aircraft, BeldaLor.RadioIDEnum arg1, bool arg2);
    private delegate string GetLabelAt(Aircraft aircraft, int arg1);
    private delegate double GetLevelAt(Aircraft aircraft, int arg1);
    private delegate string GetTextAt(Aircraft aircraft, int arg1);
    private delegate string[] GetStrings(Aircraft aircraft);
    private delegate bool[] GetFlagsAll(Aircraft aircraft);
    private delegate double GetCurrent(Aircraft aircraft);
    private delegate double[] GetCurrents(Aircraft aircraft);
    private delegate double GetVolume(Aircraft aircraft);
    /// <summary>
    /// Evaluates a bool array with a trailing bool option and returns one bool. EvaluateSignals
    /// adds a double array between the two.
    /// </summary>
    private delegate bool EvaluateFlags(Aircraft aircraft, bool[] arg1, bool arg2);
    private delegate bool EvaluateSignals(Aircraft aircraft, bool[] arg1, double[] arg2, bool arg3);
    private delegate void SetPairIndex(Aircraft aircraft, int arg1, int arg2);
    private delegate void SelectIndex(Aircraft aircraft, int arg1);
    private delegate void SetShortAt(Aircraft aircraft, int arg1, short arg2);
    private delegate void ResetAt(Aircraft aircraft, int arg1);
    private delegate void SetFlagAt(Aircraft aircraft, int arg1, bool arg2);
    private delegate void SetTwoFlags(Aircraft aircraft, bool arg1, bool arg2);
    private delegate void SetFloatAt(Aircraft aircraft, int arg1, float arg2);
    /// <summary>
    /// Takes four doubles in a fixed positional order; swapping arguments compiles without error,
    /// since all four share one type.
    /// </summary>
    private delegate double ComputeFourTerm(Aircraft aircraft, double arg1, double arg2, double arg3, double arg4);
    private delegate double GetFrequency(Aircraft aircraft);
    private delegate double GetPhase(Aircraft aircraft);
    private delegate double[] GetSpectrum(Aircraft aircraft);
    private delegate double[] GetSeries(Aircraft aircraft);
    private delegate int[] GetIndices(Aircraft aircraft);
    /// <summary>
    /// Returns a DateTime, a value type, so the result can never be null.
    /// </summary>
    private delegate DateTime GetTimestamp(Aircraft aircraft);
    /// <summary>
    /// Takes a string-to-string dictionary and returns an XElement. The out bool must be assigned
    /// by the bound method before it returns, so the caller always receives a definite value in
    /// arg2.
    /// </summary>
    private delegate XElement ExportXml(Aircraft aircraft, Dictionary<string, string> arg1, out bool arg2);
    private delegate bool[] GetAlarms(Aircraft aircraft);
    /// <summary>
    /// Takes a WeatherTheme value as its only argument besides the Aircraft.
    /// </summary>
    private delegate void SetMessage(Aircraft aircraft, WeatherTheme arg1);
    private delegate double GetHumidity(Aircraft aircraft);
    private delegate double GetDensity(Aircraft aircraft);
    private delegate double[] GetProfile(Aircraft aircraft);
    private delegate double[] GetRecorded(Aircraft aircraft);
    private delegate double[] GetBuffer(Aircraft aircraft);
    private delegate bool[] GetInputs(Aircraft aircraft);
    private delegate BeldaLor.Weight CreateSignal(Aircraft aircraft);
    private delegate BeldaLor.Weight FetchSignal(Aircraft aircraft);
    /// <summary>
    /// The int? index lets a caller pass null instead of an index; the bound method receives that
    /// null as is.
    /// </summary>
    private delegate BeldaLor.Weight ResolveSignal(Aircraft aircraft, int? arg1);
    /// <summary>
    /// SetSignalAt, AssignZoneHandler and SetReferenceAt share one shape: an int index paired with
    /// a BeldaLor.Weight.
    /// </summary>
    private delegate void SetSignalAt(Aircraft aircraft, int arg1, BeldaLor.Weight arg2);
    private delegate bool IsBusy(Aircraft aircraft);
    private delegate void SetBusy(Aircraft aircraft, bool arg1);
    private delegate int[] GetCounts(Aircraft aircraft);
    /// <summary>
    /// Takes a whole bool array at once, unlike SetFlagAt and SetBoolAt, which write one indexed
    /// flag.
    /// </summary>
    private delegate void SetFlagsAll(Aircraft aircraft, bool[] arg1);
    private delegate void Commit(Aircraft aircraft);
    private delegate double[] GetOutputs(Aircraft aircraft);
    private delegate double[] GetSetpoints(Aircraft aircraft);
    private delegate double AircraftSystemsLoadGetter(Aircraft aircraft);
    private delegate void SetEnabledFlag(Aircraft aircraft, bool arg1);
    private delegate void SetLocked(Aircraft aircraft, bool arg1);
    private delegate bool IsDirty(Aircraft aircraft);
    private delegate void SetCaption(Aircraft aircraft, string arg1);
    private delegate void SetDescription(Aircraft aircraft, string arg1);
    private delegate void SetVisibleFlag(Aircraft aircraft, bool arg1);
    /// <summary>
    /// StartAsync and StopAsync return a Task. Invoking the delegate returns as soon as the bound
    /// method hands back its Task, so a caller must await or otherwise observe that Task to see
    /// completion or failure.
    /// </summary>
    private delegate Task StartAsync(Aircraft aircraft);
    private delegate Task StopAsync(Aircraft aircraft);
    private delegate void Shutdown(Aircraft aircraft);
    private delegate void SetFloatValue(Aircraft aircraft, int arg1, float arg2);
    /// <summary>
    /// Takes two bool switches, a bool array and a double array, and returns an int count.
    /// </summary>
    private delegate int CountMatches(Aircraft aircraft, bool arg1, bool[] arg2, double[] arg3, bool arg4);
    /// <summary>
    /// ScaleValues and ComputeValues have the same parameter list and return type but remain
    /// distinct types.
    /// </summary>
    private delegate double[] ScaleValues(Aircraft aircraft, bool[] arg1, double[] arg2, bool arg3);
    private delegate bool[] FilterFlags(Aircraft aircraft, bool[] arg1, bool arg2);
    private delegate double[] ComputeValues(Aircraft aircraft, bool[] arg1, double[] arg2, bool arg3);
    /// <summary>
    /// The string-producing delegates from here through FormatTable all take one or more bool
    /// arrays first, with index, name or value arrays following.
    /// </summary>
    private delegate string GetTextFor(Aircraft aircraft, bool[] arg1, int arg2);
    private delegate string[] GetNames2(Aircraft aircraft, bool[] arg1, bool[] arg2);
    private delegate string[] MergeNames(Aircraft aircraft, bool[] arg1, bool[] arg2, string[] arg3);
    private delegate string FormatValues(Aircraft aircraft, bool[] arg1, double[] arg2, bool arg3);
    /// <summary>
    /// The only delegate taking two bool arrays and two double arrays; it returns one string per
    /// row as a string array.
    /// </summary>
    private delegate string[] FormatTable(Aircraft aircraft, bool[] arg1, bool[] arg2, double[] arg3, double[] arg4);
    private delegate void SetAutoMode(Aircraft aircraft, bool arg1);
    private delegate void SetDisplay(Aircraft aircraft, bool arg1);
    private delegate void SetMuted(Aircraft aircraft, bool arg1);
    private delegate void SetLevelIndex(Aircraft aircraft, int arg1);
    private delegate void Reload(Aircraft aircraft);
    private delegate double GetValueForIndex(Aircraft aircraft, int arg1);
    private delegate void SetAmount(Aircraft aircraft, double arg1);
    private delegate void SetLimit(Aircraft aircraft, double arg1);
    private delegate double GetMinimum(Aircraft aircraft);
    private delegate double GetMaximum(Aircraft aircraft);
    private delegate double GetAverage(Aircraft aircraft);
    private delegate double GetTotal(Aircraft aircraft);
    private delegate void SetRunning(Aircraft aircraft, bool arg1);
    private delegate string GetStatusText(Aircraft aircraft);
    private delegate void SetStatusText(Aircraft aircraft, string arg1);
    private delegate void SetTitle(Aircraft aircraft, string arg1);
    /// <summary>
    /// GetX, GetY and GetZ are three separate single-double getters rather than one delegate
    /// returning a vector.
    /// </summary>
    private delegate double GetX(Aircraft aircraft);
    private delegate double GetY(Aircraft aircraft);
    private delegate double GetZ(Aircraft aircraft);
    /// <summary>
    /// The fast and slow load getters share a signature with AircraftSystemsLoadGetter but cannot
    /// be used in place of it.
    /// </summary>
    private delegate double AsyncFastLoadGetter(Aircraft aircraft);
    private delegate double AsyncSlowLoadGetter(Aircraft aircraft);
    /// <summary>
    /// Takes an ISimulatorSession, a different type from the IFlightSimulatorSession that the
    /// class's base is generic over.
    /// </summary>
    private delegate bool TryHandle(Aircraft aircraft, ISimulatorSession arg1);
    private delegate void SetFlagsHandler(Aircraft aircraft, bool arg1, bool arg2);
    private delegate bool CheckFlagHandler(Aircraft aircraft, bool arg1);
    private delegate void AssignZoneHandler(Aircraft aircraft, int arg1, BeldaLor.Weight arg2);
    /// <summary>
    /// Reads a BeldaLor.Weight by int index; SetReferenceAt on the next line writes one with the
    /// same index and value types.
    /// </summary>
    private delegate BeldaLor.Weight GetReference(Aircraft aircraft, int arg1);
    private delegate void SetReferenceAt(Aircraft aircraft, int arg1, BeldaLor.Weight arg2);
    /// <summary>
    /// The left, center and right tank delegates come in getter and setter pairs with quantities in
    /// kilograms. A value read through a getter can be passed unchanged to the matching setter.
    /// </summary>
    private delegate double FuelLeftTankKgGetter(Aircraft aircraft);
    private delegate void FuelLeftTankKgSetter(Aircraft aircraft, double arg1);
    private delegate double FuelCenterTankKgGetter(Aircraft aircraft);
    private delegate void FuelCenterTankKgSetter(Aircraft aircraft, double arg1);
    private delegate double FuelRightTankKgGetter(Aircraft aircraft);
    private delegate void FuelRightTankKgSetter(Aircraft aircraft, double arg1);
    /// <summary>
    /// The total fuel and total capacity quantities have getters only; no setter delegate is
    /// declared for either.
    /// </summary>
    private delegate double FuelTotalKgGetter(Aircraft aircraft);
    private delegate double FuelTotalCapacityKgGetter(Aircraft aircraft);
    /// <summary>
    /// The forward cargo mass also comes as a getter and setter pair in kilograms.
    /// </summary>
    private delegate double ForwardCargoKgGetter(Aircraft aircraft);
    private delegate void ForwardCargoKgSetter(Aircraft aircraft, double arg1);
}
