/*
 * Gives a web panel one flat set of accessors over cockpit state. The members of the nested
 * BriefingAccessors class work in one of two ways. Some read or write shared singletons directly,
 * mostly Aircraft.Instance, and also CockpitSettings, WeatherSource and McpSessionHost. The rest
 * pass an integer key to Module1.Invoke.Invoke, cast the returned object to a delegate type and
 * invoke it with this instance as the first argument. The delegate types at the end of the class
 * fix those call shapes, and every one takes a BriefingAccessors first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

public partial class WebPanelRegistry : HardwareRegistry
{
    private sealed partial class BriefingAccessors
    {
        internal string GetDisplayName()
        {
            // The returned object is cast through object to CodeGetter and called on this
            // instance, and the cast throws InvalidCastException if the object is not that
            // delegate type. Every keyed member below follows the same pattern, each with its own
            // key and delegate type.
            return ((CodeGetter)(object)Module1.Invoke.Invoke(3338)).Invoke(this);
        }

        internal void SetModeOne()
        {
            // Both this method and SetModeThree write the same ModeIndex on the shared singleton,
            // so whichever runs last decides the mode.
            Aircraft.Instance.ModeIndex = 1;
        }

        internal string GetIconPath()
        {
            // This is a fixed relative path, returned unchanged on every call and independent of
            // any aircraft state.
            return "/assets/img/pbstop.png";
        }

        internal void SetModeThree()
        {
            Aircraft.Instance.ModeIndex = 3;
        }

        internal bool IsPowerOn()
        {
            // The result tracks the standby electrical source's IsPowered flag, not the main bus.
            return Aircraft.Instance.Electrical.Standby.IsPowered;
        }

        internal void SetEnabled(bool value)
        {
            ((EnabledSetter)(object)Module1.Invoke.Invoke(3339)).Invoke(this, value);
        }

        internal bool IsMuted()
        {
            // The flag is read through whatever ActiveMode points to at call time, so switching
            // modes can change the answer without any call here.
            return Aircraft.Instance.ActiveMode.TestMode.IsSet;
        }

        internal void SetMuted(bool value)
        {
            ((VisibleSetter)(object)Module1.Invoke.Invoke(3340)).Invoke(this, value);
        }

        internal string GetFrequencyText()
        {
            return ((HeaderGetter)(object)Module1.Invoke.Invoke(3341)).Invoke(this);
        }

        internal string GetLabelText()
        {
            return ((FooterGetter)(object)Module1.Invoke.Invoke(3342)).Invoke(this);
        }

        internal bool IsActive()
        {
            // This reads the same Active field that SetActive writes, so the two form a plain
            // get/set pair over Aircraft.Instance.
            return Aircraft.Instance.Active;
        }

        internal void SetActive(bool value)
        {
            Aircraft.Instance.Active = value;
        }

        internal void SetSeries(double[] values)
        {
            ((SeriesSetter)(object)Module1.Invoke.Invoke(3343)).Invoke(this, values);
        }

        internal double GetLevel()
        {
            // Level is returned as a raw double, with no rounding, unlike GetRoundedFrequency.
            return Aircraft.Instance.Level;
        }

        internal void SetAmount(double value)
        {
            ((AmountSetter)(object)Module1.Invoke.Invoke(3344)).Invoke(this, value);
        }

        internal void SetGain(double value)
        {
            ((TargetSetter)(object)Module1.Invoke.Invoke(3345)).Invoke(this, value);
        }

        internal double GetRoundedFrequency()
        {
            // The value comes from Altitude. Math.Round without a mode rounds halves to even, so
            // 1234.5 gives 1234, 1235.5 gives 1236 and 1234.6 gives 1235, and the result stays a
            // double.
            return System.Math.Round(Aircraft.Instance.Altitude);
        }

        internal void SetFrequency(double value)
        {
            ((DoubleSetter)(object)Module1.Invoke.Invoke(3346)).Invoke(this, value);
        }

        internal string[] GetChannelNames()
        {
            // ToArray copies the names into a new array on each call, so a caller can change the
            // result without affecting the source sequence.
            return AircraftPosition2.GetNames().ToArray();
        }

        internal void ApplySettings(Dictionary<string, string> args)
        {
            ((OptionsSetter)(object)Module1.Invoke.Invoke(3347)).Invoke(this, args);
        }

        internal void LoadDefaultProfile(Dictionary<string, string> args)
        {
            // The profile is always the setting named "Default", whatever the dictionary holds.
            CockpitSettings.Instance.SetSetting("Default");
        }

        internal void SetOptions(Dictionary<string, string> args)
        {
            ((OptionsApplier)(object)Module1.Invoke.Invoke(3348)).Invoke(this, args);
        }

        internal void SetPresets(Dictionary<string, string> args)
        {
            ((OptionsWriter)(object)Module1.Invoke.Invoke(3349)).Invoke(this, args);
        }

        internal void RefreshDisplay(Dictionary<string, string> args)
        {
            // Invalidate is called on the navigation display's renderer, so the display is updated
            // through the renderer and not through any state set here.
            Aircraft.Instance.NavDisplay.Renderer.Invalidate();
        }

        internal void ApplyAudioFilter(Dictionary<string, string> args)
        {
            ((OptionsUpdater)(object)Module1.Invoke.Invoke(3350)).Invoke(this, args);
        }

        internal void RequestAutopilot(Dictionary<string, string> args)
        {
            // This method only raises the Requested flag and never lowers it.
            Aircraft.Instance.AutoPilotState.Requested = true;
        }

        internal void ResetModeTimer(Dictionary<string, string> args)
        {
            // Only the timer of the mode that is active at call time is reset.
            Aircraft.Instance.ActiveMode.Timer.Reset();
        }

        internal void StopTone(Dictionary<string, string> args)
        {
            Aircraft.Instance.SilenceAlerts();
        }

        internal void ResetPositions(Dictionary<string, string> args)
        {
            // The reset is static on AircraftPosition2, so it affects all positions rather than
            // one chosen by the arguments.
            AircraftPosition2.ResetAll();
        }

        internal void ShowWarning(Dictionary<string, string> args)
        {
            // The action actually taken is ApDisconnect on the shared default session host, not a
            // message display.
            McpSessionHost.DefaultInstance.ApDisconnect();
        }

        internal bool IsReady()
        {
            // The keyed delegate is cast to ReadyGetter, whose shape (accessors in, bool out) is
            // declared below.
            return ((ReadyGetter)(object)Module1.Invoke.Invoke(3351)).Invoke(this);
        }

        internal void Connect()
        {
            ((ActionInvoker)(object)Module1.Invoke.Invoke(3352)).Invoke(this);
        }

        internal bool IsConnected()
        {
            return ((FlagReader)(object)Module1.Invoke.Invoke(3353)).Invoke(this);
        }

        internal void Disconnect()
        {
            ((ResetAction)(object)Module1.Invoke.Invoke(3354)).Invoke(this);
        }

        internal bool IsBusy()
        {
            return ((FlagPredicate)(object)Module1.Invoke.Invoke(3355)).Invoke(this);
        }

        internal void Refresh()
        {
            ((Refresher)(object)Module1.Invoke.Invoke(3356)).Invoke(this);
        }

        internal BeldaLor.RadioIDEnum ToRadioId(BeldaLor.RadioIDEnum radio)
        {
            // The radio value is returned as passed, so the method is an identity mapping over
            // BeldaLor.RadioIDEnum.
            return radio;
        }

        internal BoundValue<bool> GetRadioState(BeldaLor.RadioIDEnum radio)
        {
            // The result is a BoundValue<bool> for the given radio, produced by the keyed delegate
            // and not read from Aircraft.Instance.
            return ((RadioQuery)(object)Module1.Invoke.Invoke(3357)).Invoke(this, radio);
        }

        internal void Configure(Dictionary<string, string> args)
        {
            ((MapApplier)(object)Module1.Invoke.Invoke(3358)).Invoke(this, args);
        }

        internal string[] GetStationNames()
        {
            // The array from WeatherSource is returned as is. No copy is made here, unlike
            // GetChannelNames.
            return WeatherSource.Instance.GetStationNames();
        }

        internal void UpdateStations(Dictionary<string, string> args)
        {
            ((MapMerger)(object)Module1.Invoke.Invoke(3359)).Invoke(this, args);
        }

        internal void UpdateLabels(Dictionary<string, string> args)
        {
            ((MapLoader)(object)Module1.Invoke.Invoke(3360)).Invoke(this, args);
        }

        internal ConditionInfo GetConditionInfo(Dictionary<string, string> args)
        {
            // The ConditionInfo is built entirely by the keyed delegate from this instance and the
            // argument dictionary.
            return ((ConditionInfoResolver)(object)Module1.Invoke.Invoke(3361)).Invoke(this, args);
        }

        internal void LoadPresets(Dictionary<string, string> args)
        {
            ((MapStorer)(object)Module1.Invoke.Invoke(3362)).Invoke(this, args);
        }

        internal void SaveSettings(Dictionary<string, string> args)
        {
            ((MapClearer)(object)Module1.Invoke.Invoke(3363)).Invoke(this, args);
        }

        internal void ApplyLayout(Dictionary<string, string> args)
        {
            ((MapExporter)(object)Module1.Invoke.Invoke(3364)).Invoke(this, args);
        }

        internal void ApplyTheme(Dictionary<string, string> args)
        {
            ((MapImporter)(object)Module1.Invoke.Invoke(3365)).Invoke(this, args);
        }

        internal string GetVersionText()
        {
            return ((KeyGetter)(object)Module1.Invoke.Invoke(3366)).Invoke(this);
        }

        internal void ProcessCommand(Dictionary<string, string> args)
        {
            ((MapFiller)(object)Module1.Invoke.Invoke(3367)).Invoke(this, args);
        }

        internal void HandleInput(Dictionary<string, string> args)
        {
            ((MapUpdater)(object)Module1.Invoke.Invoke(3368)).Invoke(this, args);
        }

        internal void NotifyChange(Dictionary<string, string> args)
        {
            ((MapReplacer)(object)Module1.Invoke.Invoke(3369)).Invoke(this, args);
        }

        internal void ForwardToHandler(Dictionary<string, string> args)
        {
            // ResolveSettingsSnapshot is a static member of the enclosing registry. The object it
            // returns is refreshed at once and not kept.
            WebPanelRegistry.ResolveSettingsSnapshot(args).Refresh();
        }

        internal void ProcessData(Dictionary<string, string> args)
        {
            // The Dictionary indexer throws KeyNotFoundException when "data" is absent. Otherwise
            // that value is the name passed to WeatherTheme.RemoveByName.
            WeatherTheme.RemoveByName(args["data"]);
        }

        internal void ClearBuffer(Dictionary<string, string> args)
        {
            // This starts a session on the FeatureFlags of AircraftOptions rather than clearing
            // any buffer held in this class.
            AircraftOptions.FeatureFlags.StartSession();
        }

        /// <summary>
        /// Each delegate takes the accessors instance first, which matches how the keyed calls
        /// above pass this.
        /// </summary>
        internal delegate string TitleGetter2(BriefingAccessors accessors);
        internal delegate string LabelGetter2(BriefingAccessors accessors);
        internal delegate string FrequencyGetter(BriefingAccessors accessors);
        internal delegate string StatusGetter2(BriefingAccessors accessors);
        internal delegate string IconGetter(BriefingAccessors accessors);
        internal delegate string NameGetter(BriefingAccessors accessors);
        internal delegate string CodeGetter2(BriefingAccessors accessors);
        internal delegate string TextGetter(BriefingAccessors accessors);
        internal delegate string VersionGetter(BriefingAccessors accessors);
        internal delegate string DescriptionGetter2(BriefingAccessors accessors);
        /// <summary>
        /// SessionFactory pairs the instance with a RouteLeg and yields a
        /// LayoutEngine.ResolveResult.Span.
        /// </summary>
        private delegate LayoutEngine.ResolveResult.Span SessionFactory(BriefingAccessors accessors, RouteLeg leg);
        private delegate void BoolSetter(BriefingAccessors accessors, bool value);
        private delegate double DoubleGetter(BriefingAccessors accessors);
        private delegate string[] ArrayGetter(BriefingAccessors accessors);
        private delegate string ResolveNameForInvoker(BriefingAccessors accessors, Route route);
        private delegate string[] ListGetter(BriefingAccessors accessors);
        private delegate string NamedStringLookup(BriefingAccessors accessors, Maneuver maneuver);
        private delegate string[] ListReader(BriefingAccessors accessors);
        private delegate string NamedStringReader(BriefingAccessors accessors, Maneuver maneuver);
        private delegate double LevelGetter(BriefingAccessors accessors);
        private delegate void LevelSetter(BriefingAccessors accessors, double value);
        private delegate string TitleReader(BriefingAccessors accessors);
        private delegate string LabelReader(BriefingAccessors accessors);
        private delegate string FrequencyReader(BriefingAccessors accessors);
        private delegate string StatusReader(BriefingAccessors accessors);
        private delegate string IconReader(BriefingAccessors accessors);
        private delegate string NameReader(BriefingAccessors accessors);
        private delegate string CodeReader(BriefingAccessors accessors);
        private delegate string TextReader(BriefingAccessors accessors);
        private delegate string VersionReader(BriefingAccessors accessors);
        private delegate string DescriptionReader(BriefingAccessors accessors);
        private delegate string ModeReader(BriefingAccessors accessors);
        private delegate string ChannelReader(BriefingAccessors accessors);
        private delegate object ResolveCountInvoker(BriefingAccessors accessors);
        private delegate object ItemGetter(BriefingAccessors accessors);
        private delegate object ResolveFlagInvoker(BriefingAccessors accessors);
        private delegate object HandleGetter(BriefingAccessors accessors);
        private delegate object ResolveDetailInvoker(BriefingAccessors accessors);
        private delegate object ResolveExtraInvoker(BriefingAccessors accessors);
        private delegate object ContextGetter(BriefingAccessors accessors);
        private delegate object ResolveKindInvoker(BriefingAccessors accessors);
        /// <summary>
        /// These three XElement delegates share the signature of accessors plus an int index but
        /// are distinct types, so an instance of one cannot be cast to another.
        /// </summary>
        private delegate XElement ElementFactory(BriefingAccessors accessors, int index);
        private delegate XElement ElementBuilder(BriefingAccessors accessors, int index);
        private delegate XElement ElementMaker(BriefingAccessors accessors, int index);
        private delegate bool BoolGetter(BriefingAccessors accessors);
        private delegate void FlagSetter(BriefingAccessors accessors, bool value);
        private delegate bool FlagGetter(BriefingAccessors accessors);
        private delegate object ObjectReader(BriefingAccessors accessors);
        /// <summary>
        /// SetFrequency casts its keyed delegate to DoubleSetter, so the key must yield exactly
        /// this type.
        /// </summary>
        private delegate void DoubleSetter(BriefingAccessors accessors, double value);
        /// <summary>
        /// ApplySettings, SetOptions, SetPresets and ApplyAudioFilter cast to OptionsSetter,
        /// OptionsApplier, OptionsWriter and OptionsUpdater in that order. The signatures are
        /// identical, but C# delegate types are not interchangeable, so casting a delegate to the
        /// wrong one of these throws InvalidCastException.
        /// </summary>
        private delegate void OptionsSetter(BriefingAccessors accessors, Dictionary<string, string> args);
        private delegate void OptionsApplier(BriefingAccessors accessors, Dictionary<string, string> args);
        private delegate void OptionsWriter(BriefingAccessors accessors, Dictionary<string, string> args);
        private delegate void OptionsUpdater(BriefingAccessors accessors, Dictionary<string, string> args);
        private delegate bool ReadyGetter(BriefingAccessors accessors);
        /// <summary>
        /// Connect casts its keyed delegate to ActionInvoker, which takes only the instance and
        /// returns nothing.
        /// </summary>
        private delegate void ActionInvoker(BriefingAccessors accessors);
        /// <summary>
        /// IsConnected casts to FlagReader, which has the same shape as ReadyGetter yet must be
        /// matched exactly by its key.
        /// </summary>
        private delegate bool FlagReader(BriefingAccessors accessors);
    }
}
