/*
 * Models rudder trim, fuel pump, fuel temperature and scavenge pump parts of an aircraft as
 * EntityBinding objects that feed simulator controls, gauges and lamps. Constructors create
 * switches, gauges, annunciators and fault items and hand them callbacks into the owning object,
 * so reads from those controls come back through methods such as ReadTrim, GetGaugeValue and
 * GetLightState. Many members carry no logic of their own: they fetch a handler from
 * Module1.Invoke by an integer key, cast it to a private delegate type with the same signature and
 * call it with this instance. FuelPump links itself between a power source and a consumer when it
 * is built.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
	/// <summary>
	/// Rudder trim channel whose value range is fixed at -18 to 18 by the base constructor, with
	/// the trim gauge, encoder and OFF-flag annunciator all reading back through this instance.
	/// </summary>
	internal class RudderTrim : IndicatorBase
	{
		/// <summary>
		/// Stays null unless failures were enabled when the constructor ran, so any use must allow
		/// for null.
		/// </summary>
		private readonly CallbackObject transducerFault;

		private readonly EntityBinding gaugeSource;

		private double trimDegrees;

		private bool trimEnabled;

		private double encoderValue;

		/// <summary>
		/// Plain scaling of the base Value, e.g. a Value of 10 reads as 8.3 here.
		/// </summary>
		[ExposedAttribute]
		public double ScaledTrimDegrees
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Value * 0.83;
			}
		}

		[ExposedAttribute]
		public bool IsIndicatorOff
		{
			get
			{
                try {
                    // The result comes from the handler under key 178, cast to FlagGetter; if the
                    // stored object has any other delegate shape, the cast throws
                    // InvalidCastException.
                    return ((RudderTrim.FlagGetter)(object)Module1.Invoke.Invoke(178)).Invoke(this);
                } catch {
                    throw;
                }
            }
		}

		/// <summary>
		/// Get and set go to two separate handlers, so reading back after a set depends on both
		/// handlers agreeing on the stored state.
		/// </summary>
		public bool IsTrimEnabled
		{
			get
			{
                try {
                    return ((RudderTrim.EnabledGetter)(object)Module1.Invoke.Invoke(179)).Invoke(this);
                } catch {
                    throw;
                }
            }
			set
			{
                try {
                    ((RudderTrim.EnabledSetter)(object)Module1.Invoke.Invoke(180)).Invoke(this, value);
                } catch {
                    throw;
                }
            }
		}

		/// <summary>
		/// Each delegate type must match exactly the handler fetched for the member that uses it,
		/// taking the instance first and the member's own parameters after it.
		/// </summary>
		private delegate bool FlagGetter(RudderTrim p0);

		private delegate bool EnabledGetter(RudderTrim p0);

		private delegate void EnabledSetter(RudderTrim p0, bool p1);

		private delegate void RefreshHandler(RudderTrim p0);

		private delegate void ValueSetter(RudderTrim p0, double p1);

		private delegate double TrimReader(RudderTrim p0, out int p1);

		private delegate void EncoderSetter(RudderTrim p0, int p1);

		private delegate double EncoderGetter(RudderTrim p0);

		/// <summary>
		/// Fault and the data item are created only when failures are enabled; the switch, encoder,
		/// gauge and annunciator are always created.
		/// </summary>
		public RudderTrim(string name, EntityBinding source, EntityBinding gaugeSource)
			: base(name, source, -18, 18)
		{
			this.gaugeSource = gaugeSource;
			if (CacheRegistry.Instance.FailuresEnabled)
			{
				Fault = new CallbackObject("Rudder Trim Actuator fail", (BeldaLor.GlobalEntityId)null, new ActionScope(new short[1] { 27 }), "Rudder Trim Actuator failure.", "Rudder Trim", "Actuator", System.Array.Empty<ActionOption>());
				transducerFault = new CallbackObject("Rudder Trim Transducer fail", (BeldaLor.GlobalEntityId)null, new ActionScope(new short[1] { 27 }), "Rudder Trim Transducer failure.", "Rudder Trim", "Transducer", new ActionOption[1]);
				new NumericDataItem("Rudder trim value (degrees)", EntityLookup.Get(ObdeTro.GlobalEntityEnum.N_RUDDER_TRIM_DEGREES), ControlGroups.FlightControls, ReadTrim, 0.0);
			}
			// Three positions, indexed 0 Center, 1 Left, 2 Right in the order given.
			State = new MultiStateSwitch("Rudder trim", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_RUDDER_TRIM), ControlGroups.FlightControls, new string[3] { "Center", "Left", "Right" });
			// The encoder reports a change through SetEncoder as an integer delta.
			new EncoderIndicator("Rudder trim encoder", EntityLookup.Get(ObdeTro.GlobalEntityEnum.E_RUDDER_TRIM), ControlGroups.FlightControls, SetEncoder);
			// The gauge is enabled by gaugeSource power, not by the channel's own source.
			new RudderTrimGauge(gaugeSource, GetGaugeValue);
			// The lambda rereads IsIndicatorOff on every poll, so the flag follows the handler's
			// current answer.
			new Annunciator("Rudder trim indicator OFF Flag", ControlGroups.FlightControls, EntityLookup.Get(ObdeTro.GlobalEntityEnum.B_PED_RUDDER_TRIM_IND_OFF), () => IsIndicatorOff);
		}

		public override void Refresh()
		{
            try {
                ((RudderTrim.RefreshHandler)(object)Module1.Invoke.Invoke(181)).Invoke(this);
            } catch {
                throw;
            }
        }

		/// <summary>
		/// Value changes pass through this handler; ApplyValue below is the step that reaches the
		/// simulator.
		/// </summary>
		public override void SetValue(double value)
		{
            try {
                ((RudderTrim.ValueSetter)(object)Module1.Invoke.Invoke(182)).Invoke(this, value);
            } catch {
                throw;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ApplyValue(double value)
		{
			// Sends the value straight to the simulator with no clamping here, so a caller must
			// keep it in range.
			SimulationHost.Instance.SetRudderTrim(value);
		}

		/// <summary>
		/// Reader for the trim data item; the handler returns the trim value and fills state
		/// through the out parameter.
		/// </summary>
		private double ReadTrim(out int state)
		{
            try {
                return ((RudderTrim.TrimReader)(object)Module1.Invoke.Invoke(183)).Invoke(this, out state);
            } catch {
                throw;
            }
        }

		private void SetEncoder(int delta)
		{
            try {
                ((RudderTrim.EncoderSetter)(object)Module1.Invoke.Invoke(184)).Invoke(this, delta);
            } catch {
                throw;
            }
        }

		/// <summary>
		/// Supplies the value that the trim gauge displays.
		/// </summary>
		private double GetGaugeValue()
		{
            try {
                return ((RudderTrim.EncoderGetter)(object)Module1.Invoke.Invoke(185)).Invoke(this);
            } catch {
                throw;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool GetIndicatorOff()
		{
			return IsIndicatorOff;
		}

		/// <summary>
		/// Displays trim with one decimal, e.g. 4.27 shows as "4.3 degrees", using the marks -15,
		/// 0, 15 and 17 passed to the base.
		/// </summary>
		private class RudderTrimGauge : Gauge
		{
			private EntityBinding source;

			/// <summary>
			/// Always reports visible; power only decides IsEnabled.
			/// </summary>
			public virtual bool IsVisible
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return true;
				}
			}

			public RudderTrimGauge(EntityBinding source, Gauge.ValueReader reader)
				: base("Rudder trim gauge", ControlGroups.FlightControls, EntityLookup.Get(ObdeTro.GlobalEntityEnum.G_PED_RUDDER_TRIM), "{0:0.0} degrees", reader, new int[4] { -15, 0, 15, 17 })
			{
				this.source = source;
			}

			public override bool IsEnabled
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Throws NullReferenceException if the constructor was given a null source.
					return source.IsPowered();
				}
			}
		}
	}

	/// <summary>
	/// Indicator whose raw value and enabled state both come from handlers, with a fixed
	/// normalisation of the raw reading.
	/// </summary>
	internal class RudderTrimIndicator : Indicator
	{
		private Annunciator primaryFlag;

		private Annunciator secondaryFlag;

		private GaugeScale scale;

		public override bool IsEnabled
		{
			get
			{
                try {
                    return ((RudderTrimIndicator.EnabledGetter)(object)Module1.Invoke.Invoke(186)).Invoke(this);
                } catch {
                    throw;
                }
            }
		}

		public override double GetRawValue()
		{
            try {
                return ((RudderTrimIndicator.ValueGetter)(object)Module1.Invoke.Invoke(187)).Invoke(this);
            } catch {
                throw;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double ToNormalized(double raw)
		{
			// Maps a 0 to 255 reading onto 0 to 1, e.g. 127.5 gives 0.5; values outside 0 to 255
			// are not clamped.
			return raw / 255.0;
		}

		private delegate bool EnabledGetter(RudderTrimIndicator p0);

		private delegate double ValueGetter(RudderTrimIndicator p0);

		/// <summary>
		/// Holds the two flags for the handler behind GetValue.
		/// </summary>
		private sealed class IndicatorContext
		{
			public Annunciator primaryFlag;

			public Annunciator secondaryFlag;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IndicatorContext()
			{
			}

			internal double GetValue()
			{
                try {
                    return ((RudderTrimIndicator.IndicatorContext.ValueGetter)(object)Module1.Invoke.Invoke(188)).Invoke(this);
                } catch {
                    throw;
                }
            }

			private delegate double ValueGetter(RudderTrimIndicator.IndicatorContext p0);
		}
	}

	/// <summary>
	/// Common base for indicator channels: it stores the power source and an integer range, and
	/// leaves State and Fault to subclasses through protected setters.
	/// </summary>
	internal abstract class IndicatorBase : EntityBinding
	{
		private readonly EntityBinding source;

		private MultiStateSwitch stateSwitch;

		private CallbackObject fault;

		private int minimum;

		private int maximum;

		private double currentValue;

		public MultiStateSwitch State
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stateSwitch;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				stateSwitch = value;
			}
		}

		public CallbackObject Fault
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fault;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				fault = value;
			}
		}

		[ExposedAttribute]
		public double Value
		{
			// Returns the stored value directly, while writes go through a handler, so the two
			// need not match.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return currentValue;
			}
			set
			{
                try {
                    ((IndicatorBase.ValueSetter)(object)Module1.Invoke.Invoke(189)).Invoke(this, value);
                } catch {
                    throw;
                }
            }
		}

		public bool IsSourceAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Depends on a non-null source, because the constructor accepts whatever it is
				// given.
				return source.IsPowered();
			}
		}

		private delegate void ValueSetter(IndicatorBase p0, double p1);

		public IndicatorBase(string name, EntityBinding source, int minimum, int maximum)
			: base(name)
		{
			this.source = source;
			this.minimum = minimum;
			this.maximum = maximum;
		}

		public abstract void SetValue(double value);

		public abstract void ApplyValue(double value);
	}

	internal class FuelPump : EntityBinding
	{
		private int pumpRating;

		private MultiStateSwitch pumpSwitch;

		private DisarmSwitch lowPressureLight;

		private EntityBinding powerSource;

		private EntityBinding consumer;

		private int pumpIndex;

		private bool isRunning;

		private bool useAlternateSource;

		private bool isFaulted;

		private string pumpName;

		private AircraftBridge aircraft;

		private double pressure;

		private delegate void RefreshHandler(FuelPump p0);

		private delegate void ResetHandler(FuelPump p0);

		private delegate void FlowSetter(FuelPump p0, double p1);

		private delegate CyvoTor.IndicatorState IndicatorStateGetter(FuelPump p0);

		/// <summary>
		/// Builds the switch, fault and low-pressure light, then joins the power chain.
		/// </summary>
		public FuelPump(AircraftBridge aircraft, string pumpName, string systemName, ObdeTro.GlobalEntityEnum switchEntity, ObdeTro.GlobalEntityEnum lightEntity, EntityBinding powerSource, EntityBinding consumer, int pumpIndex, bool useAlternateSource)
		{
			this.aircraft = aircraft;
			this.powerSource = powerSource;
			this.consumer = consumer;
			this.pumpIndex = pumpIndex;
			this.pumpName = pumpName;
			this.useAlternateSource = useAlternateSource;
			// Pump index 1 is rated 7 and every other index 4, e.g. indexes 0 and 2 both give 4.
			pumpRating = ((pumpIndex == 1) ? 7 : 4);
			pumpSwitch = new MultiStateSwitch(pumpName, EntityLookup.Get(switchEntity), ControlGroups.Fuel, new string[2] { "Off", "On" });
			// Cold-and-dark lamp style maps to switch position 0 (Off) and Ready maps to position
			// 1 (On).
			LampController.RegisterState(LampController.LampStyle.ColdAndDark, pumpSwitch, 0);
			LampController.RegisterState(LampController.LampStyle.Ready, pumpSwitch, 1);
			AddFault(new CallbackObject(pumpName + " pump", (BeldaLor.GlobalEntityId)null, new ActionScope(new short[1] { 28 }), "The fuel pump has failed.", systemName, pumpName, new ActionOption[1]));
			// The light takes its power from light source 5 when the alternate source is chosen,
			// otherwise from source 0, and reads its state through GetLightState.
			lowPressureLight = new DisarmSwitch(pumpName + " LP", "LOW PRESSURE", EntityLookup.Get(lightEntity), ControlGroups.Fuel, aircraft.Electrical.LightSources[useAlternateSource ? 5 : 0], GetLightState, (WarningGroup)WarningLookup.Get(ZenreVio.warningGroupEnum.FUEL));
			// The pump draws on powerSource and then registers as a source of consumer, giving the
			// chain powerSource to pump to consumer.
			AddSource(powerSource);
			consumer.AddSource(this);
		}

		public override void Refresh()
		{
            try {
                ((FuelPump.RefreshHandler)(object)Module1.Invoke.Invoke(190)).Invoke(this);
            } catch {
                throw;
            }
        }

		public override void Reset()
		{
            try {
                ((FuelPump.ResetHandler)(object)Module1.Invoke.Invoke(191)).Invoke(this);
            } catch {
                throw;
            }
        }

		public void SetFlow(double flow)
		{
            try {
                ((FuelPump.FlowSetter)(object)Module1.Invoke.Invoke(192)).Invoke(this, flow);
            } catch {
                throw;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DisarmSwitch GetLowPressureLight()
		{
			return lowPressureLight;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetName()
		{
			return pumpName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFaulted()
		{
			return isFaulted;
		}

		private CyvoTor.IndicatorState GetLightState()
		{
            try {
                return ((FuelPump.IndicatorStateGetter)(object)Module1.Invoke.Invoke(193)).Invoke(this);
            } catch {
                throw;
            }
        }
	}

	internal class FuelTemperatureGauge : EntityBinding
	{
		private double targetTemperature;

		/// <summary>
		/// Starts as NaN so that it reads as unset rather than zero.
		/// </summary>
		public double Temperature = double.NaN;

		private delegate void RefreshHandler(FuelTemperatureGauge p0);

		private delegate double TemperatureReader(FuelTemperatureGauge p0);

		public FuelTemperatureGauge(AircraftBridge aircraft)
		{
			// Powered by gauge source 1 and shows whole degrees, e.g. 12.6 displays as "13 C",
			// against marks from -56 to 56.
			new PoweredGauge("Fuel Temperature", ControlGroups.Fuel, EntityLookup.Get(ObdeTro.GlobalEntityEnum.G_OH_FUEL_TEMP), "{0:0} C", new EntityBinding[1] { aircraft.Electrical.GaugeSources[1] }, GetTemperature, new int[5] { -56, -40, 0, 40, 56 });
		}

		public override void Refresh()
		{
            try {
                ((FuelTemperatureGauge.RefreshHandler)(object)Module1.Invoke.Invoke(194)).Invoke(this);
            } catch {
                throw;
            }
        }

		private double GetTemperature()
		{
            try {
                return ((FuelTemperatureGauge.TemperatureReader)(object)Module1.Invoke.Invoke(195)).Invoke(this);
            } catch {
                throw;
            }
        }
	}

	/// <summary>
	/// Extra fuel transfer stage tied to one FuelPump; the flow it receives is handled entirely by
	/// the handler behind ApplyFlow.
	/// </summary>
	internal class ScavengePump : EntityBinding
	{
		private const double TransferRate = 0.0416;

		private const double MaxQuantity = 1990.0;

		private readonly AircraftBridge aircraft;

		private readonly FuelPump pump;

		/// <summary>
		/// Keeps the aircraft and pump for that handler to use.
		/// </summary>
		internal ScavengePump(AircraftBridge aircraft, FuelPump pump)
			: base("Scavenge Pump")
		{
			this.aircraft = aircraft;
			this.pump = pump;
		}

		public override void ApplyFlow(double flow)
		{
            try {
                ((ScavengePump.ValueSetter)(object)Module1.Invoke.Invoke(196)).Invoke(this, flow);
            } catch {
                throw;
            }
        }

		private delegate void ValueSetter(ScavengePump p0, double p1);
	}
}
