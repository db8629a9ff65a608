/*
 * Models one landing gear leg, chosen by index, and wires up its cockpit lamps and locks. The
 * constructor picks entity ids and a side name from the index, creates three lamps whose getters
 * poll this object, and builds an uplock and a downlock. Lamp states depend on leverPosition,
 * which SetLeverPosition, RefreshState and the optional manual-extension switch overwrite, and on
 * two aircraft flags. The position value drives IsUp, IsDown and the selector check.
 */
using BeldaLor;
using ObdeTro;
using System.Runtime.CompilerServices;

namespace AlteLin
{
	internal partial class LandingGear : Element
	{
		public LandingGear(Aircraft aircraft, int index) : base("Gear " + index)
		{
			this.gearIndex = index;
			// Index 0 maps to nose and 1 to right; any other value, including negative or 2 and
			// above, falls through to left, so index 5 gives the left entities.
			GlobalEntityEnum combinedLight = index == 0 ? GlobalEntityEnum.I_MIP_GEAR_NOSE : (index == 1 ? GlobalEntityEnum.I_MIP_GEAR_RIGHT : GlobalEntityEnum.I_MIP_GEAR_LEFT);
			GlobalEntityEnum downLight = index == 0 ? GlobalEntityEnum.I_MIP_GEAR_NOSE_DOWN : (index == 1 ? GlobalEntityEnum.I_MIP_GEAR_RIGHT_DOWN : GlobalEntityEnum.I_MIP_GEAR_LEFT_DOWN);
			GlobalEntityEnum transitLight = index == 0 ? GlobalEntityEnum.I_MIP_GEAR_NOSE_UNSAFE : (index == 1 ? GlobalEntityEnum.I_MIP_GEAR_RIGHT_UNSAFE : GlobalEntityEnum.I_MIP_GEAR_LEFT_UNSAFE);
			GlobalEntityEnum aftOverheadLight = index == 0 ? GlobalEntityEnum.I_OH_GEAR_NOSE_DOWN : (index == 1 ? GlobalEntityEnum.I_OH_GEAR_RIGHT_DOWN : GlobalEntityEnum.I_OH_GEAR_LEFT_DOWN);
			string side = index == 0 ? "nose" : (index == 1 ? "right" : "left");
			this.aircraft = aircraft;
			ElectricalSystem2 electrical = aircraft.ActiveMode;
			// Both this down lamp and the transit lamp also bind to the same combined entity, so
			// each side's combined light is fed by two lamps.
			new IndicatorLamp("Gear " + side, side.ToUpper() + "\nGEAR", EntityResolver.ToEntityId(downLight), ElementCategory._CPqSHIfLtgIx5vi71gka7mxh7Wb, electrical.Nodes[4], new IndicatorLamp.IndicatorStateGetter(this.GetLeverIndicator), IndicatorColor.GREEN).BindEntity(EntityResolver.ToEntityId(combinedLight), false);
			// Unlike the other two lamps, this one is given no electrical node.
			new IndicatorLamp("Gear " + side + " aft ovh", side.ToUpper() + "\nGEAR", EntityResolver.ToEntityId(aftOverheadLight), ElementCategory._CPqSHIfLtgIx5vi71gka7mxh7Wb, new IndicatorLamp.IndicatorStateGetter(this.GetGearUpIndicator), IndicatorColor.GREEN);
			new IndicatorLamp("Gear " + side + " transit", side.ToUpper() + "\nGEAR", EntityResolver.ToEntityId(transitLight), ElementCategory._CPqSHIfLtgIx5vi71gka7mxh7Wb, electrical.Nodes[1], new IndicatorLamp.IndicatorStateGetter(this.GetGearDownIndicator), IndicatorColor.RED).BindEntity(EntityResolver.ToEntityId(combinedLight), false);
			this.upLock = new GearLock(index, true);
			this.downLock = new GearLock(index, false);
			GlobalEntityEnum manualExtension = index == 0 ? GlobalEntityEnum.S_GEAR_MANUAL_EXTENSION_NOSE : (index == 1 ? GlobalEntityEnum.S_GEAR_MANUAL_EXTENSION_RIGHT : GlobalEntityEnum.S_GEAR_MANUAL_EXTENSION_LEFT);
			// Without this flag no manual-extension switch exists, and leverPosition changes only
			// through SetLeverPosition or RefreshState.
			if (AircraftOptions.FeatureFlags._odXM3WUwlbYbzbvWKURhkmdg1EE)
			{
				new MultiStateSwitch(NativeStringExtensions.ToNativeFormat(side) + " gear manual extension", EntityResolver.ToEntityId(manualExtension), ElementCategory._CPqSHIfLtgIx5vi71gka7mxh7Wb, new MultiStateSwitch.StateChangedHandler(this.ApplyGearPosition), new string[]
				{
					"Normal",
					"Pulled"
				});
			}
		}

		/// <summary>
		/// Builds a new array on each call, with the uplock at index 0 and the downlock at index 1.
		/// </summary>
		internal GearLock[] Locks
		{
			get
			{
				return new GearLock[]
				{
					this.upLock,
					this.downLock
				};
			}
		}

		[DisplayText]
		public bool IsDown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Exact equality, so a position such as 0.999 reads as neither down nor up.
				return this.position == 1.0;
			}
		}

		[DisplayText]
		public bool IsUp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.position == 0.0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckUpLocked()
		{
			return this.IsUpLocked;
		}

		private bool IsTransiting
		{
			get
			{
				return this.position == 0.0;
			}
		}

		[DisplayText]
		private bool IsSelectorBlocked
		{
			get
			{
				// True for any position other than exactly 0.0, such as 0.5 or 1.0.
				return this.position != 0.0;
			}
		}

		public bool CanRetract()
		{
			return this.aircraft._cz20XQiEs0crCu2KYCadd3nMFqVf;
		}

		public void SetLeverPosition(GearControl.GearLeverPosition v)
		{
			this.leverPosition = v;
		}

		public void RefreshState()
		{
			// Resets the lever to UPLOCKED whatever its previous value was.
			this.leverPosition = GearControl.GearLeverPosition.UPLOCKED;
		}

		private CyvoTor.IndicatorState GetLeverIndicator()
		{
			// The checks run in order: UPLOCKED wins over both aircraft flags, and either flag
			// yields Changed before the VisibleValid default.
			if (this.leverPosition == GearControl.GearLeverPosition.UPLOCKED)
			{
				return CyvoTor.IndicatorState.VisibleInvalid;
			}
			if (this.aircraft._ZvXHbcCoOOsGhMM2I4zeIWzvWOI_ || this.aircraft._cz20XQiEs0crCu2KYCadd3nMFqVf)
			{
				return CyvoTor.IndicatorState.Changed;
			}
			return CyvoTor.IndicatorState.VisibleValid;
		}

		private CyvoTor.IndicatorState GetGearDownIndicator()
		{
			// Only DOWNTRANSIT gives VisibleValid; every other lever position gives
			// VisibleInvalid.
			if (this.leverPosition != GearControl.GearLeverPosition.DOWNTRANSIT)
			{
				return CyvoTor.IndicatorState.VisibleInvalid;
			}
			return CyvoTor.IndicatorState.VisibleValid;
		}

		/// <summary>
		/// v is not used; w 0 selects DOWNLOCKED and w 1 selects UPLOCKED, and any other value,
		/// such as 2, leaves the lever unchanged.
		/// </summary>
		private void ApplyGearPosition(int v, int w)
		{
			if (w == 0)
			{
				this.leverPosition = GearControl.GearLeverPosition.DOWNLOCKED;
				return;
			}
			if (w != 1)
			{
				return;
			}
			this.leverPosition = GearControl.GearLeverPosition.UPLOCKED;
		}

		private Aircraft aircraft;

		private int gearIndex;

		internal GearLock downLock;

		internal GearLock upLock;

		private double position;

		private GearControl.GearLeverPosition leverPosition;
	}
}
