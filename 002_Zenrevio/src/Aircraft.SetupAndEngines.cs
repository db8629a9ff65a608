/*
 * Builds a twin-engine aircraft model and exposes its live readings. The private constructor
 * stores the context and diagnostics client, creates one subsystem object per panel (most of them
 * given this aircraft), registers radios, and sets up icing sampling for the wing and both
 * engines. When icing is enabled, it also builds three icing warning elements that are linked to
 * each other. The remaining members read from simulatorLink, the session that SetSource supplies,
 * or from the navigation display's profile. The per-engine properties read index 0 or 1 of the
 * engine getter arrays, which matches the EngineCount of 2.
 */
using System;
using BeldaLor;
using AlteLin;
using Core;

internal partial class Aircraft : AircraftController<IFlightSimulatorSession>, IQtgDataSource
{
	/// <summary>
	/// Some steps depend on earlier ones, so their order matters. ActiveMode is created before
	/// GpwsSystem, because GpwsSystem is passed ActiveMode.TransferBuses[0]. The icing setup reads
	/// WeatherProvider after every panel already exists.
	/// </summary>
	private Aircraft(AcarsClient acarsClient, ModelContext context)
	{
		Context = context;
		Diagnostics = acarsClient;
		EngineCount = 2;
		FailureSet.Filter = new FailureSet.FailureFilter(FilterFailure);
		ActiveMode = new ElectricalSystem2(this);
		// Walks every RadioIDEnum value. Marker, ILS1 and ILS2 get no RadioInfos entry from this
		// loop, so every other radio gets one created by ParentSystem.Create.
		foreach (RadioIDEnum radio in Enum.GetValues(typeof(RadioIDEnum)))
		{
			if (radio != RadioIDEnum.Marker && radio != RadioIDEnum.ILS1 && radio != RadioIDEnum.ILS2)
			{
				RadioInfos[radio] = ParentSystem.Create(this, radio);
			}
		}
		SpeedBrake = WarningIndicators.Instance;
		WarningState = new AuralWarningManager(this);
		ThrottleState = new OilSystem(this);
		Engines = new EngineSystem(this);
		AutoPilotState = new HydraulicsSystem(this);
		OverheadLights = new OverheadLightsPanel(this);
		EngineMode = new EngineModeSystem(this);
		GearLever = new HeatingSystem(this);
		NavDisplay = new NavigationPanel(this);
		RadioPanel = new RadioSystem(this);
		TransponderPanel = new FireSystem(this);
		FuelPanel = new FuelSystem(this);
		WeatherRadar = new MipPanel(this);
		ElectricalState = new FlightControls(this);
		// This reads ActiveMode, which is assigned earlier in this constructor. Moving this line
		// above that assignment would leave no electrical system to take the first transfer bus
		// from.
		MaintenanceLog = new GpwsSystem(this, ActiveMode.TransferBuses[0]);
		CabinPressure = TcasProcessor.Instance;
		HydraulicState = new TransponderPanel(this);
		ExternalLights = new ExternalLightsSystem(this);
		BrakeState = new WeatherRadar(this);
		ApuState = new AutoFlightModule(this);
		Autoland = new AutolandConfiguration(this);
		IceProtection = new AcarsClient2(acarsClient, this);
		// The wing system takes its sample rate from the weather provider's icing data before the
		// wing, engine 1 and engine 2 are selected in turn.
		WingSystem.SampleRate = WeatherProvider.GetIcing().SampleRate;
		WingSystem.SetEngine(WingSystem.EngineSelection.Wing);
		WingSystem.SetEngine(WingSystem.EngineSelection.Engine1);
		WingSystem.SetEngine(WingSystem.EngineSelection.Engine2);
		// The three warning fields are assigned only when this flag is set. Otherwise the
		// constructor leaves them untouched.
		if (AircraftOptions.FeatureFlags.IcingEnabled)
		{
			// A single handlers instance receives all three Changed subscriptions. Its Icing is
			// set to Moderate, then Severe, then Quick, each just before the matching warning is
			// created.
			IcingHandlers handlers = new IcingHandlers();
			handlers.Icing = WeatherProvider.GetIcing().Moderate;
			moderateIcingWarning = new NetworkElement("Moderate icing buildup in 5 minutes", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_ICE_MODERATE), new CyvoTor.ATA(new short[] { 30 }), "", "Icing", "Moderate in 5 minutes", Array.Empty<Interop.GenerationMode>());
			moderateIcingWarning.Changed += new NetworkElement.ElementChangedHandler(handlers.ApplyState);
			// Each warning's Updated event goes to a different IcingEvents member: ClearFlag here,
			// ResetFlagFalseOnce for severe, and SetFlagTrue for quick.
			moderateIcingWarning.Updated += new NetworkElement.ElementChangedHandler(IcingEvents.Instance.ClearFlag);
			handlers.Icing = WeatherProvider.GetIcing().Severe;
			severeIcingWarning = new NetworkElement("Severe icing buildup in 5 minutes", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_ICE_SEVERE), new CyvoTor.ATA(new short[] { 30 }), "", "Icing", "Severe in 5 minutes", Array.Empty<Interop.GenerationMode>());
			severeIcingWarning.Changed += new NetworkElement.ElementChangedHandler(handlers.ApplyStateAgain);
			severeIcingWarning.Updated += new NetworkElement.ElementChangedHandler(IcingEvents.Instance.ResetFlagFalseOnce);
			handlers.Icing = WeatherProvider.GetIcing().Quick;
			quickIcingWarning = new NetworkElement("Quick icing", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.F_ICE_QUICK), new CyvoTor.ATA(new short[] { 30 }), "", "Icing", "Quick", Array.Empty<Interop.GenerationMode>());
			quickIcingWarning.Changed += new NetworkElement.ElementChangedHandler(handlers.RunDeferred);
			quickIcingWarning.Updated += new NetworkElement.ElementChangedHandler(IcingEvents.Instance.SetFlagTrue);
			// Each warning attaches the other two as children, so the three form a fully linked
			// group. All three must exist before any AttachChildren call, which is why the linking
			// comes last.
			quickIcingWarning.AttachChildren(new NetworkElement[] { moderateIcingWarning, severeIcingWarning });
			moderateIcingWarning.AttachChildren(new NetworkElement[] { quickIcingWarning, severeIcingWarning });
			severeIcingWarning.AttachChildren(new NetworkElement[] { moderateIcingWarning, quickIcingWarning });
		}
	}

	public ModelContext Context { get; set; }

	/// <summary>
	/// Reports the session's connection state and needs SetSource to have supplied simulatorLink.
	/// </summary>
	public bool IsAvailable
	{
		get
		{
			return simulatorLink.IsConnected;
		}
	}

	public string DisplayName
	{
		get
		{
			return simulatorLink.AircraftName;
		}
	}

	public void SetSource(IFlightSimulatorSession source)
	{
		simulatorLink = source;
	}

	public override string GetEntityName(int id)
	{
		return SimulatorHost.Instance.GetEntityName(id);
	}

	/// <summary>
	/// Samples and Total both delegate to the profile held by the navigation panel created in the
	/// constructor.
	/// </summary>
	public override double[] Samples()
	{
		return NavDisplay.Profile.GetSamples();
	}

	public override double Total()
	{
		return NavDisplay.Profile.GetTotal();
	}

	public double GetFuelQuantity()
	{
		return simulatorLink.FuelQuantity;
	}

	public double[] GetAllThrusts()
	{
		return simulatorLink.GetAllThrusts();
	}

	/// <summary>
	/// Each engine getter calls its array method again on every read and picks index 0 or 1. Some
	/// keys are aliases: aircraft.engine1.N1 and aircraft.engines.1.n1, for example, return the
	/// same value.
	/// </summary>
	[PropertyMeta("aircraft.engine1.N1", "Engine 1 N1")]
	public double Engine1N1
	{
		get
		{
			return GetEngineN1()[0];
		}
	}

	[PropertyMeta("aircraft.engine2.N1", "Engine 2 N1")]
	public double Engine2N1
	{
		get
		{
			return GetEngineN1()[1];
		}
	}

	[PropertyMeta("aircraft.engine1.N2", "Engine 1 N2")]
	public double Engine1N2
	{
		get
		{
			return GetEngineN2()[0];
		}
	}

	[PropertyMeta("aircraft.engine2.N2", "Engine 2 N2")]
	public double Engine2N2
	{
		get
		{
			return GetEngineN2()[1];
		}
	}

	[PropertyMeta("aircraft.engine1.EGT", "Engine 1 EGT")]
	public double Engine1Egt
	{
		get
		{
			return GetEngineEgt()[0];
		}
	}

	[PropertyMeta("aircraft.engine2.EGT", "Engine 2 EGT")]
	public double Engine2Egt
	{
		get
		{
			return GetEngineEgt()[1];
		}
	}

	[PropertyMeta("aircraft.engine1.FF", "Engine 1 FF")]
	public double Engine1FuelFlow
	{
		get
		{
			return GetEngineFuelFlow()[0];
		}
	}

	[PropertyMeta("aircraft.engine2.FF", "Engine 2 FF")]
	public double Engine2FuelFlow
	{
		get
		{
			return GetEngineFuelFlow()[1];
		}
	}

	/// <summary>
	/// Thrust is queried per engine from the session with a zero-based index, so engine 1 is 0 and
	/// engine 2 is 1.
	/// </summary>
	[PropertyMeta("aircraft.engines.1.thrust", "Engine 1 thrust", "lbs")]
	public double Engine1Thrust
	{
		get
		{
			return simulatorLink.GetEngineThrust(0);
		}
	}

	[PropertyMeta("aircraft.engines.2.thrust", "Engine 2 thrust", "lbs")]
	public double Engine2Thrust
	{
		get
		{
			return simulatorLink.GetEngineThrust(1);
		}
	}

	[PropertyMeta("aircraft.engines.1.n1", "Engine 1 N1 percent")]
	public double Engine1N1Percent
	{
		get
		{
			return GetEngineN1()[0];
		}
	}

	[PropertyMeta("aircraft.engines.2.n1", "Engine 2 N1 percent")]
	public double Engine2N1Percent
	{
		get
		{
			return GetEngineN1()[1];
		}
	}

	[PropertyMeta("aircraft.engines.1.n2", "Engine 1 N2 percent")]
	public double Engine1N2Percent
	{
		get
		{
			return GetEngineN2()[0];
		}
	}

	[PropertyMeta("aircraft.engines.2.n2", "Engine 2 N2 percent")]
	public double Engine2N2Percent
	{
		get
		{
			return GetEngineN2()[1];
		}
	}

	[PropertyMeta("aircraft.engines.1.egt", "Engine 1 EGT")]
	public double Engine1EgtIndexed
	{
		get
		{
			return GetEngineEgt()[0];
		}
	}

	[PropertyMeta("aircraft.engines.2.egt", "Engine 2 EGT")]
	public double Engine2EgtIndexed
	{
		get
		{
			return GetEngineEgt()[1];
		}
	}

	/// <summary>
	/// Returns the same GetEngineFuelFlow element as Engine1FuelFlow. No unit conversion happens
	/// here, despite the kg/hour label.
	/// </summary>
	[PropertyMeta("aircraft.engines.1.ff.kg", "Engine 1 Fuel flow in kg/hour")]
	public double Engine1FuelFlowKg
	{
		get
		{
			return GetEngineFuelFlow()[0];
		}
	}

	[PropertyMeta("aircraft.engines.2.ff.kg", "Engine 2 Fuel flow in kg/hour")]
	public double Engine2FuelFlowKg
	{
		get
		{
			return GetEngineFuelFlow()[1];
		}
	}

	[PropertyMeta("aircraft.engines.1.oil.pressure", "Engine 1 oil pressure")]
	public double Engine1OilPressure
	{
		get
		{
			return GetEngineOilPressure()[0];
		}
	}

	[PropertyMeta("aircraft.engines.2.oil.pressure", "Engine 2 oil pressure")]
	public double Engine2OilPressure
	{
		get
		{
			return GetEngineOilPressure()[1];
		}
	}

	/// <summary>
	/// Reads index 0 of the oil quantity array, the same way the oil pressure getters index theirs.
	/// </summary>
	[PropertyMeta("aircraft.engines.1.oil.quantity", "Engine 1 oil quantity")]
	public double Engine1OilQuantity
	{
		get
		{
			return GetEngineOilQuantity()[0];
		}
	}
}
