/*
 * Binds the registry's static members to one accessor singleton. A static constructor reads
 * `BriefingAccessors.Instance` once and wraps its getter and setter methods in `BoundValue<T>`
 * objects. It groups some of them into arrays and dictionaries built from index ranges and enum
 * values. It wraps more accessor methods, and some of this class's static resolvers, in
 * `XmlSerializableElement` objects. It then fills the remaining private fields from local factory
 * and resolve methods, and last creates an empty pending list; every step runs once, in the order
 * written.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class AircraftDataRegistry : HardwareRegistry
{
    /// <summary>
    /// The runtime runs this once, before the first static member access or instance creation. If
    /// any step throws, the failure surfaces as a `TypeInitializationException` and the type stays
    /// unusable for the rest of the application domain.
    /// </summary>
    static AircraftDataRegistry()
    {
        // The singleton is read once, so every binding below draws its delegates from the same
        // accessor object.
        var accessors = BriefingAccessors.Instance;
        // `_engineHost` wraps this class's own static `ApplyTransform`, not an accessor method.
        _engineHost = new PageHandler(ApplyTransform);
        // Passes a getter, a setter and the argument 1000. The same three-argument form repeats
        // for most flags, pressures and levels below.
        IsAutoStart = new BoundValue<bool>(accessors.GetSettingFlagA, accessors.SetSettingFlagA, 1000);
        IsManualMode = new BoundValue<bool>(accessors.GetSettingFlagB, accessors.SetSettingFlagB, 1000);
        IsPowerOn = new BoundValue<bool>(accessors.GetSettingFlagC, accessors.SetSettingFlagC, 1000);
        IsBatteryOn = new BoundValue<bool>(accessors.GetSettingFlagD, accessors.SetSettingFlagD, 1000);
        IsApuRunning = new BoundValue<bool>(accessors.GetEnabled2, accessors.SetEnabled2, 1000);
        IsVisible = new BoundValue<bool>(accessors.ResolveVisible, accessors.SetVisible, 1000);
        IsGearDown = new BoundValue<bool>(accessors.GetSettingFlagE, accessors.SetSettingFlagE, 1000);
        // Only one delegate is passed here, so this constructor gives the binding no setter.
        FuelQuantity = new BoundValue<double>(accessors.GetScaleValue);
        FuelFlow = new BoundValue<double>(accessors.ResolveScale);
        FuelTankNames = new BoundValue<string[]>(accessors.GetAllNames);
        PumpNames = new BoundValue<string[]>(accessors.ResolveNames);
        ValveNames = new BoundValue<string[]>(accessors.ResolveLabels);
        SensorNames = new BoundValue<string[]>(accessors.ResolveTags);
        SensorStates = new BoundValue<bool[]>(accessors.GetHistoryFlags, accessors.SetHistoryFlags, 1000);
        OilTemperature = new BoundValue<double>(accessors.ResolveThreshold, accessors.SetThreshold, 1000);
        OilPressure = new BoundValue<double>(accessors.ResolveWindow, accessors.SetWindow, 1000);
        HydraulicPressure = new BoundValue<double>(accessors.ResolveMargin, accessors.SetMargin, 1000);
        CabinPressure = new BoundValue<double>(accessors.ResolveOffset, accessors.SetOffset, 1000);
        CabinAltitude = new BoundValue<double>(accessors.ResolveRatio, accessors.SetRatio, 1000);
        ActiveState = new BoundValue<bool>(accessors.ResolveActive);
        WarningMessages = new BoundValue<string[]>(accessors.GetAllCodes);
        CautionMessages = new BoundValue<string[]>(accessors.GetAllStations);
        // Starts empty; nothing in this constructor adds entries to it.
        ChannelFlags = new Dictionary<DoorFault, BoundValue<bool>>();
        // `Range(1, 5)` yields 1 through 5, so the array holds five bindings: `StatusLabels[0]`
        // comes from `GetStringList(1)` and `StatusLabels[4]` from `GetStringList(5)`.
        StatusLabels = Enumerable.Range(1, 5).Select(accessors.GetStringList).ToArray();
        StatusFlags = Enumerable.Range(1, 5).Select(accessors.GetBoolList).ToArray();
        AlertLabels = Enumerable.Range(1, 5).Select(accessors.GetNamedStrings).ToArray();
        AlertCodes = new BoundValue<string[]>(accessors.ResolveAllNames);
        // Wraps an accessor method in a `ParametersCallback`; the settings, profile, display and
        // other elements further down follow the same pattern.
        MainBus = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ApplyOptions));
        IsBusPowered = new BoundValue<bool>(accessors.IsLoaded, accessors.SetLoaded, 1000);
        // `GetStationAt` receives 1 through 5, so `TimedChannels[i]` comes from index i + 1.
        TimedChannels = Enumerable.Range(1, 5).Select(accessors.GetStationAt).ToArray();
        // Unlike the neighbouring arrays, this range starts at 0 and has four items.
        // `GetBoolListFor` receives 0, 1, 2 and 3, and `TimedChannelFlags[i]` comes from index i.
        TimedChannelFlags = Enumerable.Range(0, 4).Select(accessors.GetBoolListFor).ToArray();
        // Builds one entry per value that `Enum.GetValues` returns for `TimePeriodEnum`.
        // `ToDictionary` throws `ArgumentException` if `PassThroughPeriod` yields the same key
        // twice, and that would abort the whole static constructor.
        ChannelsByPeriod = Enum.GetValues(typeof(Aircraft.TimePeriodEnum)).Cast<Aircraft.TimePeriodEnum>().ToDictionary(accessors.PassThroughPeriod, accessors.GetPeriodItems);
        // Four string bindings, each pairing a getter with a setter and passing no third argument.
        // The array order fixes which index reaches which pair, so reordering these lines changes
        // what `PeriodLabels[i]` means.
        PeriodLabels = new BoundValue<string>[]
        {
            new BoundValue<string>(accessors.ResolveHeader, accessors.ResetMode),
            new BoundValue<string>(accessors.ResolveFooter, accessors.ClearMode),
            new BoundValue<string>(accessors.GetDisplayName, accessors.SetModeOne),
            new BoundValue<string>(accessors.GetIconPath, accessors.SetModeThree)
        };
        IsStandby = new BoundValue<bool>(accessors.IsPowerOn, accessors.SetEnabled, 1000);
        IsTestMode = new BoundValue<bool>(accessors.IsMuted, accessors.SetMuted, 1000);
        PrimaryText = new BoundValue<string>(accessors.GetFrequencyText);
        SecondaryText = new BoundValue<string>(accessors.GetLabelText);
        IsLightOn = new BoundValue<bool>(accessors.IsActive, accessors.SetActive, 1000);
        Levels = new BoundValue<double[]>(accessors.SetLevels);
        Level = new BoundValue<double>(accessors.GetLevel, accessors.SetLevel, 1000);
        Airspeed = new BoundValue<double>(accessors.SetGain);
        Heading = new BoundValue<double>(accessors.GetRoundedFrequency, accessors.SetFrequency, 1000);
        NavNames = new BoundValue<string[]>(accessors.GetChannelNames);
        SettingsElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ApplySettings));
        DefaultProfileElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.LoadDefaultProfile));
        OptionsElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.SetOptions));
        PresetsElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.SetPresets));
        DisplayElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.RefreshDisplay));
        AudioFilterElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ApplyAudioFilter));
        ParametersElementA = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.HandleParametersA));
        ParametersElementB = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.HandleParametersB));
        StopToneElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.StopTone));
        ParametersElementC = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.HandleParametersC));
        WarningElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ShowWarning));
        // `Lookup` elements wrap this class's static `ResolveProvider` methods, while the
        // `ParametersCallback` elements around them wrap accessor methods. `EntryElement` is the
        // one `Lookup` whose delegate comes from the accessor.
        ProviderElementG = new XmlSerializableElement(new XmlSerializableElement.Lookup(ResolveProviderG));
        // These three private readiness bindings pair a check with an action method and, like
        // `PeriodLabels`, pass no third argument.
        _isCabinReady = new BoundValue<bool>(accessors.IsReady, accessors.Connect);
        _isGearReady = new BoundValue<bool>(accessors.IsConnected, accessors.Disconnect);
        _isRadioReady = new BoundValue<bool>(accessors.IsBusy, accessors.ResetBusy);
        // Only the five listed radio IDs get entries. `Cast` leaves the already typed values
        // unchanged, and `ToDictionary` keys each one by `ToRadioId`, throwing if two map to the
        // same key.
        RadioStates = new BeldaLor.RadioIDEnum[]
        {
            BeldaLor.RadioIDEnum.COM1,
            BeldaLor.RadioIDEnum.COM2,
            BeldaLor.RadioIDEnum.COM3,
            BeldaLor.RadioIDEnum.HF1,
            BeldaLor.RadioIDEnum.HF2
        }.Cast<BeldaLor.RadioIDEnum>().ToDictionary(accessors.ToRadioId, accessors.GetRadioState);
        ConfigureElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.Configure));
        StationNames = new BoundValue<string[]>(accessors.GetStationNames);
        ProviderElementC = new XmlSerializableElement(new XmlSerializableElement.Lookup(ResolveProviderC));
        ProviderElementB = new XmlSerializableElement(new XmlSerializableElement.Lookup(ResolveProviderB));
        StationsElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.UpdateStations));
        LabelsElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.UpdateLabels));
        EntryElement = new XmlSerializableElement(new XmlSerializableElement.Lookup(accessors.ResolveEntry));
        ProviderElementE = new XmlSerializableElement(new XmlSerializableElement.Lookup(ResolveProviderE));
        LoadPresetsElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.LoadPresets));
        SaveSettingsElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.SaveSettings));
        ProviderElementH = new XmlSerializableElement(new XmlSerializableElement.Lookup(ResolveProviderH));
        LayoutElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ApplyLayout));
        ThemeElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ApplyTheme));
        VersionText = new BoundValue<string>(accessors.GetVersionText);
        CommandElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ProcessCommand));
        InputElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.HandleInput));
        ProviderElementA = new XmlSerializableElement(new XmlSerializableElement.Lookup(ResolveProviderA));
        ChangeElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.NotifyChange));
        ForwardElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ForwardToHandler));
        DataElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ProcessData));
        ClearBufferElement = new XmlSerializableElement(new XmlSerializableElement.ParametersCallback(accessors.ClearBuffer));
        // From here on, the private fields come from this class's own resolve and create methods,
        // called in the order written. They run after every binding and element above is assigned,
        // so any of them that reads those fields sees them already set.
        _valueZ = ResolveValueZ();
        _valueY = ResolveValueY();
        _writer = CreateWriter();
        _reader = CreateReader();
        _mapper = CreateMapper();
        _validator = CreateValidator();
        _loader = CreateLoader();
        _valueAl = ResolveValueAl();
        _valueTf = ResolveValueTf();
        _formatter = CreateFormatter();
        _resolver = CreateResolver();
        // The pending list starts empty and is the last field assigned.
        _pendingEntries = new List<LayoutEngine.ResolveResult>();
    }
}
