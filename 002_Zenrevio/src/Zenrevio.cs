/*
 * Models parts of an electrical network as Element subclasses. The inverter and the fractional
 * failure each link an input and an output element: their constructors remove the input from their
 * own children and remove themselves from the output's children before keeping both ends. The
 * circuit switch takes its identity from an inner two-state switch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using BeldaLor;
using AlteLin;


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
    /// On creation the inverter also registers a failure annotation through NotifyAnnotation and
    /// builds an "Ampere Inverter" numeric field that reads GetAmperes.
    /// </summary>
    public InverterSystem(Element input, Element output, GlobalEntityId entityId = null)
    { _output = output; _input = input; RemoveChild(input); output.RemoveChild(this); Failure = new NetworkElement("Static inverter", entityId, new CyvoTor.ATA(new short[] { 24, 20 }), "Static inverter has failed and will not be able to provide AC power from the battery system. Crew should establish AC power source from a generator or external power.", "Static inverter", "Static inverter"); NotifyAnnotation(Failure); new NumericalField("Ampere Inverter", ElementCategory.Default2, GetAmperes); }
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
    /// The cast makes the division floating point, so numerator 1 and denominator 3 give about
    /// 0.333 rather than 0. A denominator of zero gives infinity or NaN and throws no exception.
    /// </summary>
    public FractionalFailure(Element input, Element output, string name, int numerator, int denominator) : base(name)
    { RemoveChild(input); output.RemoveChild(this); _input = input; _output = output; _denominator = denominator; _fraction = (double)numerator / denominator; }
}
public class ElectricalDevice : Element
{
    public delegate bool ClosedTest();
    protected ClosedTest ClosedCheck;
    protected Element Node;
    /// <summary>
    /// Passes a null node to the full constructor. DisplayName starts empty until a subclass sets
    /// it.
    /// </summary>
    public ElectricalDevice(string name, ClosedTest closedCheck) : this(name, null, closedCheck) { } protected string DisplayName = "";
    public ElectricalDevice(string name, Element node, ClosedTest closedCheck) : base(name) { ClosedCheck = closedCheck; Node = node; }
}
public class CircuitSwitch : ElectricalDevice, INamedEntity
{
    /// <summary>
    /// Id, kind and name are forwarded to the inner switch, not to this element.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetId() { return _switch.GetId(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ElementCategory GetKind() { return _switch.GetKind(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetName() { return _switch.GetName(); }
    /// <summary>
    /// Reports IsEnabled and does not consult the ClosedCheck delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    bool IsSwitchClosed() { return IsEnabled(); }
    MultiStateSwitch _switch;
    ElementCategory _kind;
    /// <summary>
    /// The inner switch is named with a " Switch" suffix, has the states "Open" and "Closed", and
    /// is marked bypassed and read-only.
    /// </summary>
    public CircuitSwitch(string name, GlobalEntityId entityId, ElementCategory kind, Element node, ClosedTest closedCheck) : base(name, node, closedCheck) { _switch = new MultiStateSwitch(name + " Switch", entityId, kind, new string[] { "Open", "Closed" }); _switch.IsBypassed = true; _switch.IsReadOnly = true; DisplayName = name; _kind = kind; }
}
