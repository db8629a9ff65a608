/*
 * Builds the elevator and aileron trim controls in the flight controls group. There are four
 * three-position elevator trim switches, two per pilot seat. Every elevator switch change ends the
 * same way: TrimCommand is read and passed to SimulationHost.Current.SetElevatorTrim, so the
 * callback's own position arguments are not used. Aileron trim has a switch and a gauge whose
 * callbacks sit on one shared nested instance and are created once into static fields. TrimCommand
 * and the aileron change run handlers fetched from Module1.Invoke by an integer key.
 */
using System;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace Aircraft_Systems
{
	internal class TrimPanel
	{
		public TrimPanel()
		{
			// These fields are typed IAircraftSource, so MultiStateSwitch must implement that
			// interface for these assignments to compile.
			this.captainTrim1Switch = new MultiStateSwitch("Elevator trim CPT 1", EntityLookup.Find(GlobalEntityEnum.S_ELEV_TRIM), ControlGroups.FlightControls, new MultiStateSwitch.ChangeCallback(this.OnCaptainTrim1Changed), new string[]
			{
				"Center",
				"Up",
				"Down"
			});
			this.captainTrim2Switch = new MultiStateSwitch("Elevator trim CPT 2", EntityLookup.Find(GlobalEntityEnum.S_ELEV_TRIM2), ControlGroups.FlightControls, new MultiStateSwitch.ChangeCallback(this.OnCaptainTrim2Changed), new string[]
			{
				"Center",
				"Up",
				"Down"
			});
			this.firstOfficerTrim1Switch = new MultiStateSwitch("Elevator trim F/O 1", EntityLookup.Find(GlobalEntityEnum.S_ELEV_TRIM_FO), ControlGroups.FlightControls, new MultiStateSwitch.ChangeCallback(this.OnFirstOfficerTrim1Changed), new string[]
			{
				"Center",
				"Up",
				"Down"
			});
			this.firstOfficerTrim2Switch = new MultiStateSwitch("Elevator trim F/O 2", EntityLookup.Find(GlobalEntityEnum.S_ELEV_TRIM_FO2), ControlGroups.FlightControls, new MultiStateSwitch.ChangeCallback(this.OnFirstOfficerTrim2Changed), new string[]
			{
				"Center",
				"Up",
				"Down"
			});
			// The ?? caches the callback: the first TrimPanel creates the delegate into
			// AileronSetter, and any later panel reuses it. The switch itself is not kept in a
			// field.
			new MultiStateSwitch("Aileron trim", EntityLookup.Find(GlobalEntityEnum.S_AILERON_TRIM), ControlGroups.FlightControls, TrimPanel.AileronTrimHandlers.AileronSetter ?? (TrimPanel.AileronTrimHandlers.AileronSetter = new MultiStateSwitch.ChangeCallback(TrimPanel.AileronTrimHandlers.Instance.OnAileronTrimChanged)), new string[]
			{
				"Center",
				"Left",
				"Right"
			});
			// AileronGaugeGetter is cached the same way as AileronSetter. The format string shows
			// one decimal place.
			new Gauge("Aileron trim gauge", ControlGroups.FlightControls, "{0:0.0} degrees", TrimPanel.AileronTrimHandlers.AileronGaugeGetter ?? (TrimPanel.AileronTrimHandlers.AileronGaugeGetter = new Gauge.ValueReader(TrimPanel.AileronTrimHandlers.Instance.ReadNegatedAileron)), new int[]
			{
				-1,
				0,
				1
			});
		}

		/// <summary>
		/// It is recomputed on every read and never cached, so each elevator callback gets a fresh
		/// value.
		/// </summary>
		private int TrimCommand
		{
			get
			{
				try
				{
					return ((TrimPanel.TrimValueGetter)Module1.Invoke.Invoke(3243))(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// All four elevator handlers are identical. Any change on any switch, in either direction,
		/// resends the whole TrimCommand rather than a step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCaptainTrim1Changed(int position, int previousPosition)
		{
			SimulationHost.Current.SetElevatorTrim(this.TrimCommand);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCaptainTrim2Changed(int position, int previousPosition)
		{
			SimulationHost.Current.SetElevatorTrim(this.TrimCommand);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFirstOfficerTrim1Changed(int position, int previousPosition)
		{
			SimulationHost.Current.SetElevatorTrim(this.TrimCommand);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFirstOfficerTrim2Changed(int position, int previousPosition)
		{
			SimulationHost.Current.SetElevatorTrim(this.TrimCommand);
		}

		/// <summary>
		/// The constructor does not assign primaryTrimSource or secondaryTrimSource, so they hold
		/// null until something sets them.
		/// </summary>
		private IAircraftSource primaryTrimSource;

		private IAircraftSource secondaryTrimSource;

		private IAircraftSource captainTrim1Switch;

		private IAircraftSource captainTrim2Switch;

		private IAircraftSource firstOfficerTrim1Switch;

		private IAircraftSource firstOfficerTrim2Switch;

		[Serializable]
		private sealed class AileronTrimHandlers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AileronTrimHandlers()
			{
			}

			/// <summary>
			/// Runs the fetched handler with this shared instance and both positions. Any exception
			/// is rethrown unchanged.
			/// </summary>
			internal void OnAileronTrimChanged(int position, int previousPosition)
			{
				try
				{
					((TrimPanel.AileronTrimHandlers.AileronTrimChangedHandler)Module1.Invoke.Invoke(3244))(this, position, previousPosition);
				}
				catch
				{
					throw;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal double ReadNegatedAileron()
			{
				// The sign is flipped, so a bridge value of 1.5 is shown on the gauge as "-1.5
				// degrees".
				return -AircraftBridge.Current.GetAileronTrim();
			}

			/// <summary>
			/// This single instance backs both static delegates, which TrimPanel's constructor
			/// fills on first use.
			/// </summary>
			public static readonly TrimPanel.AileronTrimHandlers Instance = new TrimPanel.AileronTrimHandlers();

			public static MultiStateSwitch.ChangeCallback AileronSetter;

			public static Gauge.ValueReader AileronGaugeGetter;

			private delegate void AileronTrimChangedHandler(TrimPanel.AileronTrimHandlers p0, int p1, int p2);
		}

		private delegate int TrimValueGetter(TrimPanel p0);
	}
}
