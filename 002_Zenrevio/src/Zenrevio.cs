using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using BeldaLor;


public partial class InverterSystem : Element, IGeoCoordinates
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString2() { return "Inverter"; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    double IGeoCoordinates.GetLongitude() { return _longitude; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetLatitude() { return _latitude; }
    Element _input;
    Element _output;
    double _longitude;
    double _latitude;
    NetworkElement _failure;
    public NetworkElement Failure { [MethodImpl(MethodImplOptions.NoInlining)] get => _failure; [MethodImpl(MethodImplOptions.NoInlining)] private set => _failure = value; }
    /// <summary>
    /// Detaches the input from this element and this element from the output, then registers the
    /// failure entry and an "Ampere Inverter" field that reads GetAmperes.
    /// </summary>
    public InverterSystem(Element input, Element output, GlobalEntityId entityId = null)
    { _output = output; _input = input; RemoveChild(input); output.RemoveChild(this); Failure = new NetworkElement("Static inverter", entityId, new FaultCodes(new short[] { 24, 20 }), "Static inverter has failed and will not be able to provide AC power from the battery system. Crew should establish AC power source from a generator or external power.", "Static inverter", "Static inverter"); NotifyAnnotation(Failure); new NumericalField("Ampere Inverter", EntityKind.Default2, GetAmperes); }
}
public class FractionalFailure : Element, IGeoCoordinates
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    double IGeoCoordinates.GetLongitude() { return _longitude; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public double GetLatitude() { return _latitude; }
    Element _output;
    Element _input;
    double _longitude;
    double _latitude;
    int _denominator;
    double _fraction;
    /// <summary>
    /// Denominator must be non-zero; integer division is avoided by casting first, so 1 of 4 gives
    /// a fraction of 0.25 rather than 0.
    /// </summary>
    public FractionalFailure(Element input, Element output, string name, int numerator, int denominator) : base(name)
    { RemoveChild(input); output.RemoveChild(this); _input = input; _output = output; _denominator = denominator; _fraction = (double)numerator / denominator; }
}
public class ElectricalDevice : Element
{
    public delegate bool ClosedTest();
    protected ClosedTest ClosedCheck;
    protected Element Node;
    public ElectricalDevice(string name, ClosedTest closedCheck) : this(name, null, closedCheck) { } protected string DisplayName = "";
    public ElectricalDevice(string name, Element node, ClosedTest closedCheck) : base(name) { ClosedCheck = closedCheck; Node = node; }
}
public class CircuitSwitch : ElectricalDevice, IGlobalEntity
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetId() { return _switch.GetId(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EntityKind GetKind() { return _switch.GetKind(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetName() { return _switch.GetName(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    bool IsSwitchClosed() { return IsEnabled(); }
    MultiStateSwitch _switch;
    EntityKind _kind;
    /// <summary>
    /// The inner switch has the two states "Open" and "Closed" and is marked bypassed and
    /// read-only; identity calls are forwarded to it.
    /// </summary>
    public CircuitSwitch(string name, GlobalEntityId entityId, EntityKind kind, Element node, ClosedTest closedCheck) : base(name, node, closedCheck) { _switch = new MultiStateSwitch(name + " Switch", entityId, kind, new string[] { "Open", "Closed" }); _switch.IsBypassed = true; _switch.IsReadOnly = true; DisplayName = name; _kind = kind; }
}
public partial class FailureSet
{
    public static FailureSource DefaultSource;
    private static FailureHandler _addedHandlers;
    private static FailureHandler _removedHandlers;
    private static FailureHandler _changedHandlers;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IEnumerable<FailureSet> GetAll() { return _allSets; }

    public delegate void FailureHandler(FailureSet failure);
    public static FailureFilter Filter = null;
    private static int _counter = 0;
    private static List<FailureSet> _allSets = new List<FailureSet>();
    public static Queue<FailureSet> PendingSets = new Queue<FailureSet>();
    public delegate bool FailureFilter(FailureSet failure);
    public DateTime ExpiresAt = DateTime.MinValue;
    public List<NetworkElement> Failures = new List<NetworkElement>();
    public FailureSet() { }
    /// <summary>
    /// Keys are read in dictionary order, and an empty value skips its key entirely, so "ias" with
    /// "" sets no limit.
    /// </summary>
    public FailureSet(Dictionary<string, string> options)
    {
        // With "random" present, registered failure keys given as option names are not added, but
        // the "failures" list is still read.
        RandomEnabled = options.ContainsKey("random");
        if (RandomEnabled) { Failures.Add(NetworkElement.FromProperty(FailureCategory.RANDOM)); }
        foreach (string key in options.Keys)
        {
            string value = options[key];
            if (value != "")
            {
                // int.Parse throws on non-numeric or overflowing text, which aborts the whole set.
                if (key == "ias") { IasLimit = int.Parse(value); }
                else if (key == "alt") { AltLimit = int.Parse(value); }
                else if (key == "altb") { AltBLimit = int.Parse(value); }
                else if (key == "min") { ExpiresAt = DateTime.Now.AddMinutes(double.Parse(value, CultureInfo.InvariantCulture)); }
                else if (!RandomEnabled && NetworkElement.IsRegistered(key)) { Failures.Add(NetworkElement.GetByKey(key)); }
                else if (key == "failures")
                {
                    // Entries are trimmed and unknown keys are dropped, so "a, b,,x" adds only the
                    // keys that resolve; duplicates are added again.
                    foreach (string failureKey in value.Split(','))
                    {
                        NetworkElement failure = NetworkElement.GetByKey(failureKey.Trim());
                        if (failure != null) { Failures.Add(failure); }
                    }
                }
            }
        }
        // A set with no failures is never announced, even if limits or an expiry were given.
        if (Failures.Count > 0) { Notify(); }
    }
    /// <summary>
    /// The element text is looked up with FindByKey, and nothing is announced when no failure
    /// matches.
    /// </summary>
    public FailureSet(XElement element)
    { NetworkElement failure = NetworkElement.FindByKey(element.Value); if (failure != null) { Failures.Add(failure); Notify(); } }
    public FailureSet(NetworkElement failure) { IsSingle = true; Failures.Add(failure); Notify(); }
    public int? IasLimit;
    public int? AltLimit;
    public int? AltBLimit;
    public bool RandomEnabled = false;
    public bool IsSingle = false;
    public bool IsForced = false;
    public int Priority = 0;
}
