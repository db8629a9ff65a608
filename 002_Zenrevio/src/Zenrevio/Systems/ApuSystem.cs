/*
 * Models the auxiliary power unit as an element that holds its rpm, EGT, start, stop and running
 * flags and its position. The constructor wires in the supply, child and aux elements. It also
 * builds the three-position APU switch and registers the fault annotation. The indicator lamps,
 * EGT gauge and gate elements it creates do not store state: each is given a delegate that reads
 * this instance's fields whenever it is queried, so changing a field is enough to update every
 * display.
 */
using System.Runtime.CompilerServices;
using AlteLin;
using Electrical;
using ElementDefaults = global::ElementCategory;
using ActivityScope = CyvoTor.ATA;
using System.Runtime.Versioning;

namespace ZenreVio.Systems
{
	internal partial class ApuSystem : Element, IGeoCoordinates
	{
		/// <summary>
		/// Read through GetRpm and compared against a fixed threshold in IsLowRpm.
		/// </summary>
		private double rpm;

		private double egt;

		internal bool isStarting;

		internal bool isStopping;

		/// <summary>
		/// IsEnabled returns this flag, so the element's enabled state and the "APU running" gate
		/// both follow it.
		/// </summary>
		internal bool running;

		private Element supplyElement;

		private Element childElement;

		private Element auxElement;

		private MultiStateSwitch apuSwitch;

		private MultiStateSwitch externalSwitch;

		private IndicatorLamp lowOilPressureLamp;

		private double latitude;

		private double longitude;

		private ApuMaintenanceMenu bleedState;

		private double phaseTimer;

		private CalibrationTable egtCurve;

		public double Egt
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return egt;
			}
		}

		public ApuMaintenanceMenu BleedState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bleedState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				bleedState = value;
			}
		}

		/// <summary>
		/// Instance field initializers run before the constructor body, so this element already
		/// exists when the constructor adds this unit to it.
		/// </summary>
		private Element bleedAir = new Element("APUBleedAir");

		/// <summary>
		/// Registered with NotifyAnnotation in the constructor, which attaches the fault
		/// description to this element.
		/// </summary>
		private NetworkElement apuFault = new NetworkElement("APU", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_APU), new ActivityScope(new short[1] { 49 }), "APU has been shutdown because of a failure and will not provide bleed air or electric power.", "APU", "APU");

		/// <summary>
		/// Used only in the constructor, to convert rpm values into the inputs of the EGT
		/// breakpoint table.
		/// </summary>
		private CalibrationTable rpmScale = new CalibrationTable(new int[4] { 0, 0, 60, 100 });

		public ApuSystem(Element supply, Element child, Element aux, MultiStateSwitch externalSwitchInput, Element lampPower)
			: base("APU")
		{
			// Links the unit to its bleed air element before the child links below are set up.
			bleedAir.AddChild(this);
			supplyElement = supply;
			childElement = child;
			auxElement = aux;
			apuSwitch = new MultiStateSwitch("APU switch", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_APU), ElementDefaults.Default2, "Off", "On", "Start");
			// The switch labels are ordered Off, On, Start, so index 0 is Off and index 2 is
			// Start.
			IndicatorBus.NotifyPhase(AircraftPhase.ColdAndDark, apuSwitch, 0);
			IndicatorBus.NotifyPhase(AircraftPhase.ApuStarted, apuSwitch, 2);
			externalSwitch = externalSwitchInput;
			// The lamp holds no state of its own; it calls GetLowOilPressureState on this instance
			// each time it is evaluated.
			lowOilPressureLamp = new IndicatorLamp("APU Low oil pressure", "LOW OIL PRESSURE", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_APU_LOW_OIL_PRESSURE), ElementDefaults.Default2, lampPower, new IndicatorLamp.IndicatorStateGetter(GetLowOilPressureState));
			// Links the child element to this unit; the field keeps the reference as well.
			AddChild(child);
			NotifyAnnotation(apuFault);
			// The lambda returns OFF on every call, so this lamp can never light.
			_ = new IndicatorLamp("APU Overspeed", "OVERSPEED", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_APU_OVERSPEED), ElementDefaults.Default2, lampPower, new IndicatorLamp.IndicatorStateGetter(() => CyvoTor.IndicatorState.OFF));
			// Besides its own state delegate, this lamp is tied to the APU entry of the warning
			// indicator group.
			_ = new IndicatorLamp("APU FAULT", "FAULT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_APU_FAULT), ElementDefaults.Default2, lampPower, new IndicatorLamp.IndicatorStateGetter(GetFaultState), (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.APU));
			_ = new IndicatorLamp("APU Maint", "MAINT", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_APU_MAINT), ElementDefaults.Default2, lampPower, new IndicatorLamp.IndicatorStateGetter(GetMaintState), BeldaLor.IndicatorColor.BLUE, false);
			// Reads egt through GetEgt and formats it as a whole number of degrees C.
			_ = new GaugeElement("APU", ElementDefaults.Default2, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.G_OH_EGT), "{0:0} C", new GaugeElement.ValueGetter(GetEgt), 0, 1000, 1100);
			// Together with the next two gates, this exposes a flag as a queryable signal; the
			// running gate goes through IsEnabled rather than reading the running field directly.
			_ = new GateElement("APU starting", ElementDefaults.Default2, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_APU_STARTING), new GateElement.GateStateQuery(IsStartingState));
			_ = new GateElement("APU running", ElementDefaults.Default2, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_APU_RUNNING), new GateElement.GateStateQuery(IsRunningState));
			_ = new GateElement("APU stopping", ElementDefaults.Default2, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_APU_STOPPING), new GateElement.GateStateQuery(IsStoppingState));
			BleedState = new ApuMaintenanceMenu();
			// The entries alternate between an input and an output. Each input is an rpm value
			// converted by rpmScale and truncated by the int cast; the output that follows it is
			// the EGT value at that point.
			egtCurve = new CalibrationTable(new int[12]
			{
				0, 0, (int)rpmScale.ComputeRatio(15.0), 0, (int)rpmScale.ComputeRatio(20.0), 400, (int)rpmScale.ComputeRatio(24.0), 700, (int)rpmScale.ComputeRatio(27.0), 600,
				(int)rpmScale.ComputeRatio(60.0), 355
			});
		}

		private bool IsLowRpm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The comparison is strict, so an rpm of exactly 30.0 does not count as low.
				return rpm < 30.0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsEnabled()
		{
			return running;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Element GetBleedAirSystem()
		{
			return bleedAir;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetRpm()
		{
			return rpm;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetLatitude()
		{
			return latitude;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetLongitude()
		{
			return longitude;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double GetEgt()
		{
			return egt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsStartingState()
		{
			return isStarting;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsRunningState()
		{
			// Going through IsEnabled means any override of that method also changes what the
			// running gate reports.
			return IsEnabled();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsStoppingState()
		{
			return isStopping;
		}

		private enum ApuStartPhase
		{
			None = 0,
			Pressurize = 1,
			engineStart = 2,
			packs = 3
		}
	}
}
