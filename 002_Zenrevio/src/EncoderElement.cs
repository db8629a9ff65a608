/*
 * Turns movements of a NumericUpDown bounded to -1..1 into signed integer deltas for a
 * DeltaHandler, acting as an encoder element of a device. In detented mode the control's whole
 * value is the delta. Otherwise the value is scaled by 1000 and compared with the last scaled
 * value. A jump wider than 1000 arms a short WinForms timer that quietly resets the control to
 * zero. The constructor also builds a five-state momentary switch when given an entity id, plus
 * pulse up and pulse down switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using AlteLin;

public class EncoderElement : DeviceElement
{
    private NumericUpDown numericUpDown;

    public DeltaHandler StepHandler;

    private MultiStateSwitch momentarySwitch;

    private MultiStateSwitch pulseUpSwitch;

    private MultiStateSwitch pulseDownSwitch;

    /// <summary>
    /// Last control value scaled by 1000, so it ranges -1000..1000; non-detented deltas are
    /// measured from it.
    /// </summary>
    private int lastValue;

    /// <summary>
    /// Set while this code itself writes numericUpDown.Value, so OnValueChanged ignores those
    /// writes instead of reporting them as movement.
    /// </summary>
    private bool suppressValueChanged;

    private bool lastDirectionUp;

    /// <summary>
    /// When true, each ValueChanged reports the raw value (-1, 0 or 1) as the delta; when false, it
    /// reports the change in thousandths.
    /// </summary>
    private bool detented;

	public bool Detented
	{
		get
		{
			return this.detented;
		}
		set
		{
			this.detented = value;
		}
	}

    /// <summary>
    /// The chained constructors all pass false for isManualOnly, so they build non-detented
    /// encoders.
    /// </summary>
    public EncoderElement(string funcName, ElementCategory config, EncoderElement.DeltaHandler changedFunc) : this(funcName, null, config, null, changedFunc, false) { }
    
    public EncoderElement(string funcName, GlobalEntityId monitoredEntityId, ElementCategory config, EncoderElement.DeltaHandler changedFunc) : this(funcName, monitoredEntityId, config, null, changedFunc, false) { }
    
	public EncoderElement(string funcName, ElementCategory config, GlobalEntityId momentaryEntityId, EncoderElement.DeltaHandler changedFunc) : this(funcName, null, config, momentaryEntityId, changedFunc, false) { }
    
    private DateTime lastChangeTime = DateTime.MinValue;
	
    public EncoderElement(string funcName, GlobalEntityId monitoredEntityId, ElementCategory config, GlobalEntityId momentaryEntityId, EncoderElement.DeltaHandler changedFunc, bool isManualOnly = false) : base(funcName, config, monitoredEntityId) 
	{
		this.numericUpDown = new NumericUpDown();
		this.numericUpDown.Minimum = -1;
		this.numericUpDown.Maximum = 1;
		this.numericUpDown.ValueChanged += this.OnValueChanged;
        // isManualOnly is what selects detented mode.
        this.Detented = isManualOnly;
        this.StepHandler = changedFunc;
		// The momentary switch exists only when an entity id is given; GetLabels returns its
		// labels.
		if (momentaryEntityId != null)
		{
			MultiStateSwitch momentary = new MultiStateSwitch(funcName + " momentary", momentaryEntityId, config, new string[]
			{
				"Center",
				"Up",
				"Down",
				"Up fast",
				"Down fast"
			});
			momentary.Category = new OutputCategory?(OutputCategory.Encoders);
			this.momentarySwitch = momentary;
		}
		MultiStateSwitch pulseUp;
		MultiStateSwitch pulseDown;
		pulseUp = new MultiStateSwitch(funcName + " pulse up", config, new string[]
		{
			"Off",
			"On"
		});
		pulseDown = new MultiStateSwitch(funcName + " pulse down", config, new string[]
		{
			"Off",
			"On"
		});
		pulseUp.Category = (pulseDown.Category = new OutputCategory?(OutputCategory.Encoders));
		this.pulseUpSwitch = pulseUp;
		this.pulseDownSwitch = pulseDown;
	}

    private void OnValueChanged(object sender, EventArgs e)
	{
		if (this.suppressValueChanged)
		{
			return;
		}
		int num;
		if (this.detented)
		{
			num = (int)this.numericUpDown.Value;
		}
		else
		{
			// Scale to thousandths: 0.25 becomes 250, and if lastValue is 0 the delta is 250 and
			// lastValue becomes 250.
			int num2 = (int)Math.Round(this.numericUpDown.Value * 1000m);
			if (num2 < -1000 || num2 > 1000)
			{
				// Clamp to -1..1 with the event muted so the correction does not re-enter this
				// handler; num2 keeps the unclamped reading.
				this.suppressValueChanged = true;
				this.numericUpDown.Value = Math.Max(-1, Math.Min(1, this.numericUpDown.Value));
				this.suppressValueChanged = false;
			}
			num = num2 - this.lastValue;
		}
		// No movement, so neither lastValue nor the handler is touched.
		if (num == 0)
		{
			return;
		}
		this.lastValue = (int)Math.Round(this.numericUpDown.Value * 1000m);
		// Only reachable in non-detented mode; for example, swinging from -1 (lastValue -1000) to
		// 1 gives 2000. The timer raises Tag on each tick, and the tick that finds 5 stops it and
		// zeroes the control and lastValue without raising a delta.
		if (Math.Abs(num) > 1000)
		{
			this.lastDirectionUp = (num > 0);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 1;
			timer.Tag = 0;
			timer.Tick += delegate(object timerSender, EventArgs timerArgs)
			{
				int num3 = (int)((Timer)timerSender).Tag;
				if (num3 >= 5)
				{
					((Timer)timerSender).Stop();
					this.suppressValueChanged = true;
					this.numericUpDown.Value = 0m;
					this.suppressValueChanged = false;
					this.lastValue = 0;
					return;
				}
				((Timer)timerSender).Tag = num3 + 1;
			};
			timer.Enabled = true;
		}
		int encoderDelta = num;
		// The handler still gets the delta when the timer was armed, so a large swing is reported
		// once before the reset.
		this.StepHandler(encoderDelta);
	}

    public override OutputCategory CreateSnapshot()
	{
		return OutputCategory.Encoders;
	}

    public override Control GetControl()
	{
		return this.numericUpDown;
	}

    public override IOElementType GetElementType()
	{
		return IOElementType.ENCODER;
	}

    /// <summary>
    /// Detented encoders expose no labels; others expose the momentary switch's labels, or none
    /// when it was not created.
    /// </summary>
    public override IEnumerable<string> GetLabels()
	{
		if (this.detented)
		{
			yield break;
		}
		if (this.momentarySwitch != null)
		{
			foreach (string text in this.momentarySwitch.GetLabels())
			{
				yield return text;
			}
		}
	}

    public override void Refresh()
	{
	}

    public void Step(int pageIndex)
	{
	}

    public delegate void DeltaHandler(int delta);
}
