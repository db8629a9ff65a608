/*
 * Declares one shared set of static fields on a partial class derived from HardwareRegistry: bound
 * bool, double and string values, keyed dictionaries, serializable XML elements, handler slots and
 * a list of resolve results. Every field is static, so all code using the class reads and writes
 * the same copy, and a change made through one reference is visible everywhere. No field is given
 * a value here. Each holds its type's default, which is null for these reference types, until code
 * assigns it, so readers should not assume a field is non-null before that.
 */
using System.Collections.Generic;

using GalbeRiaCommon;

public partial class SimDataDefinitions : HardwareRegistry
{
    /// <summary>
    /// Because it is internal, only code in the same assembly can reach this PageHandler. Because
    /// it is static, there is one host for the whole class, not one per instance.
    /// </summary>
    internal static PageHandler _engineHost;
    public static BoundValue<bool> IsAutoStart;
    public static BoundValue<bool> IsManualMode;
    public static BoundValue<bool> IsPowerOn;
    public static BoundValue<bool> IsBatteryOn;
    public static BoundValue<bool> IsApuRunning;
    public static BoundValue<bool> IsAuxiliaryOn;
    public static BoundValue<bool> IsGearDown;
    public static BoundValue<double> FuelQuantity;
    public static BoundValue<double> FuelFlow;
    /// <summary>
    /// Each of these binds a whole string[] as one value, so replacing the array swaps every name
    /// at once. The per-element BoundValue arrays further down work differently.
    /// </summary>
    public static BoundValue<string[]> FuelTankNames;
    public static BoundValue<string[]> PumpNames;
    public static BoundValue<string[]> ValveNames;
    public static BoundValue<string[]> SensorNames;
    public static BoundValue<bool[]> SensorStates;
    public static BoundValue<double> OilTemperature;
    public static BoundValue<double> OilPressure;
    public static BoundValue<double> HydraulicPressure;
    public static BoundValue<double> CabinPressure;
    public static BoundValue<double> CabinAltitude;
    public static BoundValue<bool> IsAlertActive;
    public static BoundValue<string[]> WarningMessages;
    public static BoundValue<string[]> CautionMessages;
    /// <summary>
    /// Private map from DoorFault to a bool binding. Dictionary keys are unique, so each fault has
    /// at most one flag, and reading an absent key through the indexer throws.
    /// </summary>
    private static Dictionary<DoorFault, BoundValue<bool>> ChannelFlags;
    /// <summary>
    /// An array of separate bindings, so each label can change on its own, and the array length
    /// fixes how many label slots exist.
    /// </summary>
    public static BoundValue<string>[] StatusLabels;
    public static BoundValue<bool>[] StatusFlags;
    public static BoundValue<string>[] AlertLabels;
    public static BoundValue<string[]> AlertCodes;
    public static XmlSerializableElement MainBus;
    public static BoundValue<bool> IsBusPowered;
    public static XmlSerializableElement[] TimedChannels;
    public static BoundValue<bool>[] TimedChannelFlags;
    /// <summary>
    /// Private map in which each Aircraft.TimePeriodEnum value maps to at most one element.
    /// </summary>
    private static Dictionary<Aircraft.TimePeriodEnum, XmlSerializableElement> ChannelsByPeriod;
    public static BoundValue<string>[] PeriodLabels;
    public static BoundValue<bool> IsStandby;
    public static BoundValue<bool> IsTestMode;
    public static BoundValue<string> PrimaryText;
    public static BoundValue<string> SecondaryText;
    public static BoundValue<bool> IsLightOn;
    public static BoundValue<double[]> OffsetValues;
    public static BoundValue<double> ReferenceValue;
    public static BoundValue<double> Airspeed;
    public static BoundValue<double> Heading;
    public static BoundValue<string[]> NavNames;
    /// <summary>
    /// Twelve section elements, held as separate named fields rather than an array, so code must
    /// refer to each one by name.
    /// </summary>
    public static XmlSerializableElement SectionElement1;
    public static XmlSerializableElement SectionElement2;
    public static XmlSerializableElement SectionElement3;
    public static XmlSerializableElement SectionElement4;
    public static XmlSerializableElement SectionElement5;
    public static XmlSerializableElement SectionElement6;
    public static XmlSerializableElement SectionElement7;
    public static XmlSerializableElement SectionElement8;
    public static XmlSerializableElement SectionElement9;
    public static XmlSerializableElement SectionElement10;
    public static XmlSerializableElement SectionElement11;
    public static XmlSerializableElement SectionElement12;
    private static BoundValue<bool> _isCabinReady;
    private static BoundValue<bool> _isGearReady;
    private static BoundValue<bool> _isRadioReady;
    /// <summary>
    /// Private map keyed by BeldaLor.RadioIDEnum, holding at most one bool binding per radio id.
    /// </summary>
    private static Dictionary<BeldaLor.RadioIDEnum, BoundValue<bool>> RadioStates;
    public static XmlSerializableElement ExtraElement;
    public static BoundValue<string[]> ExtraNames;
    public static XmlSerializableElement DetailElement1;
    public static XmlSerializableElement DetailElement2;
    public static XmlSerializableElement DetailElement3;
    public static XmlSerializableElement DetailElement4;
    public static XmlSerializableElement DetailElement5;
    public static XmlSerializableElement DetailElement6;
    public static XmlSerializableElement DetailElement7;
    public static XmlSerializableElement DetailElement8;
    public static XmlSerializableElement DetailElement9;
    public static XmlSerializableElement DetailElement10;
    public static XmlSerializableElement DetailElement11;
    public static BoundValue<string> VariantText;
    public static XmlSerializableElement OptionElement1;
    public static XmlSerializableElement OptionElement2;
    public static XmlSerializableElement OptionElement3;
    public static XmlSerializableElement OptionElement4;
    public static XmlSerializableElement OptionElement5;
    public static XmlSerializableElement OptionElement6;
    public static XmlSerializableElement OptionElement7;
    /// <summary>
    /// Eleven handler slots numbered 1 to 11. As static fields, each slot is shared by every user
    /// of the class.
    /// </summary>
    public static Handler ActionHandler1;
    public static Handler ActionHandler2;
    public static Handler ActionHandler3;
    public static Handler ActionHandler4;
    public static Handler ActionHandler5;
    public static Handler ActionHandler6;
    public static Handler ActionHandler7;
    public static Handler ActionHandler8;
    public static Handler ActionHandler9;
    public static Handler ActionHandler10;
    public static Handler ActionHandler11;
    /// <summary>
    /// Private list of LayoutEngine.ResolveResult entries. A List keeps insertion order and allows
    /// duplicate entries.
    /// </summary>
    private static List<LayoutEngine.ResolveResult> _pendingEntries;
}
