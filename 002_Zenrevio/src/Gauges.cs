/*
 * Keeps a numeric gauge value shown in a WinForms label and feeds it to a NumericalField through a
 * delegate that swaps in fixed values for some channel ids. SetValue only stores the value and
 * sets a change flag; Update later redraws once through OnInitialize and clears the flag.
 * ComputedGauge adds a Refresh path that computes, scales and clamps a value, then stores it under
 * a lock. GroupGauge adds a connection flag built from two base-class flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CyvoTor;
using AlteLin;
using Element = AlteLin.Element;

public partial class GaugeElement : DeviceElement {
    public static int DefaultLimit = 50;
    public static Element DefaultSource;

    public int[] ChannelIds;
    private Label label;
    private string format;
    /// <summary>
    /// Read by the getState delegate while IsPowered is true; subclasses may replace it after
    /// construction, as NumberedGauge does.
    /// </summary>
    protected ValueGetter valueSource;
    private double currentValue;
    private bool overridden;
    /// <summary>
    /// Set by SetValue and cleared by Update, so several SetValue calls between two Update calls
    /// cause one redraw.
    /// </summary>
    private bool changed;
    public string[] Labels;
    private Zentenor429Word zentenorWord;
    public string DisplayName;
    private double frameStep;
    private bool updateEnabled;

    public delegate void ValueChangedHandler(double oldValue, double newValue);
    public delegate double ValueGetter();

    public event ValueChangedHandler ValueChanged;

    /// <summary>
    /// Always true here; an override returning false makes getState report the stored value instead
    /// of calling valueSource.
    /// </summary>
    public virtual bool IsPowered
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Each shorter overload chains to the full constructor, filling localOnly with null and
    /// simFrameTicks with 1 when they are not given.
    /// </summary>
    public GaugeElement(String name, ElementCategory connect, String format, ValueGetter callback, params int[] ids) :
        this(name, connect, null, format, callback, ids)
    {
    }
    public GaugeElement(String name, ElementCategory connect, BeldaLor.GlobalEntityId globalOnly, String format, ValueGetter callback, params int[] ids) :
        this(name, connect, globalOnly, null, 1, format, callback, ids)
    {
    }
    public GaugeElement(String name, ElementCategory connect, BeldaLor.GlobalEntityId globalOnly, BeldaLor.GlobalEntityId localOnly, String format, ValueGetter callback, params int[] ids) :
        this(name, connect, globalOnly, localOnly, 1, format, callback, ids)
    {
    }

    public GaugeElement(String name, ElementCategory connect, BeldaLor.GlobalEntityId globalOnly, int simFrameTicks, String format, ValueGetter callback, params int[] ids) :
        this(name, connect, globalOnly, null, simFrameTicks, format, callback, ids)
    {
    }

    public GaugeElement(String name, ElementCategory connect, BeldaLor.GlobalEntityId globalOnly, BeldaLor.GlobalEntityId localOnly, int simFrameTicks, String format, ValueGetter callback, params int[] ids)
        : base(name, connect, globalOnly)
    {
        zentenorWord = new Zentenor429Word(100d, false);
        updateEnabled = true;
        // The NumericalField calls this delegate for its value and receives simFrameTicks through
        // the out parameter.
        NumericalField.BaseFactorGetter getState = delegate(out int lastUploadedValue)
        {
            lastUploadedValue = simFrameTicks;
            var measuredPressure = (IsPowered && valueSource != null)
                ? valueSource()
                : GetCurrentValue();
            // ids[0] is read each time the delegate runs, so a gauge built with no ids throws
            // IndexOutOfRangeException on the first read.
            if (ids[0] == 623 && !connection.readBool(641))
            {
                measuredPressure = 2450;
            }
            if (ids[0] == 941 && connection.readBool(940))
            {
                measuredPressure = 0;
            }
            // This check comes after the 623 and 941 overrides, so with GalbeRia null the result
            // is 0 whatever they set.
            if (GalbeRia == null)
            {
                return 0;
            }

            if (ids[0] == 964 && connection.readBool(963))
            {
                measuredPressure = 0;
            }
            else if (ids[0] == 966)
            {
                if (measuredPressure < 0.1)
                {
                    if (!connection.readBool(963))
                    {
                        measuredPressure = 2.8;
                    }
                }
            }

            return measuredPressure;
        };

        this.format = format;
        valueSource = callback;
        ChannelIds = ids;
        frameStep = simFrameTicks;
        label = new Label();
        label.Width = 200;
        label.AutoSize = false;
        label.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
        label.TextAlign = ContentAlignment.MiddleLeft;

        // The field starts at 0 and takes later values from getState.
        new NumericalField(name + " numerical", localOnly, connect, getState, 0d);
    }

    public bool Enabled { get; set; }
    /// <summary>
    /// The previous value is captured before storing so the ValueChanged handlers get both values;
    /// without handlers this acts like the one-argument overload.
    /// </summary>
    public void SetValue(double key, HardwareAddress hardwareAddress)
    {
        double oldValue = currentValue;
        this.SetValue(key);
        if (ValueChanged != null)
        {
            // The handler runs after SetValue and receives the previous value and the value just stored.
            ValueChanged(oldValue, key);
        }
    }

    /// <summary>
    /// Does not touch the label; the display changes on the next Update.
    /// </summary>
    public void SetValue(double value)
    {
        currentValue = value;
        changed = true;
    }

    public override OutputCategory CreateSnapshot()
    {
        return OutputCategory.Gauges;
    }

    public override void Update()
    {
        if (changed)
        {
            OnInitialize();
            changed = false;
        }
    }

    public override bool IsActive()
    {
        return overridden;
    }

    public override void OnInitialize()
    {
        UpdateGauge();
    }

    public override void Refresh()
    {
        UpdateGauge();
    }

    public override IOElementType GetElementType()
    {
        return IOElementType.GAUGE;
    }

    public override Control GetControl()
    {
        return label;
    }

    public double GetCurrentValue()
    {
        return currentValue;
    }

    public override void OnStart()
    {
        label.BackColor = SystemColors.Window;

        label.Text = "";
    }

    public override IEnumerable<string> GetLabels()
    {
        yield return "Value";
    }

    private bool HasAlarm
    {
        get
        {
            return hasBaseValid;
        }
    }

    public bool IsReady
    {
        get
        {
            return canReadExternalInputs;
        }
    }

    public bool Visible { get; set; }
}

public abstract partial class ComputedGauge : GaugeElement
{
    private PendingUpdate pendingUpdate;

    public ComputedGauge(String name, ElementCategory connect, BeldaLor.GlobalEntityId globalOnly, string format, ValueGetter callback, params int[] ids) :
        base(name, connect, globalOnly, format, callback, ids)
    { }

    public abstract double ComputeValue();
    public abstract double ScaleValue(double value);

    public virtual double Maximum { get { return 10; } }

    /// <summary>
    /// The result stays at the current value unless the new value differs by more than Maximum.
    /// With current 5 and Maximum 10, a new 12 keeps 5, while a new 20 gives 20. Max, min and round
    /// form one else-if chain, so rounding applies only when no bound was hit. For example, round
    /// 0.5 turns 3.3 into Math.Round(6.6) * 0.5 = 3.5.
    /// </summary>
    private double ClampValue(double newValue)
    {
        double num = GetCurrentValue();
        if (Math.Abs(num - newValue) > Maximum)
        {
            num = newValue;
        }
        if (max.HasValue && num > max.Value)
        {
            num = max.Value;
        }
        else if (min.HasValue && num < min.Value)
        {
            num = min.Value;
        }
        else if (round.HasValue)
        {
            num = Math.Round(num / round.Value) * round.Value;
        }
        return num;
    }

    private bool ProcessUpdate(double value, bool force, HardwareAddress hardwareAddress)
    {
        bool flag = false;
        // Clamping, comparing and storing happen under one lock on GalbeRia (or on this gauge
        // when GalbeRia is null), so they are not interleaved with other code locking that object.
        lock ((object)GalbeRia ?? this)
        {
            value = ClampValue(value);
            // When force is true the value is stored even if it equals the current one.
            if ((value != GetCurrentValue()) || force)
            {
                flag = true;
                // Only the overload that takes an address raises ValueChanged.
                if (hardwareAddress != null)
                {
                    SetValue(value, hardwareAddress);
                }
                else
                {
                    SetValue(value);
                }
            }
        }
        // Reports whether a value was stored.
        return flag;
    }

    internal void ApplyUpdate(double value, HardwareAddress hardwareAddress)
    {
        ProcessUpdate(value, false, hardwareAddress);
    }

    /// <summary>
    /// Replaces the base redraw: computes, scales and clamps a value, then stores it without
    /// raising ValueChanged. The label then redraws on the next Update through the change flag.
    /// </summary>
    public override void Refresh()
    {
        ProcessUpdate(ScaleValue(ComputeValue()), false, null);
    }

    private class PendingUpdate
    {
        internal HardwareAddress address;
        internal double value;

        public PendingUpdate(double value, HardwareAddress address)
        {
            this.value = value;
            this.address = address;
        }
    }
}

public partial class GroupGauge : GaugeElement
{
    public int ActiveIndex;
    private readonly Element[] sources;

    /// <summary>
    /// True only when both hasBaseValid and canReadExternalInputs, read through IsReady, are true.
    /// </summary>
    public virtual bool IsConnected
    {
        get
        {
            return hasBaseValid && IsReady;
        }
    }
}
