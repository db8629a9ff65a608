/*
 * Gives the rest of the program one place to read and drive simulator state. Most members pass
 * straight through to the Core object, and writable properties send their values back to it. A few
 * members work differently: FlapsPosition and IsMuted read fields of this class, and the option
 * flag, warning flags, view reset and hydraulic pressures come from static holders rather than
 * Core. Properties tagged with DataRef carry a dotted key and a description, which label them as
 * named data references.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BeldaLor;
using ObdeTro;

namespace Aircraft_Systems
{
	internal partial class AircraftBridge : IAircraftDataRefs, IValueStore
	{
		/// <summary>
		/// Asks Core for channel 0 as the default channel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal double GetDefaultChannelValue()
		{
			return this.Core.GetChannelValue(0);
		}

		/// <summary>
		/// Passes the pushback value unchanged to Core and does no range check here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPushback(int eu)
		{
			this.Core.SetPushback(eu);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPushbackTurn(int eu)
		{
			this.Core.SetPushbackTurn(eu);
		}

		/// <summary>
		/// Hands the caller's list reference to Core as it is, so any later changes the caller
		/// makes to that list are on the same object Core received.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOutOfSimEntities(List<GlobalEntityEnum> eu)
		{
			this.Core.SetOutOfSimEntities(eu);
		}

		/// <summary>
		/// Stored in this class's flapsPosition field rather than read from Core. The setter is
		/// private, so only code inside AircraftBridge can change the value.
		/// </summary>
		public byte FlapsPosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.flapsPosition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.flapsPosition = value;
			}
		}

		/// <summary>
		/// Both accessors go through Core, so a value written here is what Core reports on the next
		/// read.
		/// </summary>
		[DataRef("aircraft.speed.ias", "Airspeed in KTS")]
		public override double IndicatedAirspeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.IndicatedAirspeed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.Core.IndicatedAirspeed = value;
			}
		}

		/// <summary>
		/// Read-only and computed by GetMachReadout on this class. MachNumber below takes a
		/// separate path through Core.GetMachNumber.
		/// </summary>
		public override double MachReadout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.GetMachReadout();
			}
		}

		[DataRef("aircraft.speed.tas", "True airspeed in KTS")]
		public double TrueAirspeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetTrueAirspeed();
			}
		}

		[DataRef("aircraft.speed.mach", "Airspeed in mach")]
		public double MachNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetMachNumber();
			}
		}

		[DataRef("aircraft.temperature.tat", "TAT temperature")]
		public double TotalAirTemperature
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetTotalAirTemperature();
			}
		}

		/// <summary>
		/// Forwards a refresh request to Core and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshData()
		{
			this.Core.RefreshData();
		}

		[DataRef("environment.airpressure", "Outside air pressure in pascal")]
		public double AmbientPressure
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetAmbientPressure();
			}
		}

		[DataRef("environment.airtemperature", "Outside air temperature in kelvin")]
		public double AmbientTemperature
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetAmbientTemperature();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInitialized()
		{
			return this.Core.IsInitialized();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsConnected()
		{
			return this.Core.IsConnected();
		}

		/// <summary>
		/// Calls GetReading with index 0 and a true flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetPrimaryReading()
		{
			return this.GetReading(0, true);
		}

		[DataRef("aircraft.ground", "True if the aircraft is on the ground")]
		public override bool OnGround
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.IsOnGround();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsEngineRunning(int eu)
		{
			return this.Core.IsEngineRunning(eu);
		}

		[DataRef("aircraft.temperature.oat", "OAT temperature")]
		public double OutsideAirTemperature
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetOutsideAirTemperature();
			}
		}

		/// <summary>
		/// Reads through Core.GetAltitude and writes through Core.SetAltitude, so setting this
		/// property moves the altitude that Core holds.
		/// </summary>
		[DataRef("aircraft.altitude", "The true altitude of the aircraft in feet MSL")]
		public override double Altitude2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetAltitude();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.Core.SetAltitude(value);
			}
		}

		/// <summary>
		/// Uses Core's parameterless IsGearDown, whereas IsGearDownAt below passes an index.
		/// </summary>
		[DataRef("aircraft.gearDown", "True if the gear is down")]
		public override bool IsGearDown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.IsGearDown();
			}
		}

		/// <summary>
		/// Reads a static setting, so every bridge instance returns the same value whatever its
		/// Core reports.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsOptionEnabled()
		{
			return SharedConstants.Options.IsEnabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetHoldState(bool eu)
		{
			this.Core.SetHoldState(eu);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsSystemActive(int eu)
		{
			return this.Core.IsSystemActive(eu);
		}

		/// <summary>
		/// Same as IsSystemActive(int) with the index fixed at 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsSystemActive()
		{
			return this.Core.IsSystemActive(0);
		}

		/// <summary>
		/// Calls the indexed overload of Core.IsGearDown for the given position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsGearDownAt(int eu)
		{
			return this.Core.IsGearDown(eu);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyText(string eu)
		{
			this.Core.ApplyText(eu);
		}

		[DataRef("aircraft.latitude", "The true latitude of the position of the aircraft in the world")]
		public override double Latitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetLatitude();
			}
		}

		[DataRef("aircraft.longitude", "The true longitude of the position of the aircraft in the world")]
		public override double Longitude
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetLongitude();
			}
		}

		[DataRef("environment.wind.speed", "Windspeed around the aircraft in KTS")]
		public double WindSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetWindSpeed();
			}
		}

		[DataRef("environment.wind.heading", "Magnetic heading of wind around the aircraft")]
		public double WindHeading
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetWindHeading();
			}
		}

		[DataRef("aircraft.verticalspeed", "The vertical speed of the aircraft in feet/min")]
		public override double VerticalSpeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.GetVerticalSpeed();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFirstSelector(bool eu)
		{
			this.Core.SetFirstSelector(eu);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSecondSelector(bool eu)
		{
			this.Core.SetSecondSelector(eu);
		}

		/// <summary>
		/// Returns the array produced by WarningConstants and does not consult Core.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool[] GetWarningFlags()
		{
			return WarningConstants.GetWarningFlags();
		}

		/// <summary>
		/// Engine index 0; the DataRef label calls it the left engine.
		/// </summary>
		[DataRef("aircraft.engine1.running", "True is left engine is running")]
		public bool LeftEngineRunning
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.IsEngineRunning(0);
			}
		}

		/// <summary>
		/// Engine index 1; the DataRef label calls it the right engine.
		/// </summary>
		[DataRef("aircraft.engine2.running", "True is right engine is running")]
		public bool RightEngineRunning
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.IsEngineRunning(1);
			}
		}

		/// <summary>
		/// Resets the view through the static CameraConstants.Default instead of through Core.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetView()
		{
			CameraConstants.Default.ResetView();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsItemActive(int eu)
		{
			return this.Core.IsItemActive(eu);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetViewIndex(int eu)
		{
			this.Core.SetViewIndex(eu);
		}

		/// <summary>
		/// Forwards to Core.SetCameraPov, which has a different name from this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCameraView(CameraPOV eu)
		{
			this.Core.SetCameraPov(eu);
		}

		/// <summary>
		/// Read-only, and returns this class's muted field rather than asking Core.
		/// </summary>
		[DataRef("simulator.mute", "Control for muting GalbeRiaAudio instances")]
		public bool IsMuted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.muted;
			}
		}

		/// <summary>
		/// Both the getter and the setter go to Core, so writing true or false changes Core's slew
		/// state directly.
		/// </summary>
		[DataRef("simulator.slew", "Control for freezing the position of the aircraft", EnumType = typeof(SlewControlType))]
		public bool IsSlewing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Core.IsSlewing();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.Core.SetSlewing(value);
			}
		}

		/// <summary>
		/// Passes the rate value to Core unchanged, with no bounds check here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRate(double eu)
		{
			this.Core.SetRate(eu);
		}

		/// <summary>
		/// Taken from the static HostInputs.Hydraulics holder rather than Core, so the value does
		/// not depend on this bridge's Core.
		/// </summary>
		[DataRef("aircraft.hidraulics.sysA.pressure", "Hydraulics system A pressure")]
		public int HydraulicPressureA
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return HostInputs.Hydraulics.SystemAPressure;
			}
		}

		/// <summary>
		/// Comes from the same static hydraulics holder as system A, reading its SystemBPressure
		/// value.
		/// </summary>
		[DataRef("aircraft.hidraulics.sysB.pressure", "Hydraulics system B pressure")]
		public int HydraulicPressureB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return HostInputs.Hydraulics.SystemBPressure;
			}
		}
	}
}
