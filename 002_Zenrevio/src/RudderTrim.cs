/*
 * Rudder trim control with a range of -18 to 18 degrees. Its constructor creates the actuator and
 * transducer faults and a degree readout only when failures are enabled. It always creates the
 * trim switch, encoder, gauge and OFF flag, and each of them calls back into this instance.
 * ApplyValue forwards a value to the default session host as its second double value.
 */
using ObdeTro;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class RudderTrim : ControlBase
{
    private readonly NetworkElement transducerFault;

	private readonly Element gaugeOwner;

    private double trimDegrees;

    private bool trimEnabled;

    private double encoderPosition;

	[DisplayText]
	public bool TrimEnabled
	{
		get
		{
			return trimEnabled;
		}
	}

	public RudderTrim(string v, Element w, Element x)
		: base(v, w, -18, 18)
	{
        // These tuning values replace the base defaults of 1.0.
        SmoothingFactor = 0.58;
        DeadbandLimit = 0.83;
		gaugeOwner = x;
		// When this flag is false, ActuatorFault and transducerFault stay null and no degree
		// readout is created.
		if (AircraftOptions.FeatureFlags.FailuresEnabled)
		{
			ActuatorFault = new NetworkElement("Rudder Trim Actuator fail", EntityResolver.ToEntityId(GlobalEntityEnum.F_RUDDER_TRIM_ACTUATOR), new CyvoTor.ATA(27), "Rudder Trim Actuator failure.", "Rudder Trim", "Actuator");
            transducerFault = new NetworkElement("Rudder Trim Transducer fail", EntityResolver.ToEntityId(GlobalEntityEnum.F_RUDDER_TRIM_TRANSDUCER), new CyvoTor.ATA(27), "Rudder Trim Transducer failure.", "Rudder Trim", "Transducer", new FailureOption[1]);
            new NumericalField("Rudder trim value (degrees)", EntityResolver.ToEntityId(GlobalEntityEnum.N_RUDDER_TRIM_DEGREES), ElementCategory.FlightControls, ReadTrimDegrees, 0.0);
		}

		TrimPosition = new MultiStateSwitch("Rudder trim", EntityResolver.ToEntityId(GlobalEntityEnum.S_RUDDER_TRIM), ElementCategory.FlightControls, "Center", "Left", "Right");

        // No reference to the encoder is kept; the WriteEncoder callback is what ties it to this
        // instance.
        new EncoderElement("Rudder trim encoder", EntityResolver.ToEntityId(GlobalEntityEnum.E_RUDDER_TRIM), ElementCategory.FlightControls, WriteEncoder);

        // The gauge takes its power from x, the gauge owner, not from the control owner w.
        new RudderTrimGauge(x, ComputeGaugeValue);

        // The OFF flag reports the trimEnabled field through GetTrimEnabled.
        new GateElement("Rudder trim indicator OFF Flag", ElementCategory.FlightControls, EntityResolver.ToEntityId(GlobalEntityEnum.B_PED_RUDDER_TRIM_IND_OFF), GetTrimEnabled);
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
    public override void ApplyValue(double v)
	{
		McpSessionHost.DefaultInstance.SetSecondDoubleValue(v);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
	private bool GetTrimEnabled()
	{
		return TrimEnabled;
	}

	private class RudderTrimGauge : GaugeElement
	{
		private Element owner;

		public virtual bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
		
		public RudderTrimGauge(Element v, GaugeElement.ValueGetter w)
			: base("Rudder trim gauge", ElementCategory.FlightControls, EntityResolver.ToEntityId(GlobalEntityEnum.G_PED_RUDDER_TRIM), "{0:0.0} degrees", w, -15, 0, 15, 17)
		{
			owner = v;
		}
		
		public override bool IsPowered
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The gauge counts as powered only while its owner is enabled, whereas IsAvailable
				// always returns true.
				return owner.IsEnabled();
			}
		}
	}
}
