/*
 * Exposes the aircraft's QTG settings as properties, each tagged with a dotted PropertyMeta key
 * and a description. The settings cover reposition targets, pilot input guidance, weather,
 * throttle-quadrant inputs, engine quick start and an apply flag. Most reposition and guidance
 * properties pass values straight to and from a backing field, with no conversion or range check.
 * A few are read-only and only report a stored value. QuickStartEngines is write-only and triggers
 * a call instead of storing anything.
 */
using System.Runtime.CompilerServices;
using AlteLin;

	internal partial class Aircraft : AircraftController<IFlightSimulatorSession>, IQtgDataSource
	{
		/// <summary>
		/// Static, so one lock object is shared by every Aircraft instance rather than one per
		/// aircraft.
		/// </summary>
		private static object SyncLock = new object();

		/// <summary>
		/// The PropertyMeta key and description label each setting. The getter and setter only copy
		/// the field, so any int, including a negative or out-of-range heading, is stored as given.
		/// </summary>
		[PropertyMeta("QTG.reposition.Heading", "Heading(Magnetic) to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public int RepositionHeading
		{
			// NoInlining keeps every accessor a separate method call, so the JIT never folds it
			// into its caller. The same attribute is on every accessor in this class.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return heading;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				heading = value;
			}
		}

		[PropertyMeta("QTG.reposition.Speed", "Speed to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public int RepositionSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return speed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				speed = value;
			}
		}

		/// <summary>
		/// The getter and setter read and write the field named here unchanged.
		/// </summary>
		[PropertyMeta("QTG.reposition.VS", "Vertical speed to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public int RepositionVerticalSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _2J2SoX8qiTMBiJ48CFBkgMsHhay;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_2J2SoX8qiTMBiJ48CFBkgMsHhay = value;
			}
		}

		[PropertyMeta("QTG.reposition.Bank", "Bank to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public int RepositionBank
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bank;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				bank = value;
			}
		}

		[PropertyMeta("QTG.reposition.Pitch", "Pitch to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public int RepositionPitch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pitch;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pitch = value;
			}
		}

		/// <summary>
		/// Latitude and longitude are doubles, unlike the integer heading, speed, vertical speed,
		/// bank and pitch, so fractional degrees are kept.
		/// </summary>
		[PropertyMeta("QTG.reposition.Lat", "Latitude to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public double RepositionLatitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return latitude;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				latitude = value;
			}
		}

		[PropertyMeta("QTG.reposition.Lon", "Longitude to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public double RepositionLongitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return longitude;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				longitude = value;
			}
		}

		/// <summary>
		/// The ground flag is stored as given, without reference to the altitude or attitude values
		/// above.
		/// </summary>
		[PropertyMeta("QTG.reposition.OnGround", "On Ground status to be used by the QTG reposition", PropertyType = typeof(TimedStartupHook))]
		public bool RepositionOnGround
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return onGround;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				onGround = value;
			}
		}

		/// <summary>
		/// Enable and the three input values are independent fields. Turning guidance off leaves
		/// the last pitch, roll and yaw values in place.
		/// </summary>
		[PropertyMeta("QTG.PilotInputGuidance.Enable", "Enable or Disable pilot input guidance", PropertyType = typeof(TimedStartupHook))]
		public bool PilotInputGuidanceEnable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pilotGuidanceEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pilotGuidanceEnabled = value;
			}
		}

		/// <summary>
		/// Each guidance input is a double stored unchanged, so its sign and scale are whatever the
		/// caller supplies.
		/// </summary>
		[PropertyMeta("QTG.PilotInputGuidance.Pitch", "Pitch input required", PropertyType = typeof(TimedStartupHook))]
		public double PilotInputGuidancePitch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pilotPitchInput;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pilotPitchInput = value;
			}
		}

		[PropertyMeta("QTG.PilotInputGuidance.Roll", "Bank input required", PropertyType = typeof(TimedStartupHook))]
		public double PilotInputGuidanceRoll
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pilotRollInput;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pilotRollInput = value;
			}
		}

		[PropertyMeta("QTG.PilotInputGuidance.Yaw", "Rudder pedal input required", PropertyType = typeof(TimedStartupHook))]
		public double PilotInputGuidanceYaw
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pilotYawInput;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pilotYawInput = value;
			}
		}

		/// <summary>
		/// Only a getter is defined, so this property can report the stored string but cannot be
		/// assigned through it.
		/// </summary>
		[PropertyMeta("QTG.setWeather", "Sets FS weather using METAR string", PropertyType = typeof(TimedStartupHook))]
		public string Weather
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _dW8Dt9vGUeRMTYs6eLrcje0code;
			}
		}

		/// <summary>
		/// Read-only, like Weather: it returns the stored flag.
		/// </summary>
		[PropertyMeta("QTG.clearWeather", "Clears any FS weather", PropertyType = typeof(TimedStartupHook))]
		public bool ClearWeather
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return weatherCleared;
			}
		}

		/// <summary>
		/// Read-only: it returns the stored flag.
		/// </summary>
		[PropertyMeta("QTG.disableTQInputs", "Disable TQ inputs when connected to SolriRia", PropertyType = typeof(TimedStartupHook))]
		public bool DisableTqInputs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return tqInputsDisabled;
			}
		}

		/// <summary>
		/// Write-only with no backing field. Setting false does nothing, and each assignment of
		/// true makes the call again.
		/// </summary>
		[PropertyMeta("QTG.quickStartEngines", "Enable engine quick start", PropertyType = typeof(TimedStartupHook))]
		public bool QuickStartEngines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value)
				{
					_1IkrBo6GgFKJCEOhQ80Ds2GLYbVA();
				}
			}
		}

		/// <summary>
		/// Only a getter is defined here, returning the stored flag.
		/// </summary>
		[PropertyMeta("QTG.reposition.Apply", "Set this dataRef to true to call the repositioning command", PropertyType = typeof(TimedStartupHook))]
		public bool RepositionApply
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return repositionApplied;
			}
		}

		/// <summary>
		/// Explicit numbers pin each member's integer value, so casts to and from int stay the same
		/// if members are reordered.
		/// </summary>
		public enum TimePeriodEnum
		{
			Day = 0,
			Night = 1,
			Dusk = 2,
			Dawn = 3,
			Current = 4
		}

		/// <summary>
		/// Values are fixed at 0 to 2 for the same reason as TimePeriodEnum.
		/// </summary>
		public enum PositionMode
		{
			LatLon = 0,
			Attitude = 1,
			Altitude = 2
		}
	}
