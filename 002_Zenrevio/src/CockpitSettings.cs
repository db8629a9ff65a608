/*
 * Builds the catalogue of cockpit setup options and the profile that holds their values. The
 * constructor creates one SetupItem per option, each with a label, a key, a category (Units,
 * Display, Audio, Options, FMS/CDU or QTG), a CockpitSetupItemsEnum member, a 0 or 1 argument and
 * sometimes a list of choice labels. Some options are added only when feature flags or hook
 * modules report themselves enabled. After that it resets profile defaults, runs the setup hook
 * and stores a default SetupProfile, which the value readers then query. Most other operations
 * fetch a delegate by number from Module1.Invoke, cast it to one of the private delegate types
 * below and call it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ObdeTro;

/// <summary>
/// Implements ICockpitSettings; its overrides (GetDisplayName, SetSetting, LoadProfile,
/// RemoveSetting) are the members reached through that contract, while the rest are internal
/// helpers.
/// </summary>
internal class CockpitSettings : ICockpitSettings
{
    /// <summary>
    /// Assigned only as the last step of the constructor, so it stays null while the items are
    /// being created and while RunSetupHook runs.
    /// </summary>
    private SetupProfile profile;

    /// <summary>
    /// Every read fetches and calls the factory delegate again; nothing in this class caches the
    /// returned object.
    /// </summary>
    public static CockpitSettings Instance
    {
        // The cast must match the delegate stored under 1609, or the cast throws
        // InvalidCastException before anything is invoked.
        get { return ((InstanceFactory)Module1.Invoke.Invoke(1609)).Invoke(); }
    }

    /// <summary>
    /// The constructor has no access modifier, which makes it private, so code outside this class
    /// cannot construct a CockpitSettings directly.
    /// </summary>
    CockpitSettings()
    {
        // The new SetupItem is not stored anywhere here, so whatever these lines achieve comes
        // from the SetupItem constructor itself; GetItemKeys later reads category names back from
        // SetupItem statically.
        new SetupItem("Weight", "weight", "Units", CockpitSetupItemsEnum.WeightUnit, 0, new string[] { "KG", "LBS" });
        new SetupItem("Time", "time", "Units", CockpitSetupItemsEnum.Time, 0, new string[] { "Local time", "UTC", "FS time" });
        new SetupItem("Default baro", "baro", "Units", CockpitSetupItemsEnum.Barodefault, 0, new string[] { "HectoPascal", "Inches" });
        // Items from here on that pass no string array rely on SetupItem to decide what values
        // they accept.
        new SetupItem("AOA Indicator", "aoa", "Display", CockpitSetupItemsEnum.AOA, 0);
        new SetupItem("Rising runway", "rr", "Display", CockpitSetupItemsEnum.RisingRunway, 0);
        new SetupItem("Single cue F/D", "singlecue", "Display", CockpitSetupItemsEnum.singleCue, 0);
        new SetupItem("Trim indicator upper", "trim", "Display", CockpitSetupItemsEnum.TrimIndicator, 0);
        new SetupItem("Trim indicator lower", "trimlower", "Display", CockpitSetupItemsEnum.TrimIndicatorLower, 0);
        new SetupItem("Fuel gauges", "fuelGauges", "Display", CockpitSetupItemsEnum.FuelOldStyle, 0, new string[] { "New style", "Old style" });
        // The fifth argument differs between items (0 here for the earlier Display entries, 1 from
        // this one), so copying a line to add an option means choosing this value deliberately.
        new SetupItem("Course lines", "courselines", "Display", CockpitSetupItemsEnum.CourseLines, 1);
        new SetupItem("Range rings", "rangerings", "Display", CockpitSetupItemsEnum.RangeRings, 1);
        new SetupItem("TCAS range rings", "tcasrangerings", "Display", CockpitSetupItemsEnum.TCASRangeRings, 1);
        new SetupItem("Orientation:Map", "orientation", "Display", CockpitSetupItemsEnum.Orientation, 1, new string[] { "Track up", "Heading up" });
        new SetupItem("Orientation:Vor", "orientationVor", "Display", CockpitSetupItemsEnum.OrientationVor, 1, new string[] { "Track up", "Heading up" });
        new SetupItem("Layout", "layout", "Display", CockpitSetupItemsEnum.Layout, 0, new string[] { "Normal", "EFIS" });
        new SetupItem("EICAS layout", "eicasLayout", "Display", CockpitSetupItemsEnum.EFISLayout, 0, new string[] { "Over/Under", "Side by Side" });
        new SetupItem("Vertical Situation Display", "vsd", "Display", CockpitSetupItemsEnum.VSD, 0);
        new SetupItem("Brake temperature", "braketemp", "Display", CockpitSetupItemsEnum.BrakeTemp, 1);
        new SetupItem("Flight surfaces", "flightSurfaces", "Display", CockpitSetupItemsEnum.flightSurfaces, 1);
        new SetupItem("Groundspeed in speedtape", "groundspeed", "Display", CockpitSetupItemsEnum.GroundSpeed, 0);
        new SetupItem("Sim state in PFD", "simState", "Display", CockpitSetupItemsEnum.showSimState, 1);
        new SetupItem("Show fuel flow in upper EICAS", "upperFF", "Display", CockpitSetupItemsEnum.upperFuelFlow, 1);
        new SetupItem("Show manual throttle position in EICAS", "manualThrottle", "Display", CockpitSetupItemsEnum.ManualThrottle, 0);
        new SetupItem("Show datalink advisories in EICAS", "datalinkAdvisories", "Display", CockpitSetupItemsEnum.datalinkAdvisories, 0);
        new SetupItem("WX radar resolution (px / nm)", "wxRadarResolution", "Display", CockpitSetupItemsEnum.wxRadarResolution, 0, new string[] { "20", "10", "5" });
        new SetupItem("Weather radar sweep", "fadingSweep", "Display", CockpitSetupItemsEnum.fadingSweep, 0, new string[] { "Fading", "Normal" });
        new SetupItem("Suppress EXCESS DATA message", "supressExcessData", "Display", CockpitSetupItemsEnum.supressExcessData, 0);
        new SetupItem("GPWS 2500", "gpws2500", "Audio", CockpitSetupItemsEnum.GPWS2500, 0);
        new SetupItem("GPWS 1000", "gpws1000", "Audio", CockpitSetupItemsEnum.GPWS1000, 1);
        new SetupItem("GPWS 500", "gpws500", "Audio", CockpitSetupItemsEnum.GPWS500, 1);
        new SetupItem("GPWS 400", "gpws400", "Audio", CockpitSetupItemsEnum.GPWS400, 1);
        new SetupItem("GPWS 300", "gpws300", "Audio", CockpitSetupItemsEnum.GPWS300, 1);
        new SetupItem("GPWS 200", "gpws200", "Audio", CockpitSetupItemsEnum.GPWS200, 1);
        new SetupItem("GPWS 100", "gpws100", "Audio", CockpitSetupItemsEnum.GPWS100, 1);
        new SetupItem("GPWS 50", "gpws50", "Audio", CockpitSetupItemsEnum.GPWS50, 1);
        new SetupItem("GPWS 40", "gpws40", "Audio", CockpitSetupItemsEnum.GPWS40, 1);
        new SetupItem("GPWS 30", "gpws30", "Audio", CockpitSetupItemsEnum.GPWS30, 1);
        new SetupItem("GPWS 20", "gpws20", "Audio", CockpitSetupItemsEnum.GPWS20, 1);
        new SetupItem("GPWS 10", "gpws10", "Audio", CockpitSetupItemsEnum.GPWS10, 1);
        new SetupItem("Altitude alert", "altalert", "Audio", CockpitSetupItemsEnum.AltAlert, 1);
        new SetupItem("Minimums callout", "apminimums", "Audio", CockpitSetupItemsEnum.APMinimums, 0, new string[] { "Approaching minimums", "Plus 100" });
        new SetupItem("Airspeed Low alert", "airspeedlow", "Audio", CockpitSetupItemsEnum.AirspeedLow, 0);
        new SetupItem("Datalink Chime", "datalinkChime", "Audio", CockpitSetupItemsEnum.DatalinkChime, 1, new string[] { "None", "All", "Sterile Cockpit" });
        new SetupItem("Auto Mute", "autoMute", "Options", CockpitSetupItemsEnum.autoMute, 1, new string[] { "Disabled", "Enabled" });
        new SetupItem("Autofailures", "autofailures", "Options", CockpitSetupItemsEnum.AutoFailures, 0);
        new SetupItem("Door logic", "doorLogic", "Options", CockpitSetupItemsEnum.DoorLogic, 1, new string[] { "FWD LEFT only", "GalbeRia", "Disabled" });
        new SetupItem("Engine rating", "engineRating", "Options", CockpitSetupItemsEnum.EngineRating, 1, new string[] { "24k", "26k" });
        new SetupItem("Takeoff speed", "takeoffSpeed", "Options", CockpitSetupItemsEnum.climbSpeed, 1, new string[] { "V2 + 15", "V2 + 20" });
        new SetupItem("Takeoff lateral mode", "takeoffLateral", "Options", CockpitSetupItemsEnum.takeoffHDG, 1, new string[] { "Blank", "HDG SEL" });
        new SetupItem("Automatic ground call", "groundhorn", "Options", CockpitSetupItemsEnum.groundHorn, 1);
        new SetupItem("Repositioning", "repositioning", "Options", CockpitSetupItemsEnum.Repositioning, 1, new string[] { "Always quick", "Automatic", "Always full" });
        // This is the longest choice list, with six labels; other lists have two or three.
        new SetupItem("Attend indicator", "attend", "Options", CockpitSetupItemsEnum.Attend, 0, new string[] { "Blink", "Steady", "Blink 10 sec", "Steady 10 sec", "Blink 10 sec + Reset Call", "Steady 10 sec + Reset Call" });
        new SetupItem("Call indicator ON when pressing the attend button", "attendCallOn", "Options", CockpitSetupItemsEnum.AttendCallOn, 1);
        new SetupItem("Acquisition alert altitude", "acquisitionAlert", "Options", CockpitSetupItemsEnum.AcquisitionAlt, 0, new string[] { "750 ft", "900 ft" });
        new SetupItem("LE Flap extention scheme", "LEFlapExtScheme", "Options", CockpitSetupItemsEnum.leFlapExtScheme, 0, new string[] { "Normal", "Short field Package" });
        new SetupItem("Seatbelt auto 10k feet option", "seatbeltAltitude", "Options", CockpitSetupItemsEnum.seatbeltAltitude, 0);
        new SetupItem("Dual elevator trim switches", "dualElevatorTrimSwitches", "Options", CockpitSetupItemsEnum.dualElevatorTrimSwitches, 0);
        new SetupItem("IRS alignment time", "irsAlignmentTime", "Options", CockpitSetupItemsEnum.irsAlignmentTime, 0, new string[] { "Normal", "Quick" });
        new SetupItem("Slave ISFD barometric setting to Capt EFIS", "SlaveISFDBaroToCaptEFIS", "Options", CockpitSetupItemsEnum.SlaveISFDBaroToCaptEFIS, 0, new string[] { "No", "Yes" });
        new SetupItem("Default ground power at start up", "startUpGndPwr", "Options", CockpitSetupItemsEnum.startUpGndPwr, 1, new string[] { "Disconnected", "Connected" });
        new SetupItem("Use legacy radios (5 digits)", "legayRadios", "Options", CockpitSetupItemsEnum.legacyRadios, 0, new string[] { "Disabled", "Enabled" });
        new SetupItem("Link RMI switches to EFIS", "rmiEfisLink", "Options", CockpitSetupItemsEnum.rmiEfisLink, 0, new string[] { "Disabled", "Enabled" });
        new SetupItem("Rudder/Tiller Combiner", "rudderTillerCombiner", "Options", CockpitSetupItemsEnum.rudderTillerCombiner, 1, new string[] { "Disabled", "Enabled" });
        new SetupItem("Reset FMS after landing", "fmsReset", "FMS/CDU", CockpitSetupItemsEnum.FMSReset, 0);
        new SetupItem("RW/APP CRS error message", "rwCourseErrorMessage", "FMS/CDU", CockpitSetupItemsEnum.APPCourseError, 1);
        new SetupItem("FMS Auto OAT", "FMSautoOAT", "FMS/CDU", CockpitSetupItemsEnum.FMSautoOAT, 1);
        // Navigation data source appears when either Feature9 is set or extended options are on,
        // so both conditions must be false to hide it.
        if (AircraftOptions.FeatureFlags.HasFeature(FeatureFlags.Feature9) || AircraftOptions.FeatureFlags.ExtendedOptionsEnabled)
        {
            new SetupItem("Navigation data source", "navdataSource", "Options", CockpitSetupItemsEnum.NavdataSource, 0, new string[] { "Scenery", "Database" });
        }

        // DatalinkOptionsEnabled also gates the ACARS Link and PLI mode block further down, so
        // with datalink options on all three items are created.
        if (AircraftOptions.FeatureFlags.DatalinkOptionsEnabled || DescriptionHook.Instance.IsEnabled)
        {
            new SetupItem("Stickshaker trim", "stickshakerTrim", "Options", CockpitSetupItemsEnum.StickshakerTrim, 0);
        }

        // Extended options add items in two blocks; the Radio Altimeter item between them is
        // always created, so its position in the creation order shifts relative to these items
        // depending on the flag.
        if (AircraftOptions.FeatureFlags.ExtendedOptionsEnabled)
        {
            new SetupItem("Extra speedbug", "takeoffbug", "Display", CockpitSetupItemsEnum.ExtraTakeoffBug, 0, new string[] { "None", "80 kts", "100 kts" });
            new SetupItem("Reset FMS with no power", "resetFMSWithNoPower", "FMS/CDU", CockpitSetupItemsEnum.resetFMSWithNoPower, 0);
            new SetupItem("Weather radar model", "weatherRadarModel", "Options", CockpitSetupItemsEnum.wxRadarModel, 0, new string[] { "Bendix RTA-4", "Rockwell WRT-701" });
            new SetupItem("Rudder trim mixer", "rudderTrimMixer", "Options", CockpitSetupItemsEnum.rudderTrimMixer, 0, new string[] { "Enabled", "Disabled" });
            new SetupItem("Aileron trim mixer", "aileronTrimMixer", "Options", CockpitSetupItemsEnum.aileronTrimMixer, 0, new string[] { "Enabled", "Disabled" });
        }

        // Created unconditionally, unlike the items on either side of it.
        new SetupItem("Radio Altimeter", "radioAltimeter", "Display", CockpitSetupItemsEnum.radioAltimeter, 0, new string[] { "Bottom Center", "Above & Right" });
        if (AircraftOptions.FeatureFlags.ExtendedOptionsEnabled)
        {
            new SetupItem("Standby Database", "standbyNavdata", "Options", CockpitSetupItemsEnum.standbyNavdata, 0);
            new SetupItem("Save tuning data", "saveTunningData", "Options", CockpitSetupItemsEnum.saveTunningData, 0);
            new SetupItem("Automatic Windshear", "autoWindshear", "Options", CockpitSetupItemsEnum.autoWindshear, 0, new string[] { "Enabled", "Disabled" });
            new SetupItem("A/T Arm Logic", "ATARMLogic", "Options", CockpitSetupItemsEnum.ATArmLogic, 0, new string[] { "Unrealistic", "Realistic" });
            new SetupItem("A/P Engage Logic", "APEngageLogic", "Options", CockpitSetupItemsEnum.APEngageLogic, 0, new string[] { "Unrealistic", "Realistic" });
            new SetupItem("High Altitude Landing Option", "HiAltLandOption", "Options", CockpitSetupItemsEnum.HiAltLandOption, 0, new string[] { "Disabled", "Enabled" });
            new SetupItem("ALTN DEST", "RTE_ALTNDEST", "FMS/CDU", CockpitSetupItemsEnum.RTE_ALTNDEST, 0);
            new SetupItem("PLAN FUEL", "PERFINIT_PLANFUEL", "FMS/CDU", CockpitSetupItemsEnum.PERFINIT_PLANFUEL, 0);
        }

        // Both items here exist only with datalink options; reading their enum values without this
        // flag depends on how SetupProfile treats items that were never created.
        if (AircraftOptions.FeatureFlags.DatalinkOptionsEnabled)
        {
            new SetupItem("ACARS Link", "ACARSLink", "FMS/CDU", CockpitSetupItemsEnum.ACARSLink, 0);
            new SetupItem("PLI mode", "PLIMode", "Options", CockpitSetupItemsEnum.PLIMode, 0, new string[] { "Normal", "Enhanced" });
        }

        new SetupItem("Voice Channel Spacing", "VoiceChannelSpacing", "Options", CockpitSetupItemsEnum.VoiceChannelSpacing, 0, new string[] { "25Khz", "8.33Khz" });
        new SetupItem("Use ARP elevation as runway elevation", "useARPElevation", "Options", CockpitSetupItemsEnum.useARPElevation, 0);
        new SetupItem("Live Weather mode", "weatherInterval", "Options", CockpitSetupItemsEnum.weatherInterval, 0, new string[] { "Manual", "Auto (15 minutes)", "Auto (30 minutes)" });
        // Adds a single option gated by ArrayInitHook, which gates nothing else in this
        // constructor.
        if (ArrayInitHook.Instance.IsEnabled)
        {
            new SetupItem("737 Classic Option", "ClassicOption", "Options", CockpitSetupItemsEnum.ClassicOption, 1, new string[] { "Disabled", "Enabled" });
        }

        // Speed Trim and Operational Autoland appear or disappear together, depending on
        // StartupHook.Instance4.
        if (StartupHook.Instance4.IsEnabled)
        {
            new SetupItem("Speed Trim", "SpeedTrim", "Options", CockpitSetupItemsEnum.SpeedTrim, 0, new string[] { "Disabled", "Enabled" });
            new SetupItem("Operational Autoland", "OperationalAutoland", "Options", CockpitSetupItemsEnum.OperationalAutoland, 0, new string[] { "Disabled", "Enabled" });
        }

        // The QTG category is used only by these two items, so it shows up only when
        // StatefulFeatureModule is enabled.
        if (StatefulFeatureModule.Instance.IsEnabled)
        {
            new SetupItem("Transport Delay on Displays", "TransportDelayOnDisplays", "QTG", CockpitSetupItemsEnum.TransportDelayOnDisplays, 0, new string[] { "Disabled", "Enabled" });
            new SetupItem("Flight Controls trigger transport delay", "FlightControlstriggerTransportDelay", "QTG", CockpitSetupItemsEnum.FlightControlsTriggerTransportDelay, 0, new string[] { "Disabled", "Enabled" });
        }

        // Runs only after every conditional item above has been created, whatever flags were set.
        SetupProfile.ResetDefaults();
        // Runs before profile is assigned, so anything the hook does through GetItemCount,
        // GetDisplayName, GetValuesByItem or GetItemValue would read a null profile.
        RunSetupHook();
        // From here on the instance-level readers work against this profile until something
        // reassigns the field; nothing else in this class does.
        profile = SetupProfile.CreateDefault();
    }

    /// <summary>
    /// Passes this instance to the delegate stored under 1610; the constructor relies on calling it
    /// between resetting defaults and creating the default profile.
    /// </summary>
    internal void RunSetupHook()
    {
        ((SetupHook)Module1.Invoke.Invoke(1610)).Invoke(this);
    }

    /// <summary>
    /// Counts through the stored profile rather than through SetupItem, so it reflects that
    /// profile's contents.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetItemCount()
    {
        return this.profile.GetItemCount();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal string[] GetItemKeys()
    {
        // Despite the method name, the result is the list of category names from SetupItem, turned
        // into an array with ToArray.
        var f = SetupItem.GetCategoryNames();
        return f.ToArray();
    }

    /// <summary>
    /// The key string goes straight to the delegate under 1611 together with this instance; what
    /// happens for an unknown key is decided there.
    /// </summary>
    internal string ReadValue(string k)
    {
        return ((ValueReader)Module1.Invoke.Invoke(1611)).Invoke(this, k);
    }

    /// <summary>
    /// Reads the active name from SetupProfile statically, so it can differ from GetDisplayName,
    /// which reads the name of the profile held in this instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal string GetProfileName()
    {
        return SetupProfile.GetActiveName();
    }

    /// <summary>
    /// The int value and the SetupItem are forwarded unchanged to the delegate under 1612; no range
    /// check against the item's choice list happens here.
    /// </summary>
    internal void SetItemValue(SetupItem k, int l)
    {
        ((ValueWriter)Module1.Invoke.Invoke(1612)).Invoke(this, k, l);
    }

    /// <summary>
    /// Hands the whole key-to-text dictionary to the delegate under 1613 in one call instead of
    /// writing items one by one.
    /// </summary>
    internal void LoadValues(Dictionary<string, string> k)
    {
        ((ValuesLoader)Module1.Invoke.Invoke(1613)).Invoke(this, k);
    }

    /// <summary>
    /// Returns the name of the profile created in the constructor; LoadProfile does not replace
    /// that field, so this name does not follow a later load.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string GetDisplayName()
    {
        return profile.Name;
    }

    /// <summary>
    /// Forwards the string to the delegate under 1614; RemoveSetting sends its argument to a
    /// different delegate with the same signature shape.
    /// </summary>
    public override void SetSetting(string k)
    {
        ((SettingSaver)Module1.Invoke.Invoke(1614)).Invoke(this, k);
    }

    /// <summary>
    /// Only calls the static SetupProfile.Load; the instance's profile field, used by GetItemValue
    /// and GetValuesByItem, is left as it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LoadProfile(string profileName)
    {
        SetupProfile.Load(profileName);
    }

    /// <summary>
    /// Uses the KeyApplier delegate type, which has the same parameters as SettingSaver, so only
    /// the number passed to Module1.Invoke tells the two apart.
    /// </summary>
    public override void RemoveSetting(string k)
    {
        ((KeyApplier)Module1.Invoke.Invoke(1615)).Invoke(this, k);
    }

    /// <summary>
    /// ToQuantity, FromQuantity and FormatQuantity each pass this instance along with the value, so
    /// the delegates behind them can read this instance's settings.
    /// </summary>
    internal Quantity ToQuantity(double k)
    {
        return ((DoubleConverter)Module1.Invoke.Invoke(1616)).Invoke(this, k);
    }

    internal double FromQuantity(Quantity k)
    {
        return ((ValueConverter)Module1.Invoke.Invoke(1617)).Invoke(this, k);
    }

    internal string FormatQuantity(Quantity k)
    {
        return ((ValueFormatter)Module1.Invoke.Invoke(1618)).Invoke(this, k);
    }

    /// <summary>
    /// Returns whatever dictionary the profile's GetValues gives, keyed by the enum members passed
    /// to SetupItem above.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Dictionary<CockpitSetupItemsEnum, int> GetValuesByItem()
    {
        return profile.GetValues();
    }

    /// <summary>
    /// An enum member whose SetupItem was skipped by a feature check is still passed to the
    /// profile; the outcome for it depends on SetupProfile.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetItemValue(CockpitSetupItemsEnum k)
    {
        return profile.GetItemValue(k);
    }

    /// <summary>
    /// Pairs one SetupItem with the CockpitSettings that owns it, so a value can be read or written
    /// for that item through the two delegates below.
    /// </summary>
    private sealed class ItemBinding
    {
        /// <summary>
        /// Both fields are public and set from outside; the parameterless constructor leaves them
        /// null until a caller fills them.
        /// </summary>
        public CockpitSettings Owner;

        public SetupItem Item;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemBinding()
        {
        }

        /// <summary>
        /// Passes the whole binding, not just the item, so the delegate under 1619 can reach the
        /// owner as well.
        /// </summary>
        internal int GetValue()
        {
            return ((ValueGetter)Module1.Invoke.Invoke(1619)).Invoke(this);
        }

        /// <summary>
        /// Mirrors GetValue with the delegate under 1620, adding the int to store.
        /// </summary>
        internal void SetValue(int k)
        {
            ((ValueSetter)Module1.Invoke.Invoke(1620)).Invoke(this, k);
        }

        /// <summary>
        /// These two signatures are what the values fetched under 1619 and 1620 must match for the
        /// casts above to succeed.
        /// </summary>
        private delegate int ValueGetter(ItemBinding arg0);

        private delegate void ValueSetter(ItemBinding arg0, int arg1);
    }

    #region Delegates

    /// <summary>
    /// Each private delegate type here fixes the signature one Module1.Invoke lookup is cast to;
    /// changing a parameter list means the stored delegate for that number must change with it, or
    /// the cast fails at run time.
    /// </summary>
    private delegate CockpitSettings InstanceFactory();

    private delegate void SetupHook(CockpitSettings arg0);

    private delegate string ValueReader(CockpitSettings arg0, string arg1);

    private delegate void ValueWriter(CockpitSettings arg0, SetupItem arg1, int arg2);

    private delegate void ValuesLoader(CockpitSettings arg0, Dictionary<string, string> arg1);

    private delegate void SettingSaver(CockpitSettings arg0, string arg1);

    private delegate void KeyApplier(CockpitSettings arg0, string arg1);

    private delegate Quantity DoubleConverter(CockpitSettings arg0, double arg1);

    private delegate double ValueConverter(CockpitSettings arg0, Quantity arg1);

    private delegate string ValueFormatter(CockpitSettings arg0, Quantity arg1);

    #endregion
}
