/*
 * Models the ground power connection as a system with a connected flag, an overhead ground call
 * toggle and a blue GRD POWER AVAILABLE indicator. The constructor registers the instance with
 * ZentenorRegistry, then sets the starting state from the cockpit setup. The GroundPower setter,
 * Refresh, Tick, GetLatitude, SetState and the indicator callback each fetch a handler from
 * Module1.Invoke by number, cast it to the matching private delegate and pass this along. A bare
 * catch rethrows any exception unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using CyvoTor;
using ObdeTro;

namespace FlightSimBridge
{
	internal class GroundPowerIndicator : BaseSystem, IGeoPosition
	{
		private AircraftModel aircraft;

		internal IFlightIdentity groundCall;

		private bool connected;

		/// <summary>
		/// Private wrapper over connected; IsActive and the GroundPower getter both read the flag
		/// through it, so the two always report the same value.
		/// </summary>
		private bool Connected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return connected;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				connected = value;
			}
		}

		internal bool IsActive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Connected;
			}
		}

		[ZentenorRegistry("groundservice.groundpower", "Electric ground service connection")]
		public bool GroundPower
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Connected;
			}
			// Unlike the getter, the setter does not write connected itself; it hands the value to
			// the handler fetched as SetActiveHandler.
			set
			{
				try
				{
					((SetActiveHandler)Module1.Invoke.Invoke(118)).Invoke(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		private DateTime connectTime = DateTime.MinValue;

		private DateTime disconnectTime = DateTime.MinValue;

		internal bool isEnabled = true;

		public GroundPowerIndicator(AircraftModel model) : base("GroundPower")
		{
			ZentenorRegistry.Register(null, this);
			aircraft = model;
			groundCall = new ButtonControl("Ground call", EntityLookup.Resolve(GlobalEntityEnum.S_OH_GROUND_CALL), Availability.Toggle, new string[]
			{
				"Off",
				"On"
			});
			// Ground power starts connected only when the startUpGndPwr setup item equals 1 and
			// the aircraft is on the ground, so a setting of 1 while airborne gives false. The
			// call passes false for notify and tags the change with the source "startUp".
			SetState(CockpitSetup.Current.GetItem(CockpitSetupItemsEnum.startUpGndPwr) == 1 && model.IsOnGround, false, "startUp");
			// The indicator is given this as its owning system and GetIndicatorState as its state
			// callback.
			new SystemIndicator("Grd Pwr available", "GRD POWER AVAILABLE", EntityLookup.Resolve(GlobalEntityEnum.I_OH_GROUND_POWER_AVAILABLE), Availability.Inactive, this, new SystemIndicator.IndicatorStateGetter(GetIndicatorState), BeldaLor.IndicatorColor.BLUE, false);
		}

		public override void Refresh()
		{
			try
			{
				((RefreshHandler)Module1.Invoke.Invoke(119)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		public override void Tick()
		{
			try
			{
				((TickHandler)Module1.Invoke.Invoke(120)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// A fixed 115, whatever the connection state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double GetVoltage()
		{
			return 115d;
		}

		public double GetLatitude()
		{
			try
			{
				return ((ValueHandler)Module1.Invoke.Invoke(121)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Forwards to GetReferenceLongitude, while latitude goes through a fetched handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetLongitude()
		{
			return GetReferenceLongitude();
		}

		internal void SetState(bool active, bool notify, string source)
		{
			try
			{
				((SetStateHandler)Module1.Invoke.Invoke(122)).Invoke(this, active, notify, source);
			}
			catch
			{
				throw;
			}
		}

		private IndicatorState GetIndicatorState()
		{
			try
			{
				return ((IndicatorStateGetter)Module1.Invoke.Invoke(123)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		private delegate void SetActiveHandler(GroundPowerIndicator instance, bool value);

		private delegate void RefreshHandler(GroundPowerIndicator instance);

		private delegate void TickHandler(GroundPowerIndicator instance);

		private delegate double ValueHandler(GroundPowerIndicator instance);

		private delegate void SetStateHandler(GroundPowerIndicator instance, bool active, bool notify, string source);

		private delegate IndicatorState IndicatorStateGetter(GroundPowerIndicator instance);
	}
}
