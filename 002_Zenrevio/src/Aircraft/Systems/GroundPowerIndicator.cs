/*
 * Models the ground power connection, with the connected field as the single stored state behind
 * IsConnected, Available and reads of GroundPower. Writes to GroundPower, Refresh, Evaluate,
 * GetMinValue, ApplySwitch and the light's state are each resolved as a delegate fetched from
 * Module1.Invoke by number. The constructor registers the data ref attributes, builds the
 * two-position ground call switch, applies the start-up setting, and then creates the blue
 * availability light that pulls its state from GetIndicatorState.
 */
using System;
using ObdeTro;
using BeldaLor;

namespace Aircraft_Systems
{
	class GroundPowerIndicator : EntityBinding, IChargeable
	{
		private bool IsConnected
		{
			get
			{
				return this.connected;
			}
			set
			{
				this.connected = value;
			}
		}

		internal bool Available
		{
			get
			{
				return this.IsConnected;
			}
		}

		/// <summary>
		/// Reads return the stored connected flag, but writes are handed to a delegate instead of
		/// being assigned here.
		/// </summary>
		[DataRefAttribute("groundservice.groundpower", "Electric ground service connection")]
		public bool GroundPower
		{
			get
			{
				return this.IsConnected;
			}
			set
			{
				((SetGroundPower)Module1.Invoke.Invoke(111))(this, value);
			}
		}

		public GroundPowerIndicator(AircraftBridge v) : base("GroundPower")
		{
			DataRefAttribute.Register(null, this);
			this.aircraft = v;
			this.GroundCall = new MultiStateSwitch("Ground call", EntityLookup.Get(GlobalEntityEnum.S_OH_GROUND_CALL), PanelGroup.Switch, new string[]
			{
				"Off",
				"On"
			});
			// Starts connected only when the cockpit setup item startUpGndPwr equals 1 and the
			// aircraft is on the ground. Otherwise the switch is applied with false.
			this.ApplySwitch(CockpitSetup2.Instance.GetItemValue(CockpitSetupItemsEnum.startUpGndPwr) == 1 && v.OnGround, false, "startUp");
			// The new light is not assigned to a field here. Its state is pulled on demand through
			// GetIndicatorState.
			new IndicatorLight("Grd Pwr available", "GRD POWER AVAILABLE", EntityLookup.Get(GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE), PanelGroup.Standard, this, new IndicatorLight.IndicatorStateProvider(this.GetIndicatorState), IndicatorColor.BLUE, false);
		}

		public override void Refresh()
		{
			((RefreshHandler)Module1.Invoke.Invoke(112))(this);
		}

		public override void Evaluate()
		{
			((EvaluateHandler)Module1.Invoke.Invoke(113))(this);
		}

		public override double GetLimit()
		{
			return 115.0;
		}

		public double GetMinValue()
		{
			return ((MinValueGetter)Module1.Invoke.Invoke(114))(this);
		}

		public double GetMaxValue()
		{
			// The maximum comes from GetRatedValue, not from a stored field.
			return this.GetRatedValue();
		}

		internal void ApplySwitch(bool v, bool w, string x)
		{
			((ApplySwitchHandler)Module1.Invoke.Invoke(115))(this, v, w, x);
		}

		private CyvoTor.IndicatorState GetIndicatorState()
		{
			return ((ResolveStateHandler)Module1.Invoke.Invoke(116))(this);
		}

		internal IAircraftSource GroundCall;

		private bool connected;

		/// <summary>
		/// Both times start at DateTime.MinValue, before any connect or disconnect has been
		/// recorded.
		/// </summary>
		private DateTime connectTime = DateTime.MinValue;

		private DateTime disconnectTime = DateTime.MinValue;

		private AircraftBridge aircraft;

		internal bool Enabled = true;

		private delegate void SetGroundPower(GroundPowerIndicator p0, bool p1);

		private delegate void RefreshHandler(GroundPowerIndicator p0);

		private delegate void EvaluateHandler(GroundPowerIndicator p0);

		private delegate double MinValueGetter(GroundPowerIndicator p0);

		private delegate void ApplySwitchHandler(GroundPowerIndicator p0, bool p1, bool p2, string p3);

		private delegate CyvoTor.IndicatorState ResolveStateHandler(GroundPowerIndicator p0);
	}
}
