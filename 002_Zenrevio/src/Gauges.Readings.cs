// The members of the gauge classes that are in no source file: written from their callers.
using System;
using AlteLin;
using Element = AlteLin.Element;

public partial class GaugeElement
{
    /// <summary>
    /// The simulator's on/off channels the gauges check (channel number -> on). No file opens the
    /// link that would feed them, so every channel reads off.
    /// </summary>
    protected static GaugeChannels connection = new GaugeChannels();

    /// <summary>The running aircraft model; null until one runs, and then the gauges read 0.</summary>
    protected static AircraftController GalbeRia
    {
        get { return AircraftController.Instance; }
    }

    /// <summary>Whether the gauge's base reading is valid (HasAlarm, GroupGauge.IsConnected).</summary>
    protected bool hasBaseValid;

    /// <summary>Whether the gauge takes its value from outside inputs (IsReady).</summary>
    private bool canReadExternalInputs;

    /// <summary>Shows the current value in the gauge's label, in its format.</summary>
    private void UpdateGauge()
    {
        label.Text = string.Format(format, GetCurrentValue());
    }
}

/// <summary>The channel reader of GaugeElement.connection.</summary>
public class GaugeChannels
{
    public bool readBool(int channel)
    {
        return false;
    }
}

public abstract partial class ComputedGauge
{
    /// <summary>The limits ClampValue holds the value to, and the step it rounds to; null: none.</summary>
    protected double? max;
    protected double? min;
    protected int? round;
}

public partial class GroupGauge
{
    /// <summary>A gauge fed by a group of elements (its callers: oxygen, brake and fuel temperature gauges).</summary>
    public GroupGauge(string name, ElementCategory connect, BeldaLor.GlobalEntityId globalOnly, string format, Element[] sources, ValueGetter callback, params int[] ids)
        : base(name, connect, globalOnly, format, callback, ids)
    {
        this.sources = sources;
    }
}
