/*
 * Groups the flight controls (elevator, aileron, rudder, auxiliary, parking brake) with dual-axis
 * tiller and toe-brake inputs, all built on one adapter. The members carrying ControlProperty are
 * registered with a prefix so they can be reached by name. Trim setters keep the written value in
 * a nullable pending field and forward it to the tiller input. Trim getters read back from the
 * controls' Trim objects instead. Reset calls ResetAxis on the three dual-axis inputs.
 */
using ObdeTro;

namespace AircraftSystems
{
	internal class FlightControls : AircraftSystem
	{
		public FlightControls(AircraftAdapter v)
		{
			// Registration receives the prefix and this instance, whose ControlProperty-attributed
			// members below carry the names.
			ControlPropertyAttribute.Register("aircraft.flightControls.", this);
			this.adapter = v;
			this.Elevator = new ElevatorControl(v);
			this.Aileron = new AileronControl(v);
			this.Rudder = new RudderControl(v);
			this.Auxiliary = new AuxiliaryControl(v);
			// Unlike the toe brakes, the tiller gets null for both optional entities and true for
			// the final flag.
			this.tiller = new DualAxisInput("Tiller", "Max left", "Max right", GlobalEntityEnum.A_FC_TILLER_CAPT, GlobalEntityEnum.A_FC_TILLER_FO, null, null, true);
			this.toeBrakeLeft = new DualAxisInput("Toebrake left", "Minimum", "Maximum", GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_CAPT, GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_FO, new GlobalEntityEnum?(GlobalEntityEnum.S_FC_TOEBRAKE_LEFT_CAPT), new GlobalEntityEnum?(GlobalEntityEnum.S_FC_TOEBRAKE_LEFT_FO), false);
			this.toeBrakeRight = new DualAxisInput("Toebrake right", "Minimum", "Maximum", GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_CAPT, GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_FO, new GlobalEntityEnum?(GlobalEntityEnum.S_FC_TOEBRAKE_RIGHT_CAPT), new GlobalEntityEnum?(GlobalEntityEnum.S_FC_TOEBRAKE_RIGHT_FO), false);
			this.ParkingBrake = new ParkingBrakeControl(v);
			AircraftSystem[] systems = v.Airframe.Systems;
			// Built over every airframe system and the panel at index 3; the binder instance is
			// not stored.
			new ControlBinder(systems, v.Airframe.Panels[3]);
		}

		public bool TillerAssigned
		{
			get
			{
				// True once the tiller has any assignment; Reset passes this to the tiller's
				// ResetAxis.
				return this.tiller.Assignment != null;
			}
		}

		/// <summary>
		/// The same value goes to both trims. For example, 0.5 sets both pending fields to 0.5 and
		/// calls tiller.SetTrimUnits(0.5) twice.
		/// </summary>
		public void ApplyInput(double v)
		{
			this.AileronTrimUnits = v;
			this.RudderTrimUnits = v;
		}

		public override void Reset()
		{
			this.tiller.ResetAxis(this.TillerAssigned);
			// The toe brake axes are reset with whether the aircraft has toe brakes available.
			this.toeBrakeLeft.ResetAxis(this.adapter.ToeBrakesAvailable == true);
			// Comparing with true makes anything other than a definite true count as unavailable.
			this.toeBrakeRight.ResetAxis(this.adapter.ToeBrakesAvailable == true);
		}

		internal RudderControl Rudder;

		internal AileronControl Aileron;

		internal ElevatorControl Elevator;

		internal AuxiliaryControl Auxiliary;

		private AircraftAdapter adapter;

		private DualAxisInput tiller;

		private DualAxisInput toeBrakeLeft;

		private DualAxisInput toeBrakeRight;

		/// <summary>
		/// Each pending field holds the last value written through its setter; null means nothing
		/// has been written.
		/// </summary>
		private double? pendingAileronTrimUnits;

		private double? pendingRudderTrimUnits;

		/// <summary>
		/// Holds 0.0 when a rudder trim reset is requested and null when the request is cleared.
		/// </summary>
		private double? pendingRudderTrimReset;

		public ParkingBrakeControl ParkingBrake;

		[ControlProperty("trim.elevator", "Elevator trim position (in radians)", ReadOnly = true)]
		public double ElevatorTrim
		{
			get
			{
				return this.adapter.GetTrueAirspeed();
			}
		}

		[ControlProperty("trim.elevator.units", "Elevator trim units", ReadOnly = true)]
		public double ElevatorTrimUnits
		{
			get
			{
				return this.adapter.GetFuelQuantity();
			}
		}

		[ControlProperty("trim.elevator.position", "Elevator trim control input: -1 to 1")]
		public double ElevatorTrimPosition
		{
			get
			{
				return this.adapter.GetStaticPressure();
			}
			set
			{
				this.adapter.SetStaticPressure(value);
			}
		}

		[ControlProperty("trim.aileron.units", "Aileron trim units")]
		public double AileronTrimUnits
		{
			get
			{
				// Reads Aileron.Trim.Units, not pendingAileronTrimUnits, so a read straight after
				// a write can still return the earlier units.
				return this.Aileron.Trim.Units;
			}
			set
			{
				this.pendingAileronTrimUnits = value;
				this.tiller.SetTrimUnits(value);
			}
		}

		[ControlProperty("trim.rudder.units", "Rudder trim units")]
		public double RudderTrimUnits
		{
			get
			{
				return this.Rudder.Trim.Units;
			}
			set
			{
				this.pendingRudderTrimUnits = value;
				this.tiller.SetTrimUnits(value);
			}
		}

		[ControlProperty("resetRudderTrim", "Control to reset Rudder Trim")]
		public bool ResetRudderTrim
		{
			get
			{
				return this.Rudder.Trim.ResetRequested;
			}
			set
			{
				// A true request stores 0.0 as the pending reset value, and a false one clears it
				// back to null.
				this.pendingRudderTrimReset = (value ? new double?(0.0) : null);
				this.tiller.SetTrimReset(value);
			}
		}

		[ControlProperty("resetAileronTrim", "Control to reset Aileron Trim")]
		public bool ResetAileronTrim
		{
			get
			{
				return this.Aileron.Trim.ResetRequested;
			}
			set
			{
				this.tiller.SetTrimReset(value);
			}
		}
	}
}
