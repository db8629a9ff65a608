/*
 * Models the simulated aircraft on top of a swappable simulator interface held in outputMap. Most
 * members read or write that interface directly. Others combine its values with cockpit
 * subsystems, such as fire failures, engine modifiers, flap overrides, FMS modes and navigation
 * receivers, and with optional overrides from DialogSite.keywordsCount. The static ClearActivator
 * builds the instance, stores it and registers it with the SDK binding layer, so the
 * SDKBindingAttribute properties are exposed. SortStub can later replace the interface, and every
 * later call then goes to the new one. ChangePage is the per-update step: it syncs ground-state
 * callbacks, pushes the throttle and engine states, runs the on-ground fuel correction and
 * reconciles passenger seats before returning the interface's own update result.
 */
using ZenreVio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using BeldaLor;
using CyvoTor;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using ObdeTro;

namespace ZenreVio
{
	/// <summary>
	/// Representation of the simulated aircraft. Wraps the connected simulator and exposes the aircraft state to the systems and the SDK.
	/// </summary>
	sealed partial class PathTree : BaseAircraft
	{
		#region private data members ...

		/// <summary>
		/// Returned by UpdateSymbol when it is asked about index 2, in place of the N2 threshold
		/// test used for indices 0 and 1.
		/// </summary>
		private bool uri;
		/// <summary>
		/// Last ground state seen by ChangePage for SplitPage(true). It flips only while the
		/// runwayDistance cockpit option is 1; each flip calls misc.LoadDrive when it becomes true
		/// and misc.UpdateSymbol when it becomes false.
		/// </summary>
		private bool logDisposed;
		/// <summary>
		/// ActivatorType given to the constructor and also handed to SelectionStream.
		/// UnregisterProcess reads its managerLength as a per-day count when rolling random
		/// failures.
		/// </summary>
		public ActivatorType nextValues;
		/// <summary>
		/// Active simulator interface. Nearly every property and method reads or writes through it,
		/// and SortStub replaces it wholesale.
		/// </summary>
		private ImageType outputMap;
		/// <summary>
		/// Latched by DetachDatabase(true, …). CleanDockingPane(true) reads it and clears it in the
		/// same call.
		/// </summary>
		private bool firstFlagPending;
		/// <summary>
		/// Counterpart of firstFlagPending for the second argument. It is latched by DetachDatabase
		/// and read and cleared by CleanDockingPane(false).
		/// </summary>
		private bool secondFlagPending;
		/// <summary>
		/// One QueueConverter per RadioIDEnum value, all filled by the constructor, so a lookup by
		/// any enum value finds an entry. AttachMenu reads isILSfreq from the NAV1/NAV2 entries,
		/// and SaveDirectory reads activeString.
		/// </summary>
		public Dictionary<RadioIDEnum, QueueConverter> currentId;
		/// <summary>
		/// Per-seat occupancy. True means the seat is taken. ListConfig counts it per zone,
		/// InsertBuilder replaces it, and RemoveDrive rewrites it to match the payload weights.
		/// </summary>
		public bool[] containerHandle;
		/// <summary>
		/// Time of the last InsertBuilder call. RemoveDrive does nothing for 2 seconds after it, so
		/// fresh seat data is not immediately reshuffled.
		/// </summary>
		private DateTime _lastPaxUpdate;
		/// <summary>
		/// Exclusive upper seat index of each of the four passenger zones, in ascending order. Zone
		/// n covers seats from _seatRange[n-1] (or 0) up to _seatRange[n].
		/// </summary>
		private int[] _seatRange;
		/// <summary>
		/// Enables the on-ground fuel correction in ChangePage. RebuildContext sets it and
		/// ConnectAddin clears it. ChangePage also clears it once the aircraft is airborne, moving
		/// faster than 1 kt, or has no tank below its target.
		/// </summary>
		public bool queryHandle;
		/// <summary>
		/// Target weights for tanks 0–2 used by the fuel correction. A null slot means that tank is
		/// left alone.
		/// </summary>
		public Weight?[] syncObjectMap;
		/// <summary>
		/// Two per-engine flags. EnableVector clears an engine's flag when that engine is switched
		/// off, and DisableSymbol() sets both before quick-starting.
		/// </summary>
		public bool[] nameAvailable;
		/// <summary>
		/// View name requested through the SearchBuilder setter while the view switch is still
		/// pending. The getter returns it until the queued callback resets it to null.
		/// </summary>
		private string _forcedOutside;
		/// <summary>
		/// Last value passed to UnregisterPackage. It is kept so that a later ReplaceSolution call
		/// can recompute the blended offset with it.
		/// </summary>
		private double currentRate;
		/// <summary>
		/// Last value passed to ReplaceSolution. It is kept so that UnregisterPackage can recompute
		/// the blended offset with it.
		/// </summary>
		private double currentAlt;
		/// <summary>
		/// Moment the two EFIS QNH settings first disagreed by more than 7.4 mb. DateTime.MinValue
		/// means they currently agree; ExtractFile uses it for a 5-second persistence test.
		/// </summary>
		private DateTime fontMap;
		/// <summary>
		/// Moment the first two air-data values first differed by more than 5, or DateTime.MinValue
		/// when they do not. ExtractFile uses it for a 5-second persistence test.
		/// </summary>
		private DateTime lastGenerator;
		/// <summary>
		/// Per-engine deadline used by RemoveToolbox. DateTime.MinValue means not armed; otherwise
		/// it holds the time 1.5 s after the engine's EnableResource value first went negative.
		/// </summary>
		private DateTime[] namePosition;

		#endregion

		#region public readonly members ...

		#region ... for ZenreVio

		/// <summary>
		/// Subsystem objects with private setters. The constructor assigns only warning,
		/// communication, flightControls, tcas, lighting and acars, so the others keep their
		/// default of null until assigned through their setters.
		/// </summary>
		public
			PackageDesigner electrical
		{
			get;
			private set;
		}

		public
				FunctionDictionary pneumatic
		{
			get;
			private set;
		}
		public
				PageService hydraulics
		{
			get;
			private set;
		}
		public
				DeploymentProvider fuel
		{
			get;
			private set;
		}
		public
				StoreOptions lighting
		{
			get;
			private set;
		}
		public
				PartitionHelper heating
		{
			get;
			private set;
		}
		public
				TemplateStack warning
		{
			get;
			private set;
		}
		#endregion

		public
				LandingGearSystem landingGear
		{
			get;
			private set;
		}
		#endregion
		#region public accessible members ...

		public
				ToolbarSet misc
		{
			get;
			private set;
		}
		public
				ActionSet navigation
		{
			get;
			private set;
		}
		public
				ConfigAttribute fire
		{
			get;
			private set;
		}

		public
				BuilderEventArgs mip
		{
			get;
			private set;
		}
		public
				StubSet gpws
		{
			get;
			private set;
		}
		public
				AssistantContext tcas
		{
			get;
			private set;
		}
		public
				ActionList atcPanel
		{
			get;
			private set;
		}
		public
				ClientFactory flightControls
		{
			get;
			private set;
		}
		public
				SelectionStream acars
		{
			get;
			private set;
		}
		public
				ProcessScope communication
		{
			get;
			private set;
		}
		public
				DriveList weatherRadar
		{
			get;
			private set;
		}
		public
				WindowQueue auralWarning
		{
			get;
			private set;
		}
		public string[]
				EICASOverlayMsgs
		{
			get;
			set;
		}
		public string PFDCustomWarning
		{
			get;
			set;
		}
		/// <summary>
		/// Camera view name bound to the simulator's numeric view selector. While a change
		/// requested through the setter is pending, that name is returned unchanged.
		/// </summary>
		public
				string SearchBuilder
		{
			get
			{
				if (_forcedOutside != null)
				{
					return _forcedOutside;
				}
				else
				{
					// The simulator value is rounded to an int. 2 and 4 have their own names, and
					// 0 or any other number falls back to the default name; while paused,
					// InsertToolbar returns 0, so the default name is reported.
					switch (Convert.ToInt32(Math.Round(InsertToolbar())))
					{
						default:
						case 0:
							return NetworkConverter.AttachTemplate(20408);
						case 2:
							return NetworkConverter.AttachTemplate(20414);
						case 4:
							return NetworkConverter.AttachTemplate(20411);
					}
				}
			}
			set
			{
				// The name is stored first so that readers see the requested view at once, before
				// the simulator switches.
				_forcedOutside = value;
				int forcedView;
				if (value == NetworkConverter.AttachTemplate(20414))
				{
					forcedView = 2;
				}
				else if (value == NetworkConverter.AttachTemplate(20411))
				{
					forcedView = 4;
				}
				else
				{
					// Any name other than the two specific ones maps to view 1. This is the number
					// compared with the current view below.
					forcedView = 1;
				}
				// When the simulator already shows the requested view, RemoveStream is called and
				// no switch is queued.
				if (Convert.ToInt32(Math.Round(InsertToolbar())) == forcedView)
				{
					FunctionService.QuoteImage.RemoveStream();
				}
				else
				{
					// Otherwise a callback is handed to CheckComponent. When it runs, it switches
					// the simulator view and clears the pending name. Example: setting the view-4
					// name while the view is 0 gives forcedView 4 ≠ 0, so the callback is queued,
					// and until it runs the getter keeps returning the view-4 name.
					FunctionService.QuoteImage.CheckComponent(NetworkConverter.AttachTemplate(20417), delegate ()
					{
						InsertToolbar(forcedView);
						_forcedOutside = null;
					});
				}
			}
		}

		#region ... for SDK

		/// <summary>
		/// Control for enabling fuel freeze
		/// </summary>
		[SDKBindingAttribute("simulator.fuelFreeze", "Control for enabling fuel freeze")]
		public bool SaveSymbol
		{
			// Passes straight through to the simulator interface. After SortStub swaps the
			// interface, this reflects the new interface's own flag.
			get { return outputMap.fuelFreeze; }
			set { outputMap.fuelFreeze = value; }
		}

		/// <summary>
		/// Full version string of the ZenreVio system instance
		/// </summary>
		[SDKBindingAttribute("system.version", "Full version string of the ZenreVio system instance")]
		public string CloneDeployment
		{
			get { return ProtocolData.release; }
		}

		/// <summary>
		/// Name of the running BrideLia product
		/// </summary>
		[SDKBindingAttribute("system.productName", "Name of the running BrideLia product")]
		public string CheckComponent
		{
			get { return ProtocolData.ProductName; }
		}

		/// <summary>
		/// ProSim system folder
		/// </summary>
		[SDKBindingAttribute("system.productFolder", "ProSim system folder")]
		public string UpdateEmulator
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		#endregion
		#endregion


		#region public static data members ...

		/// <summary>
		/// Global instance of random number generator.
		/// </summary>
		public static Random parentVersion = new Random();
		public static bool firstLine = false;

		#endregion

		/// <summary>
		/// Private: instances come from ClearActivator, which also registers the new object with
		/// the SDK.
		/// </summary>
		private PathTree(ActivatorType parentVersion, ImageType propStoreLength)
		{
			nextValues = parentVersion;
			outputMap = propStoreLength;
			// Three nullable slots, one per fuel tank 0–2, all null so the fuel correction starts
			// with no targets.
			syncObjectMap = new Weight?[3];
			// Two slots, one per engine, both initially false.
			nameAvailable = new bool[2];
			namePosition = new DateTime[2];
			currentId = new Dictionary<RadioIDEnum, QueueConverter>();
			// Enum.GetValues covers every RadioIDEnum member, so currentId has an entry for each
			// radio. The QueueConverter is created with this aircraft as owner.
			foreach (RadioIDEnum radio in Enum.GetValues(typeof(RadioIDEnum)))
			{
				currentId[radio] = QueueConverter.CloseOptions(this, radio);
			}
			warning = TemplateStack.instance;
			communication = new ProcessScope(this);
			flightControls = new ClientFactory(this);
			tcas = AssistantContext.instance;
			lighting = new StoreOptions(this);
			// acars receives the same ActivatorType stored in nextValues.
			acars = new SelectionStream(parentVersion, this);
		}

		#region public static member functions ...
		/// <summary>
		/// Static accessor used inside this class, for example by PublishConfig and the hydraulics
		/// bindings, to reach the aircraft through the base class's instance member.
		/// </summary>
		public static PathTree EditClient { get { return ((PathTree)instance); } }
		/// <summary>
		/// Creates a new aircraft around the given ActivatorType and simulator interface and stores
		/// it in _aircraft. It then registers it with SDKBindingAttribute so its bound properties
		/// are exposed. Each call creates and registers a fresh instance.
		/// </summary>
		public static PathTree ClearActivator(ActivatorType parentVersion, ImageType propStoreLength)
		{
			_aircraft = new PathTree(parentVersion, propStoreLength);

			SDKBindingAttribute.registerHost(null, _aircraft);

			return ((PathTree)_aircraft);
		}

		#endregion
		#region public member functions ... 

		/// <summary>
		/// Reports whether the given simulator can be used. Only SimulatorEnum.XPLANE can be
		/// refused, and only while DiskSet.instance.rd is false; every other value returns true.
		/// </summary>
		public bool ChangeLine(SimulatorEnum parentVersion)
		{
			if (parentVersion == SimulatorEnum.XPLANE && !DiskSet.instance.rd)
			{
				return false;
			}
			return true;
		}

		public void ConnectAddin()
		{
			queryHandle = false;
		}

		public void RebuildContext()
		{
			queryHandle = true;
		}

		/// <summary>
		/// Latches the pending flags. A false argument leaves its flag unchanged, so this never
		/// clears a flag; clearing is done only by CleanDockingPane.
		/// </summary>
		public void DetachDatabase(bool parentVersion, bool propStoreLength)
		{
			if (parentVersion)
			{
				firstFlagPending = true;
			}
			if (propStoreLength)
			{
				secondFlagPending = true;
			}
		}

		/// <summary>
		/// Read-and-clear of one pending flag: true selects the first flag and false the second. A
		/// second call returns false unless DetachDatabase has raised the flag again in between.
		/// </summary>
		public bool CleanDockingPane(bool parentVersion)
		{
			bool pending = parentVersion ? firstFlagPending : secondFlagPending;
			if (parentVersion)
			{
				firstFlagPending = false;
			}
			else
			{
				secondFlagPending = false;
			}
			return pending;
		}

		public bool BuildStub()
		{
			return outputMap.ShowTemplate();
		}

		public void SaveBookmark(int parentVersion, Weight propStoreLength)
		{
			outputMap.CleanPane(parentVersion, propStoreLength);
		}

		/// <summary>
		/// Fuel quantity of a tank.
		/// </summary>
		public Weight ResolveMethod(int parentVersion)
		{
			return Weight.fromKg(outputMap.FreeDevice(parentVersion));
		}

		/// <summary>
		/// Sets the fuel quantity of a tank, limited to the tank capacity.
		/// </summary>
		public void PrintRegistry(int parentVersion, Weight propStoreLength)
		{
			if (parentVersion == 1)
			{
				if (propStoreLength.kg > 13066.0)
				{
					propStoreLength.kg = 13066.0;
				}
			}
			else if (propStoreLength.kg > 3915.0)
			{
				propStoreLength.kg = 3915.0;
			}
			outputMap.UncheckFunction(parentVersion, propStoreLength.kg);
		}

		[SDKBindingAttribute("aircraft.fuel.left.amount.kg", "Amount of fuel in left tank in KG")]
		public double SelectReference
		{
			// The three SDK fuel properties map left, centre and right to tank indices 0, 1 and 2.
			// Writes go through PrintRegistry, so its caps apply.
			get { return ResolveMethod(0).kg; }
			set { PrintRegistry(0, Weight.fromKg(value)); }
		}

		[SDKBindingAttribute("aircraft.fuel.center.amount.kg", "Amount of fuel in center tank in KG")]
		public double LoadResource
		{
			get { return ResolveMethod(1).kg; }
			set { PrintRegistry(1, Weight.fromKg(value)); }
		}

		[SDKBindingAttribute("aircraft.fuel.right.amount.kg", "Amount of fuel in right tank in KG")]
		public double BuildToolbar
		{
			get { return ResolveMethod(2).kg; }
			set { PrintRegistry(2, Weight.fromKg(value)); }
		}

		/// <summary>
		/// Total fuel is the sum of tanks 0–2 read from the simulator. DisablePane subtracts this
		/// sum from gross weight.
		/// </summary>
		public override Weight fuelWeight()
		{
			return Weight.fromKg(outputMap.FreeDevice(0) + outputMap.FreeDevice(1) + outputMap.FreeDevice(2));
		}

		/// <summary>
		/// Selects the simulator interface for the given simulator type.
		/// </summary>
		/// <param name="parentVersion">The type of the simulator</param>
		public void SortStub(SimulatorEnum parentVersion)
		{
			SortStub(LoadDatabase(parentVersion));
		}

		/// <summary>
		/// Maps each simulator type to its interface: two through static factories and two through
		/// new instances. Any other value gives null.
		/// </summary>
		private ImageType LoadDatabase(SimulatorEnum parentVersion)
		{
			switch (parentVersion)
			{
				case SimulatorEnum.PSXPMDG:
					return DriveManager.OpenTreeNode();
				case SimulatorEnum.P3D_FSX:
					return FormAttribute.OpenTreeNode();
				case SimulatorEnum.XPLANE:
					return new VectorType();
				case SimulatorEnum.Other:
					return new PcitureLayout();
				default:
					return null;
			}
		}

		/// <summary>
		/// True if the simulator is connected
		/// </summary>
		/// <returns>True, if success, false if fail.</returns>
		[SDKBindingAttribute("simulator.connected", "True if the underlying simulator is connected")]
		public bool FormatAction { get { return outputMap.CopyPciture; } }

		/// <summary>
		/// Name of the simulator.
		/// </summary>
		public string SortMethod { get { return outputMap.ViewIcon; } }

		/// <summary>
		/// Replaces the simulator interface. Values previously written to the old interface, such
		/// as fuelFreeze or disconnect commands, are not carried over.
		/// </summary>
		public void SortStub(ImageType parentVersion)
		{
			outputMap = parentVersion;
		}

		/// <summary>
		/// Disconnects pitch and/or roll control in the simulator.
		/// </summary>
		public void FormatProject(bool parentVersion, bool propStoreLength)
		{
			// Both flags are written on every call, so passing false re-engages an axis
			// disconnected earlier.
			outputMap.cmdDisconnectPitch = parentVersion;
			outputMap.cmdDisconnectRoll = propStoreLength;
		}

		/// <summary>
		/// Returns true if simulator is ready.
		/// </summary>
		/// <returns>True, if success, false if fail.</returns>
		public bool LoadDrive()
		{
			// Ready only when the interface reports OpenOptions and ViewMethod is false. Without
			// OpenOptions the result is false whatever ViewMethod says.
			if (outputMap.OpenOptions)
			{
				return !outputMap.ViewMethod;
			}
			else
			{
				return false;
			}
		}
		#region Base implementation ...

		public override bool attendPushed()
		{
			return misc.attendFailure.failed;
		}

		public override string formatAlt(int alt)
		{
			return FunctionService.QuoteImage.DisconnectMenu(alt);
		}

		public override bool datasourceScenery()
		{
			// True when the sceneryData cockpit option is 0.
			return OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.sceneryData) == 0;
		}
		#endregion

		public override double[] getFMSPosition()
		{
			return navigation.fms.RemoveOutline();
		}

		public override double fmsIndicatedAlt()
		{
			return navigation.fms.ToggleAddin();
		}

		/// <summary>
		/// Takes only the first FMS route and drops discontinuity legs. Each remaining leg becomes
		/// a MapRoute from its calculated latitude and longitude, in route order.
		/// </summary>
		public override List<MapRoute> getFMSLegs()
		{
			return (navigation.fms.routes[0].ProcessDirectory).Where(delegate (Leg leg)
			{
				return !leg.isDiscontinuity;
			}).Select(delegate (Leg leg)
			{
				return new MapRoute() { lat = leg._calc_Lat, lon = leg._calc_Lon };
			}).ToList();
		}


		/// <summary>
		/// Determines whether the given engine is started.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if the engine is started; otherwise, <c>false</c>.
		/// </returns>
		public bool UpdateSymbol(int parentVersion)
		{
			if (parentVersion != 2)
			{
				return CloneAssistant()[parentVersion] > 38.0;
			}
			else
			{
				return uri;
			}
		}

		public double ConnectCommand()
		{
			return outputMap.PublishComponent();
		}

		/// <summary>
		/// Computes N1 per engine. The value comes from DialogSite.keywordsCount when it is
		/// non-null, otherwise from the simulator. A fire failure on an engine scales its N1 by
		/// 0.75, and then that engine's modifier from misc.engineModifiers is added.
		/// </summary>
		public double[] PublishConfig()
		{
			ConnectionContext parentVersion = EditClient.misc.engineModifiers;
			double n11;
			double n12;

			n11 = DialogSite.keywordsCount.CheckComponent(0) ?? outputMap.ChangeBitmap(0);
			n12 = DialogSite.keywordsCount.CheckComponent(1) ?? outputMap.ChangeBitmap(1);
			// The scaling also applies to override values, because it runs after the
			// null-coalescing choice. Example: 80 from the simulator with fire1 failed gives 60; a
			// modifier of 2 then makes 62.
			if (fire.fire1.failed)
			{
				n11 *= 0.75;
			}
			if (fire.fire2.failed)
			{
				n12 *= 0.75;
			}
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = n11 + parentVersion.parentVersion.getValue();
			result[1] = n12 + parentVersion.propStoreLength.getValue();
			return result;
		}

		public double[] PublishMenuItem()
		{
			return outputMap.ToggleOptions();
		}
		/// <summary>
		/// N1 of left engine
		/// </summary>
		[SDKBindingAttribute("aircraft.engine1.N1", "Engine 1 N1", feature = typeof(ProcessQueue))]
		public double ChangeStore
		{
			// Each read recomputes both engines through PublishConfig and keeps one entry.
			get
			{
				return this.PublishConfig()[0];
			}
		}

		/// <summary>
		/// N1 of right engine
		/// </summary>
		[SDKBindingAttribute("aircraft.engine2.N1", "Engine 2 N1", feature = typeof(ProcessQueue))]
		public double PrintDirectory
		{
			get
			{
				return this.PublishConfig()[1];
			}
		}

		/// <summary>
		/// N2 of left engine
		/// </summary>
		[SDKBindingAttribute("aircraft.engine1.N2", "Engine 1 N2", feature = typeof(ProcessQueue))]
		public double DetachWindow
		{
			get
			{
				return this.CloneAssistant()[0];
			}
		}

		/// <summary>
		/// N2 of right engine
		/// </summary>
		[SDKBindingAttribute("aircraft.engine2.N2", "Engine 2 N2", feature = typeof(ProcessQueue))]
		public double DetachMethod
		{
			get
			{
				return this.CloneAssistant()[1];
			}
		}

		/// <summary>
		/// N2 per engine: the value from DialogSite.keywordsCount when non-null, otherwise the
		/// simulator value. Unlike N1, no fire scaling or modifier is applied. UpdateSymbol,
		/// ExitClient and RemoveOutline all build on this.
		/// </summary>
		public double[] CloneAssistant()
		{
			double N21;
			double N22;
			N21 = DialogSite.keywordsCount.UpdateEmulator(0) ?? outputMap.DisconnectStub(0);
			N22 = DialogSite.keywordsCount.UpdateEmulator(1) ?? outputMap.DisconnectStub(1);
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = N21;
			result[1] = N22;
			return result;
		}

		/// <summary>
		/// Per-engine value with the same override-then-simulator choice as N1. A fire failure
		/// scales it by 1.25 instead, and then the keywordsMap/dataAvailable modifiers are added.
		/// Example: 1000 with fire2 failed gives 1250 plus the modifier.
		/// </summary>
		public double[] SavePackage()
		{
			ConnectionContext parentVersion = EditClient.misc.engineModifiers;
			double fu1;
			double fu2;

			fu1 = DialogSite.keywordsCount.CloneDeployment(0) ?? outputMap.ClearForm(0);
			fu2 = DialogSite.keywordsCount.CloneDeployment(1) ?? outputMap.ClearForm(1);

			if (fire.fire1.failed)
			{
				fu1 *= 1.25;
			}
			if (fire.fire2.failed)
			{
				fu2 *= 1.25;
			}
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = fu1 + parentVersion.keywordsMap.getValue();
			result[1] = fu2 + parentVersion.dataAvailable.getValue();
			return result;
		}

		/// <summary>
		/// Raw per-engine EnableResource values with no overrides. ProcessPlugin treats them as an
		/// idle test (below 40), and RemoveToolbox tests them for being negative.
		/// </summary>
		public double[] Print()
		{
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = outputMap.EnableResource(0);
			result[1] = outputMap.EnableResource(1);
			return result;
		}

		public void ShowTreeNode(int parentVersion, double propStoreLength)
		{
			outputMap.UnregisterEditor(parentVersion, propStoreLength);
		}

		/// <summary>
		/// Per-engine value that is 0 for an engine not started (CopyRegistry false). Otherwise it
		/// is the simulator value plus one tenth of the engine's modifier. Below 1000 ft radio
		/// altitude it is blended toward a predicted idle value, and an override from
		/// DialogSite.keywordsCount finally replaces the result when present.
		/// </summary>
		public double[] EnablePath()
		{
			ConnectionContext parentVersion = misc.engineModifiers;
			double? override1 = DialogSite.keywordsCount.ConnectAddin(0);
			double? override2 = DialogSite.keywordsCount.ConnectAddin(1);

			double nextFuel1 = CopyRegistry(0) ? (outputMap.RegisterDeployment(0) + ((parentVersion.activePath.getValue()) / 10.0)) : 0;
			double nextFuel2 = CopyRegistry(1) ? (outputMap.RegisterDeployment(1) + ((parentVersion.managerLength.getValue()) / 10.0)) : 0;

			double radioAlt = (getRadioAlt);
			bool[] engines = pneumatic.DetachMethod();
			// The blend applies only close to the ground. A negative radio altitude is clamped to
			// 0, so at touchdown ratio is 0 and the value equals predIdle.
			if (radioAlt < 1000.0)
			{
				if (radioAlt < 0.0)
				{
					radioAlt = 0.0;
				}

				double[] idle = PublishConfig();
				double[] predIdle = ControlLoader.DisableDisk(2);

				// The idle prediction is derived from the current N1 of each engine, including its
				// fire scaling and modifier.
				predIdle[0] = PackageDictionary.FormatProject(idle[0]);
				predIdle[1] = PackageDictionary.FormatProject(idle[1]);

				double ratio = radioAlt / 1000.0;
				// Only engines that have a non-zero value and a false pneumatic.DetachMethod flag
				// are blended. Example: radio altitude 250 ft, value 1200 and predicted idle 400
				// give 0.25·1200 + 0.75·400 = 600.
				if (nextFuel1 > 0 && !engines[0])
				{
					nextFuel1 = ratio * nextFuel1 + (1.0 - ratio) * predIdle[0];
				}
				if (nextFuel2 > 0 && !engines[1])
				{
					nextFuel2 = ratio * nextFuel2 + (1.0 - ratio) * predIdle[1];
				}
			}

			double[] result = ControlLoader.DisableDisk(2);
			// Overrides are applied last, so they win over the blend and also over the 0 given for
			// an engine not started.
			result[0] = override1 ?? nextFuel1;
			result[1] = override2 ?? nextFuel2;

			return result;
		}

		public double[] EnableBuilder()
		{
			return mip.fuelUsed.fuelUsed;
		}

		public double[] SplitAddin()
		{
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = outputMap.ConnectMenu(0);
			result[1] = outputMap.ConnectMenu(1);
			return result;
		}

		public double[] GenerateNetwork()
		{
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = outputMap.HideSolution(0);
			result[1] = outputMap.HideSolution(1);
			return result;
		}

		public double[] EnableSymbol()
		{
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = outputMap.BuildMemory(0);
			result[1] = outputMap.BuildMemory(1);
			return result;
		}

		/// <summary>
		/// Doubles the simulator value for an engine whose fire failure is active. Example: 3.0
		/// becomes 6.0 while fire1 is failed.
		/// </summary>
		public double[] InsertFile()
		{
			double i1 = (fire.fire1.failed) ? 2 : 1;
			double i2 = (fire.fire2.failed) ? 2 : 1;
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = outputMap.ConnectDrive(0) * i1;
			result[1] = outputMap.ConnectDrive(1) * i2;
			return result;
		}

		/// <summary>
		/// Gets the normalised flaps deflection of one side.
		/// </summary>
		/// <returns>Flaps deflection between 0 and 1.</returns>
		public double SearchDomain(int parentVersion, bool propStoreLength)
		{
			double linear = (DisposeResource())[parentVersion];

			if (propStoreLength)
			{
				// The detent where the second stage begins is 6 when the conditioningType option
				// is 1, otherwise 3.
				int standard = (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.conditioningType) == 1) ? 6 : 3;

				// Example with standard 3: 0.6 gives 0.3, 2 gives 0.5, 3.4 gives 0.5 + 0.4/2 =
				// 0.7, and anything from 4 up gives 1.0.
				if (linear < 1)
				{
					return linear / 2.0;
				}
				else if (linear < standard)
				{
					return 0.5;
				}
				else if (linear < (standard + 1))
				{
					return 0.5 + ((linear - standard) / 2);
				}
				else
				{
					return 1.0;
				}
			}
			if (linear > 1)
			{
				return 1;
			}
			else
			{
				return linear;
			}
		}

		/// <summary>
		/// Returns true if the failure is active
		/// </summary>
		/// <param name="parentVersion">
		/// A failure object. This should be an element of the failures array.
		/// </param>
		/// <returns>
		/// True if the failure conditions are now met.
		/// </returns>
		public bool ExitStub(CyvoTor.ArmedFailure parentVersion)
		{
			if (parentVersion.time != System.DateTime.MinValue)
			{
				return ((parentVersion.time).CompareTo(DateTime.Now) < 0);
			}
			else if (parentVersion.ias != null)
			{
				return (airspeed > (double)parentVersion.ias);
			}
			else if (parentVersion.alt != null)
			{
				return (altitude > (double)parentVersion.alt);
			}
			else if (parentVersion.altb != null)
			{
				return (altitude < (double)parentVersion.altb);
			}
			else
			{
				return true;
			}
		}


		[SDKBindingAttribute("aircraft.yaw", "Aircraft yaw")]
		public double InsertEditor
		{
			get
			{
				// Yaw is the smaller of the two angular differences between magnetic track and
				// magnetic heading, so it is in the range 0–180. Example: track 350 and heading 10
				// give 340 and 20, so the result is 20.
				return Math.Min((this.RegisterOptions - this.GenerateFile + 360.0) % 360.0, (this.GenerateFile - this.RegisterOptions + 360.0) % 360.0);
			}
		}

		[SDKBindingAttribute("aircraft.pitch", "Aircraft pitch")]
		public override double pitch
		{
			get
			{
				return outputMap.RemoveSymbol();
			}
			set
			{
				outputMap.RemoveSymbol(value);
			}
		}

		[SDKBindingAttribute("aircraft.bank", "Aircraft bank")]
		public override double bank
		{
			get
			{
				return outputMap.FormatPane();
			}
			set
			{
				outputMap.FormatPane(value);
			}
		}

		[SDKBindingAttribute("aircraft.heading.true", "Aircraft true heading")]
		public override double heading
		{
			get
			{
				return outputMap.ClearToolbox();
			}
		}

		[SDKBindingAttribute("aircraft.heading.magnetic", "Aircraft magnetic heading")]
		public double GenerateFile
		{
			get
			{
				return outputMap.DisposeDialog();
			}
			set
			{
				outputMap.SplitAssembly(value);
			}
		}

		[SDKBindingAttribute("aircraft.wingload", "Aircraft wing loading")]
		public double HideAssistant
		{
			get
			{
				return outputMap.BatchBuildActivity();
			}
		}

		[SDKBindingAttribute("aircraft.balance.MAC", "Aircraft MAC in %")]
		public double UnregisterAddin
		{
			get
			{
				return outputMap.HideDeployment();
			}
		}

		[SDKBindingAttribute("aircraft.magnetic_variation", "Current magnetic variation at the aircraft position")]
		public double DetachProject
		{
			get
			{
				return outputMap.TestNetwork();
			}
		}

		[SDKBindingAttribute("aircraft.track.magnetic", "Aircraft magnetic track")]
		public double RegisterOptions
		{
			get
			{
				return outputMap.ResolveVector();
			}
		}

		[SDKBindingAttribute("aircraft.track.true", "Aircraft true track")]
		public override double trueTrack
		{
			get
			{
				// True track is magnetic track plus magnetic variation. The sum is not wrapped to
				// 0–360.
				return RegisterOptions + DetachProject;
			}
		}

		[SDKBindingAttribute("aircraft.speed.ground", "Aircraft ground speed in KTS")]
		public override double groundSpeedKTS
		{
			get
			{
				// The simulator speed from GenerateTextFile is in metres per second, and
				// 1.94384449 converts it to knots. Example: 10 m/s gives 19.44 kt.
				return GenerateTextFile() * 1.94384449;
			}
		}

		public DateTime DisposeMenuItem
		{
			get
			{
				return outputMap.PrintResource();
			}
		}

		/// <summary>
		/// Returns longitudal ground speed in meters/second.
		/// </summary>
		public double GenerateTextFile()
		{
			return outputMap.BuildBitmap();
		}

		/// <summary>
		/// Returns lateral ground speed in meters/second.
		/// </summary>
		public double JoinTreeNode
		{
			get
			{
				return outputMap.DisableVector();
			}
		}

		public double CloseMenuItem
		{
			get
			{
				return outputMap.EnableMenu();
			}
		}

		public double EnableMenuItem
		{
			get
			{
				return outputMap.CloseOptions();
			}
		}

		/// <summary>
		/// Computes sqrt(2·p/d) and scales it by a metres-per-second-to-knots factor. d is the
		/// second argument, or EnableMenuItem when that is null. Example: p = 500 and d = 1.0 give
		/// sqrt(1000) ≈ 31.62, which is about 61.5. A d of 0 gives infinity.
		/// </summary>
		public double CleanComponent(double parentVersion, double? propStoreLength = null)
		{
			return Math.Sqrt(parentVersion / (((double)(propStoreLength ?? this.EnableMenuItem)) / 2.0)) * 1.9438461718;
		}

		/// <summary>
		/// Per-update step; the caller receives the interface's HidePath result. The work is done
		/// in order: ground-state callbacks, throttle disable, engine states to the override
		/// provider, fuel correction, then seat reconciliation.
		/// </summary>
		public bool ChangePage()
		{

			// The callbacks fire only on a change of SplitPage(true). While the runwayDistance
			// option is not 1, logDisposed is left unchanged, so the mismatch persists and a
			// callback fires when the option is turned on.
			if (logDisposed != SplitPage(true))
			{
				if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.runwayDistance) == 1)
				{
					logDisposed = !logDisposed;
					if (logDisposed)
					{
						misc.LoadDrive();
					}
					else
					{
						misc.UpdateSymbol();
					}
				}
			}
			// The throttle input stays disabled exactly while the FMS reports the AT-active flight
			// mode.
			outputMap.disableThrottle = navigation.fms.flightModeBool[(int)FlightModeEnum.ATActive];

			// Each engine's started state is handed to the override provider, but only when one
			// exists.
			if (DialogSite.keywordsCount != null)
			{
				DialogSite.keywordsCount.EditClient(0, CopyRegistry(0));
				DialogSite.keywordsCount.EditClient(1, CopyRegistry(1));
			}
			if (queryHandle)
			{
				// The correction runs only while parked (on ground and below 1 kt). Any taxiing or
				// flying cancels it for good, until RebuildContext arms it again.
				if (!this.onGround || this.groundSpeedKTS > 1.0)
				{
					queryHandle = false;

				}
				else
				{
					// Counts the tanks with a target that still hold less than that target. With
					// none left, the correction switches itself off.
					var correctionCount = 0;
					for (int n = 0; n < 3; n++)
					{
						if (syncObjectMap[n] != null)
						{
							if (ResolveMethod(n).kg < syncObjectMap[n].Value.kg)
							{
								correctionCount++;
							}
						}
					}

					if (correctionCount == 0)
					{
						queryHandle = false;
					}
					else
					{
						// The amount is negative and scaled by Element.elapsed, then shared
						// equally among the tanks being corrected. Example: elapsed 0.5 with 2
						// tanks gives −1000·0.5/120 ≈ −4.17 kg per tank, the same total as one
						// tank alone would get.
						var correction = Weight.fromKg((Element.elapsed * -1000.0) / (60 * correctionCount));

						for (int n = 0; n < 3; n++)
						{
							if (syncObjectMap[n] != null)
							{
								if (ResolveMethod(n).kg < syncObjectMap[n].Value.kg)
								{
									// Applied through CleanPane, the same path SaveBookmark uses,
									// and only to tanks still below their target.
									outputMap.CleanPane(n, correction);
								}
							}
						}
					}
				}
			}
			// Runs the passenger seat reconciliation, which itself waits 2 s after InsertBuilder.
			RemoveDrive();

			return outputMap.HidePath();
		}

		#endregion
		internal double EnableStream()
		{
			return outputMap.Enable(0);
		}

		/// <summary>
		/// Returns percentage deflection for flaps (to be used for airfoil modifiers).
		/// </summary>
		/// <returns>Flaps deflection in degrees.</returns>
		internal double[] DisposeResource()
		{
			if (hydraulics.flaps.overrideFlap)
			{
				double val = (hydraulics.flaps.position);
				double[] result = ControlLoader.DisableDisk(2);
				result[0] = val;
				result[1] = val;
				return result;
			}
			else
			{
				double[] result = ControlLoader.DisableDisk(2);
				result[0] = outputMap.Enable(0);
				result[1] = outputMap.Enable(1);
				return result;
			}
		}
		public void ConnectRegistry(int parentVersion)
		{
			outputMap.InsertToolbox(parentVersion);
		}
		public void SplitPath(int parentVersion)
		{
			outputMap.TogglePlugin(parentVersion);
		}
		public void DeploySolution(List<GlobalEntityEnum> parentVersion)
		{
			outputMap.SavePage(parentVersion);
		}



		/// <summary>
		/// The requested detent from hydraulics wins when set; otherwise the simulator's value is
		/// used.
		/// </summary>
		public int TestBookmark()
		{
			if (hydraulics.flaps.requestedFlaps != null)
			{
				return ((int)hydraulics.flaps.requestedFlaps);
			}
			else
			{
				return outputMap.ExitDialog();
			}
		}

		/// <summary>
		/// Aircraft's internal state
		/// </summary>
		public byte state { get; private set; }

		/// <summary>
		/// First rolls for a random failure with multiplier 1, then sets state. state is 2 when
		/// DiskSet reports the licence feature, 1 when DiskSet.minutes is below 30, and 0
		/// otherwise.
		/// </summary>
		public void SortCondition()
		{

			UnregisterProcess(1);

			if (DiskSet.instance.hasFeature(LogicNP.CryptoLicensing.LicenseFeatures.FSUIPC))
			{
				state = 2;

			}
			else if (DiskSet.minutes < 30)
			{
				state = 1;
			}
			else
			{
				state = 0;
			}
		}

		/// <summary>
		/// Only active while the failures cockpit option is 1. The chance per call is
		/// multiplier·managerLength/86400. Example: managerLength 2 with multiplier 1 gives about
		/// 0.0023 % per call, roughly two failures per day if called once a second.
		/// </summary>
		public void UnregisterProcess(int parentVersion)
		{
			if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.failures) == 1)
			{
				// The class name is needed because the parameter named parentVersion hides the
				// static Random of the same name.
				if (PathTree.parentVersion.NextDouble() < parentVersion * nextValues.managerLength / 86400.0)
				{
					Failure.triggerRandom();
				}
			}
		}

		/// <summary>
		/// Airspeed in KTS
		/// </summary>
		[SDKBindingAttribute("aircraft.speed.ias", "Airspeed in KTS")]
		public override double airspeed
		{
			get
			{
				return outputMap.ResolveImage();
			}
		}

		/// <summary>
		/// True airspeed in KTS
		/// </summary>
		[SDKBindingAttribute("aircraft.speed.tas", "True airspeed in KTS")]
		public double ProcessAssistant
		{
			get
			{
				return outputMap.ExitCommand();
			}
		}

		/// <summary>
		/// Current Mach number
		/// </summary>
		[SDKBindingAttribute("aircraft.speed.mach", "Airspeed in mach")]
		public double ExitDisk
		{
			get
			{
				return outputMap.RegisterActivator();
			}
		}
		/// <summary>
		/// TAT temperature in kelvin
		/// </summary>
		[SDKBindingAttribute("aircraft.temperature.tat", "TAT temperature")]
		public double CheckEditor
		{
			get
			{
				return outputMap.GenerateDockingPane();
			}
		}

		public void SelectClient()
		{
			outputMap.TestStream();
		}

		/// <summary>
		/// Returns pressure in pascal.
		/// </summary>
		/// <returns>Outside presure in pascal.</returns>
		[SDKBindingAttribute("environment.airpressure", "Outside air pressure in pascal")]
		public double RebuildDockingPane
		{
			get
			{
				return outputMap.ReduceProject();
			}
		}

		public double SearchEditor()
		{
			// Ratio of outside pressure to 101325 Pa. Example: 95000 Pa gives about 0.938.
			// CloneFile passes this to the N1 prediction.
			return outputMap.ReduceProject() / 101325;
		}

		/// <summary>
		/// Returns temperature in kelvin.
		/// </summary>
		/// <returns>Outside air temperature in kelvin.</returns>
		[SDKBindingAttribute("environment.airtemperature", "Outside air temperature in kelvin")]
		public double TestPane
		{
			get
			{
				return outputMap.QuoteDirectory();
			}
		}

		public bool OrderServer()
		{
			return outputMap.RegisterDatabase();
		}
		#region probes

		public bool RemoveAssistant()
		{
			return outputMap.OrderAddin();
		}

		public double CloseClient()
		{
			// Left-side flaps with the detent mapping from SearchDomain. OpenDirectory treats any
			// positive result as flaps out.
			return SearchDomain(0, true);
		}

		public bool OpenDirectory()
		{
			return SearchDomain(0, true) > 0;
		}
		#endregion


		[SDKBindingAttribute("aircraft.ground", "True if the aircraft is on the ground")]
		public override bool onGround
		{
			get
			{
				return outputMap.RegisterSelection();
			}
		}
		public bool AllocateImage(int parentVersion)
		{
			return outputMap.BuildBuilder(parentVersion);
		}
		public void CheckDisk(int parentVersion, ushort propStoreLength)
		{
			outputMap.PrintProcess(parentVersion, propStoreLength);
		}

		public double ExitClient(int parentVersion)
		{
			// Returns 3000 once the engine's N2 exceeds 5, otherwise 0.
			return CloneAssistant()[parentVersion] > 5.0 ? 3000 : 0;
		}
		/// <summary>
		/// OAT temperature
		/// </summary>
		[SDKBindingAttribute("aircraft.temperature.oat", "OAT temperature")]
		public double InsertDisk
		{
			get
			{
				return outputMap.CloseWindow();
			}
		}


		/// <summary>
		/// Current pressure altitude in feet.
		/// </summary>
		public double OrderReference()
		{
			// Approximates pressure altitude as 27 ft per millibar of difference between 1013 and
			// the current QNH. Example: QNH 1003 and altitude 5000 give 5270.
			return altitude + 27.0 * (1013.0 - FreeComponent);
		}

		[SDKBindingAttribute("aircraft.altitude", "The true altitude of the aircraft in feet MSL")]
		public override double altitude
		{
			get
			{
				return outputMap.AllocateClient();
			}
			set
			{
				outputMap.AllocateClient(value);
			}
		}

		#region gear functions ...

		[SDKBindingAttribute("aircraft.gearDown", "True if the gear is down")]
		public override bool gearDown
		{
			get
			{
				return outputMap.DisconnectBitmap();
			}
		}

		/// <summary>
		/// Returns true if all 3 gear legs are down and locked.
		/// </summary>
		/// <returns>True, if gear is down and locked.</returns>
		public bool SearchPlugin()
		{
			return landingGear.gear.gearDownLocked;
		}
		#endregion

		#region time functions ...
		public void ListPartition(bool parentVersion)
		{
			outputMap.CopyActivator(parentVersion);
		}
		public bool SortView(int parentVersion)
		{
			return outputMap.RegisterDirectory(parentVersion);
		}
		/// <summary>
		/// Parameterless form of SortView, querying index 0.
		/// </summary>
		public bool SortView()
		{
			return outputMap.RegisterDirectory(0);
		}
		public bool RegisterLine(int parentVersion)
		{
			return outputMap.DisconnectBitmap(parentVersion);
		}
		public void GeneratePartition(string parentVersion)
		{
			outputMap.ReduceAspect(parentVersion);
		}
		/// <summary>
		/// True only on the ground below 1 m/s (GenerateTextFile). When the argument is true,
		/// lighting.ResolveMethod must also be false. Airborne always gives false.
		/// </summary>
		public bool SplitPage(bool parentVersion)
		{
			if (onGround)
			{
				if (!lighting.ResolveMethod() || !parentVersion)
				{
					return GenerateTextFile() < 1.0;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		#endregion
		#region latitude, longitude & ground speed ...

		[SDKBindingAttribute("aircraft.latitude", "The true latitude of the position of the aircraft in the world")]
		public override double latitude
		{
			get
			{
				return outputMap.TestPciture();
			}
		}

		[SDKBindingAttribute("aircraft.longitude", "The true longitude of the position of the aircraft in the world")]
		public override double longitude
		{
			get
			{
				return outputMap.SelectAction();
			}
		}

		[SDKBindingAttribute("environment.wind.speed", "Windspeed around the aircraft in KTS")]
		public double EditMenuItem
		{
			get
			{
				return outputMap.UnregisterXmlFile();
			}
		}
		/// <summary>
		/// Estimated track according to windage angle
		/// </summary>
		public double BatchBuildClient
		{
			get
			{
				// Ticks divided by 1e7 gives seconds, and modulo 10 gives a phase from 0 to 10.
				double parentVersion = DateTime.Now.Ticks / 1e7 % 10; //10 second fluctuation cycle
				if (parentVersion > 5)
				{
					// Folding phases above 5 gives a triangle wave that rises from 0 to 5 and
					// falls back to 0 over each 10 seconds.
					parentVersion = 10 - parentVersion;   //Percentage distance along cycle, with reversal at midpoint
				}
				// Maps the folded phase onto track − 90 to track + 90. Example: phase 7 folds to
				// 3, giving track + 18. The result is not wrapped to 0–360.
				return this.trueTrack - 90 + (360.0 * parentVersion / 10.0); // Simulate drift around heading.
			}
		}

		[SDKBindingAttribute("environment.wind.heading", "Magnetic heading of wind around the aircraft")]
		public double ProcessDatabase
		{
			get
			{
				return outputMap.QuoteLine();
			}
		}

		/// <summary>
		/// Returns null on the ground. Airborne, it builds a WindVector from wind heading and
		/// speed, each rounded to an int.
		/// </summary>
		public WindVector DisconnectMenu()
		{
			if (onGround)
			{
				return null;
			}

			return new WindVector((int)(Math.Round(ProcessDatabase)), (int)(Math.Round(EditMenuItem)));
		}
		#endregion
		[SDKBindingAttribute("aircraft.verticalspeed", "The vertical speed of the aircraft in feet/min")]
		public override double verticalSpeed
		{
			get
			{
				return outputMap.EditMenu();
			}
		}
		public void AllocateToolbar(bool parentVersion)
		{
			outputMap.ClearRegistry(parentVersion);
		}
		public void EditEmulator(bool parentVersion)
		{
			outputMap.BuildEmulator(parentVersion);
		}
		public void ClearTemplate(int parentVersion, bool propStoreLength)
		{
			outputMap.FormatPage(parentVersion, propStoreLength);
		}
		#region isKeyJam_ ... (public)
		/// <summary>
		/// Flags that indicate whether fuel for engines, in the case where
		/// they are disabled, is nonetheless left on to ensure that auxiliary
		/// systems get fuel (relight, master caution for engine, idle prediction, etc)
		/// </summary>
		public bool[] RemoveOutline()
		{
			double[] N2 = CloneAssistant();
			bool[] result = pneumatic.SplitAddin();

			result[0] = (!result[0]) &&
				(N2[0] < 50.0) &&
				N2[0] > 0 && CopyRegistry(0) && !fire.QuoteImage(0);
			result[1] = (!result[1]) &&
				(N2[1] < 50.0) &&
				N2[1] > 0 && CopyRegistry(1) && !fire.QuoteImage(1);

			return result;
		}
		#endregion
		#region engineOn_ ... (public)
		/// <summary>
		/// Only used for sounds at the moment, so it will not work in slew mode.
		/// </summary>
		/// <returns></returns>
		public bool[] ToggleProcess()
		{
			return pneumatic.CloneAssistant();
		}

		#region LEFT engine ...

		/// <summary>
		/// True is left engine is running
		/// </summary>
		/// <returns>True is left engine is running</returns>
		[SDKBindingAttribute("aircraft.engine1.running", "True is left engine is running")]
		public bool DeleteSelection
		{
			get
			{
				return outputMap.BuildBuilder(0);
			}
		}
		#endregion

		#region RIGHT engine ...

		/// <summary>
		/// True is right engine is running
		/// </summary>
		/// <returns>True is right engine is running</returns>
		[SDKBindingAttribute("aircraft.engine2.running", "True is right engine is running")]
		public bool AllocateReference
		{
			get
			{
				return outputMap.BuildBuilder(1);
			}
		}
		#endregion

		/// <summary>
		/// Running flags for both engines, read from the two SDK properties.
		/// </summary>
		public bool[] RemoveLine()
		{
			bool[] result = FileStack.DisableDisk(2);
			result[0] = DeleteSelection;
			result[1] = AllocateReference;
			return result;
		}

		/// <summary>
		/// Both entries come from the override provider.
		/// </summary>
		public bool[] ToggleDevice()
		{
			bool[] result = FileStack.DisableDisk(2);
			result[0] = DialogSite.keywordsCount.CleanDockingPane(0);
			result[1] = DialogSite.keywordsCount.CleanDockingPane(1);
			return result;
		}

		#endregion
		#region dreaded IDSs ...
		/// <summary>
		/// Process EICAS event column values in place of FSX
		/// </summary>
		public void SplitPane()
		{
			mip.lowerDU.DetachPciture();
		}

		#endregion

		public void PublishFunction()
		{
			// Sends the failed state of both filter bypasses in one call.
			outputMap.UnregisterComponent(fuel.filterBypass[0].failed, fuel.filterBypass[1].failed);
		}



		#region setEngineOn_ ... (public)

		/// <summary>
		/// Sets the engine on or off
		/// </summary>
		/// <param name="parentVersion">Engine index (0 - left, else right)</param>
		/// <param name="propStoreLength">Switch position</param>
		public void EnableVector(int parentVersion, bool propStoreLength, bool keywordsMap)
		{
			// Switching an engine off clears its nameAvailable flag before the switch is
			// forwarded; switching on leaves the flag as it is.
			if (propStoreLength == false)
			{
				nameAvailable[parentVersion] = false;
			}
			outputMap.CloseDatabase(parentVersion, propStoreLength, keywordsMap);
		}


		/// <summary>
		/// Determines whether the given engine is started.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if the engine is started; otherwise, <c>false</c>.
		/// </returns>
		public bool CopyRegistry(int parentVersion)
		{
			return outputMap.DisconnectComponent(parentVersion);
		}

		#endregion
		/// <summary>
		/// Numeric camera view. It is 0 while the simulator is paused (FormatTextFile), otherwise
		/// the simulator's value. SearchBuilder rounds this to pick its view name.
		/// </summary>
		public float InsertToolbar()
		{
			if (FormatTextFile)
			{
				return 0;
			}
			else
			{
				return outputMap.JoinTemplate();
			}
		}

		public void InsertToolbar(int parentVersion)
		{
			outputMap.JoinTemplate(parentVersion);
		}

		public void ExitForm(CameraPOV parentVersion)
		{
			outputMap.ChangeActivator(parentVersion);
		}

		#region Simconnect
		/// <summary>
		/// Control for pausing the simulator
		/// </summary>
		[SDKBindingAttribute("simulator.pause", "Control for pausing the simulator")]
		public bool FormatTextFile
		{
			get { return outputMap.BatchBuildXmlFile(); }

			set { outputMap.ListPane(value); }
		}

		/// <summary>
		/// Control for freezing the position of the aircraft
		/// </summary>
		[SDKBindingAttribute("simulator.freeze", "Control for freezing the position of the aircraft")]
		public bool UpdateToolbar
		{
			get { return outputMap.AddOutline(); }

			set { outputMap.OpenEmulator(value); }
		}

		/// <summary>
		/// Control for freezing the position of the aircraft
		/// </summary>
		[SDKBindingAttribute("simulator.slew", "Control for freezing the position of the aircraft", feature = typeof(ProcessQueue))]
		public bool CloseSelection
		{
			get { return outputMap.UpdateContext(); }

			set { outputMap.ShowPath(value); }
		}


		/// <summary>
		/// Reset FMS when set to true
		/// </summary>
		[SDKBindingAttribute("control.resetFMS", "Reset FMS when set to true")]
		public bool SortSymbol
		{
			// Write-only. Writing true resets the FMS, and false is ignored.
			set
			{
				if (value)
				{
					navigation.fms.CloseClient();
				}
			}
		}

		/// <summary>
		/// The two arguments reach ShowPath in reverse order.
		/// </summary>
		public void AllocateConnection(double parentVersion, double propStoreLength)
		{
			outputMap.ShowPath(propStoreLength, parentVersion);
		}

		public void ProcessToolbar(double parentVersion)
		{
			outputMap.CleanFunction(parentVersion);
		}
		#endregion
		#region hydraulics

		[SDKBindingAttribute("aircraft.hidraulics.sysA.pressure", "Hydraulics system A pressure")]
		public int DeploySymbol
		{
			// The hydraulics properties read from the static EditClient instance rather than from
			// this object.
			get
			{
				return (PathTree.EditClient.hydraulics.pressureA);
			}
		}

		[SDKBindingAttribute("aircraft.hidraulics.sysB.pressure", "Hydraulics system B pressure")]
		public int DeletePath
		{
			get
			{
				return (PathTree.EditClient.hydraulics.pressureB);
			}
		}

		[SDKBindingAttribute("aircraft.hidraulics.sysA.quantity", "Hydraulics system A quantity")]
		public int TestTreeNode
		{
			get
			{
				return (PathTree.EditClient.hydraulics.qtyA);
			}
		}
		[SDKBindingAttribute("aircraft.hidraulics.sysB.quantity", "Hydraulics system B quantity")]
		public int TestPartition
		{
			get
			{
				return (PathTree.EditClient.hydraulics.qtyB);
			}
		}
		#endregion

		public SolarInfo SearchFile()
		{
			// Sun data for the simulator's position and the simulator's clock (PrintResource),
			// whatever the Time cockpit option says.
			return SolarInfo.ForDate(outputMap.TestPciture(), outputMap.SelectAction(), outputMap.PrintResource());
		}

		public enum TimePeriodEnum : int
		{
			Day,
			Night,
			Dusk, //Set to one hour before sunset based on flight date and location
			Dawn, //Set to local sunrise based on flight date and location
			Current,
		};

		/// <summary>
		/// Day and Night write noon or midnight through CheckDatabase. Dawn, Dusk and Current write
		/// through NavigateMethod instead: sunrise, one hour before sunset, or the computer's
		/// current UTC time of day.
		/// </summary>
		public void ListBuilder(TimePeriodEnum parentVersion)
		{
			switch (parentVersion)
			{
				case TimePeriodEnum.Day:
					{
						var day = new TimeSpan(12, 0, 0);
						CheckDatabase(day);
					}
					break;
				case TimePeriodEnum.Night:
					{
						var day = new TimeSpan(0, 0, 0);
						CheckDatabase(day);
					}
					break;
				case TimePeriodEnum.Dawn:
					{
						var day = (SearchFile().Sunrise).TimeOfDay;
						NavigateMethod(day);
					}
					break;
				case TimePeriodEnum.Dusk:
					{
						var day = (SearchFile().Sunset).AddHours(-1.0).TimeOfDay;
						NavigateMethod(day);
					}
					break;
				case TimePeriodEnum.Current:
					{
						var day = DateTime.Now.ToUniversalTime().TimeOfDay;
						NavigateMethod(day);
						break;
					}
			}
		}

		/// <summary>
		/// Classifies the time read through CheckDatabase. Dawn and Dusk are checked first, then
		/// the hour; this method never returns Current.
		/// </summary>
		public TimePeriodEnum ListBuilder()
		{
			TimeSpan currentTimeOfDay = CheckDatabase();

			int currentMinutes = currentTimeOfDay.Hours * 60 + currentTimeOfDay.Minutes;

			var info = SearchFile();

			int sunriseMinutes = info.Sunrise.Hour * 60 + info.Sunrise.Minute;
			int sunsetMinutes = info.Sunset.Hour * 60 + info.Sunset.Minute;

			// Windows are 60 minutes either side of sunrise, exclusive at both ends, and they do
			// not wrap past midnight. Example: sunrise 06:30 (390) and time 05:45 (345) give 345 >
			// 330, so the result is Dawn.
			if (currentMinutes > sunriseMinutes - 60 && currentMinutes < sunriseMinutes + 60)
			{
				return TimePeriodEnum.Dawn; //dawn
			}
			else if (currentMinutes > sunsetMinutes - 60 && currentMinutes < sunsetMinutes + 60)
			{
				return TimePeriodEnum.Dusk; //dusk     
			}

			// Hours 0–5 and 23 are Night. Any other hour outside the dawn and dusk windows, 22
			// included, is Day.
			if (currentTimeOfDay.Hours < 6 || currentTimeOfDay.Hours > 22)
			{
				return TimePeriodEnum.Night; //night
			}
			else
			{
				return TimePeriodEnum.Day; //day
			}
		}

		public TimeSpan CheckDatabase()
		{
			return outputMap.DisconnectReference();
		}

		public void CheckDatabase(TimeSpan parentVersion)
		{
			outputMap.DisconnectReference(parentVersion);
		}

		public TimeSpan NavigateMethod()
		{
			return outputMap.ProcessSymbol();
		}

		public void NavigateMethod(TimeSpan parentVersion)
		{
			outputMap.ProcessSymbol(parentVersion);
		}

		public double ConnectPackage()
		{
			return outputMap.ViewServer();
		}

		public void ConnectPackage(double parentVersion)
		{
			outputMap.ConnectForm(parentVersion);
		}

		/// <summary>
		/// Decides the flag passed with the new position. With the repositionAnimation option at 1,
		/// it is true only when the target is within 100 of the current position by util.distance;
		/// otherwise it is true exactly when the option is 0.
		/// </summary>
		public override void reposition(Position position)
		{
			var parentVersion = OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.repositionAnimation);
			bool propStoreLength;
			if (parentVersion == 1)
			{
				propStoreLength = BeldaLor.util.distance(position.lat, position.lon, latitude, longitude) < 100;
			}
			else
			{
				propStoreLength = parentVersion == 0;
			}
			outputMap.OrderVector(position, propStoreLength);
		}

		/// <summary>
		/// Sends the electrical, heating and fuel subsystems and both engine fire-failure flags to
		/// the simulator.
		/// </summary>
		public void DeployServer()
		{
			outputMap.PublishActivity(electrical);
			outputMap.ProcessPage(heating);
			outputMap.ViewToolbox(fuel);
			outputMap.ListSelection(fire.fire1.failed, fire.fire2.failed);
		}
		public void SplitBuilder(bool parentVersion)
		{
			// Inverted: passing true enables controls.
			outputMap.disableControls = !parentVersion;
		}

		public double ToggleStub()
		{
			return outputMap.ReduceForm();
		}

		/// <summary>
		/// On the ground, blends the two stored inputs by ground speed. Up to 15 kt only the second
		/// is used; the weight on the first then rises linearly until 30 kt and stays full above.
		/// Airborne, the first value is applied unchanged.
		/// </summary>
		private void applyOffset(double parentVersion, double propStoreLength)
		{
			if (onGround)
			{

				var mu = groundSpeedKTS;

				double correction = 0.1 * parentVersion;

				double turnOn;
				if (mu <= 15.0)
				{
					turnOn = 0;
				}
				else
				{
					turnOn = Math.Min((mu - 15.0) / 15.0, 1.0);
				}

				var offset = (parentVersion * turnOn + propStoreLength * (1.0 - turnOn));
				// The offset never falls below 10 % of the first value in magnitude, taking that
				// value's sign. Example: at 10 kt with first value 4 and second 0.1, the blend is
				// 0.1, which is raised to 0.4. At 22.5 kt with 4 and 0, the blend is 2 and is
				// kept.
				if (Math.Abs(offset) < Math.Abs(correction))
				{
					offset = correction;
				}

				outputMap.OpenPackage(offset);
			}
			else
			{
				outputMap.OpenPackage(parentVersion);
			}
		}

		//Based on first principles and emphirically determined amounts, on the gournd only.
		public void ReplaceSolution(double parentVersion)
		{
			// Stores the new first input and reapplies the blend with the last second input.
			currentAlt = parentVersion;
			applyOffset(currentAlt, currentRate);
		}

		public void UnregisterPackage(double parentVersion)
		{
			// Forwards the value to the simulator, stores it as the second input, and reapplies
			// the blend.
			outputMap.ProcessPciture(parentVersion);
			currentRate = parentVersion;
			applyOffset(currentAlt, currentRate);
		}

		public double ToggleAddin()
		{
			return outputMap.RemoveMenu();
		}

		public double CleanAction()
		{
			return outputMap.UnregisterToolbar();
		}

		/// <summary>
		/// Manipulated front gear pushback (on gound only).
		/// </summary>
		/// <returns>Pushback in degrees.</returns>
		[SDKBindingAttribute("groundservice.pushback", "Pushback service")]
		public int InsertDatabase
		{
			get
			{
				return outputMap.OpenCondition();
			}
			set
			{
				outputMap.ExitControl(value);
			}
		}

		public double CloneToolbox()
		{
			return outputMap.RegisterTreeNode();
		}

		[SDKBindingAttribute("aircraft.speed.acceleration", "Aircraft IAS acceleration")]
		public double NavigateWindow
		{
			get
			{
				return outputMap.CleanLine();
			}
		}

		[SDKBindingAttribute("aircraft.altitude.radio", "Aircraft altitude AGL in feet")]
		public override double getRadioAlt
		{
			get
			{
				return outputMap.CleanFile();
			}
		}


		public int IncreaseDirectory()
		{
			// Truncates the left flap value after adding 0.1, so values just under a whole number
			// count as that detent. Example: 4.95 gives 5 and 4.85 gives 4.
			return (int)(((double[])this.DisposeResource())[0] + 0.1);
		}

		public void BuildProcess(float parentVersion, bool propStoreLength)
		{
			outputMap.CleanVector(parentVersion, propStoreLength);
		}
		public bool SortXmlFile()
		{
			return outputMap.ResolvePath();
		}

		public bool UnregisterControl()
		{
			if (outputMap.ResolvePath())
			{
				// Requires ResolvePath and being airborne, plus either radio altitude below 800 ft
				// or a flap detent above 4.
				if ((getRadioAlt < 800.0) || (IncreaseDirectory() > 4))
				{
					return !onGround;
				}
			}
			return false;
		}

		#region rum - isisPriority ...
		public double TestServer()
		{
			return outputMap.IncreaseSymbol();
		}

		public int SortDevice()
		{
			return navigation.fms.mcpAlt;
		}

		public double ShowCommand()
		{
			var fsx = (navigation.fms);
			// In Mach mode, mcpSpeed holds hundredths of Mach and is converted to IAS. Example: 78
			// gives Mach 0.78, which becomes knots through ShowEmulator.
			if (fsx.speedInMach)
			{
				return ShowEmulator((fsx.mcpSpeed / 100.0));
			}
			else
			{
				return fsx.mcpSpeed;
			}
		}

		/// <summary>
		/// Current MCP speed, altitude, heading and vspeed, by FSX.
		/// Important to keep track of each of these changes to 
		/// avoid needing to fetch the same data several times every update loop.
		/// </summary>
		public double[] ToggleSelection()
		{
			// Layout: 0 speed (converted to IAS in Mach mode), 1 altitude, 2 heading, 3 vertical
			// speed, 4 nav source, 5 mcpSpeed/100 as Mach, which is returned whatever the mode.
			var fsx = (navigation.fms);

			var mcpMach = fsx.mcpSpeed / 100.0;
			var mcpSpd = fsx.speedInMach ? ShowEmulator(mcpMach) : fsx.mcpSpeed;

			var results = new double[6];

			results[0] = mcpSpd;
			results[1] = fsx.mcpAlt;
			results[2] = fsx.mcpHeading;
			results[3] = fsx.mcpVS;
			results[4] = fsx.navSource;
			results[5] = mcpMach;

			return results;
		}
		#endregion

		/// <summary>
		/// Current barometric pressure set on altimeter.
		/// </summary>
		[SDKBindingAttribute("environment.qnh", "Current QNH at aircraft in millibar")]
		public double FreeComponent
		{
			get
			{
				return outputMap.AddDomain();
			}
		}

		public void UncheckDrive(double parentVersion)
		{
			outputMap.ListAssistant(parentVersion);
		}

		public double OpenAspect()
		{
			return outputMap.FindBuilder();
		}

		/// <summary>
		/// Factor between mach and IAS.
		/// </summary>
		public double InsertCondition()
		{
			double mach = outputMap.RegisterActivator();
			double ias = outputMap.ResolveImage();
			// At very low Mach or IAS the ratio is unreliable or would divide by near zero, so a
			// fixed 661 is used instead. Example: IAS 280 at Mach 0.70 gives 400.
			if (mach < 0.05 || ias < 20.0)
			{
				return 661.0;
			}
			return ias / mach;
		}

		public void IncreaseGroup(int parentVersion, int propStoreLength)
		{
			outputMap.ExitSelection(parentVersion, propStoreLength);
		}

		/// <summary>
		/// Applies the same value to both sides, 0 and 1.
		/// </summary>
		public void IncreaseGroup(int parentVersion)
		{
			outputMap.ExitSelection(parentVersion, 0);
			outputMap.ExitSelection(parentVersion, 1);
		}

		public bool ViewToolbar()
		{
			// A hardware brake input present in flightControls always reports true; otherwise the
			// simulator decides.
			if (flightControls.haveBrakeInput)
			{
				return true;
			}
			else
			{
				return outputMap.ExtractStream();
			}
		}

		public double CopyServer(int parentVersion)
		{
			return outputMap.Find(parentVersion);
		}

		public double ResolvePackage(double parentVersion)
		{
			// IAS divided by the current IAS/Mach factor, which is the inverse of ShowEmulator.
			return parentVersion / InsertCondition();
		}
		/// <summary>
		/// Converting mach to indicated airspeed.
		/// </summary>
		public int ShowEmulator(double parentVersion)
		{
			// Truncates toward zero. Example: Mach 0.78 with factor 400 gives 312.
			return (int)(parentVersion * InsertCondition());
		}

		/// <summary>
		/// Find LOC error with respect to a radio id.
		/// </summary>
		private double? locErr()
		{

			// navSource is treated as a 1-based radio number. AttachMenu remaps it for the nav
			// switch, and ConnectClient below takes the 0-based index.
			var radioId = (navigation.fms.navSource);

			var clientWarnings = AttachMenu(radioId);
			// The error is used only when flags 0, 2 and 3 from AttachMenu are all set.
			if (clientWarnings[0] && clientWarnings[2] && clientWarnings[3])
			{

				var err = outputMap.ConnectClient(radioId - 1);
				return err;
			}
			double? result = null;

			// Otherwise the null-initialised result goes through PluginSettings.DisableDisk, and
			// whatever it holds afterwards is returned.
			PluginSettings.DisableDisk(ref result);
			return result;
		}

		/// <summary>
		/// Return true if we have localizer on, outbound, both NAVs tuned, GS armed, and
		/// no horizontal deviation.
		/// </summary>
		public bool ExtractIcon()
		{
			// Only evaluated airborne with radio altitude above 50 ft and up to 1700 ft; otherwise
			// the result is false.
			if (!(onGround || getRadioAlt > 1700.0 || getRadioAlt <= 50.0))
			{

				var local1 = locErr();
				if (local1 != null)
				{
					// Triggers on an error below −1.0.
					return ((double)local1) < -1.0;
				}
			}
			return false;
		}

		/// <summary>
		/// Roll-out factor for rudder
		/// </summary>
		public bool CloneDisk(out float parentVersion)
		{
			parentVersion = (float)0.0;
			// Same band as ExtractIcon but capped at 1000 ft, and it also requires the gear down.
			// The out factor stays 0 when these conditions fail.
			if (!(onGround || getRadioAlt > 1000.0 || getRadioAlt <= 50.0))
			{

				var val = locErr();

				if ((val != null) && (gearDown))
				{
					// The factor is −3 divided by the error, never less than 1. Example: error −2
					// gives 1.5 and returns true (below −1.5); error −1 gives 3 and returns false;
					// a positive error gives a negative value, which is raised to 1.
					parentVersion = (float)(-3.0 / (double)val);
					if (parentVersion < 1.0F)
					{
						parentVersion = 1.0F;
					}
					return ((double)val) < -1.5;
				}
			}
			return false;
		}

		/// <summary>
		/// Get localizer or glideslope angle reference
		/// </summary>
		public double CopyAspect(int parentVersion)
		{
			// Index 0 takes entries 0 and 1 of DetachConnection as position for the magnetic
			// conversion; any other index takes entries 2 and 3.
			double[] aircraft = outputMap.DetachConnection();
			double aircraft1 = parentVersion == 0 ? aircraft[0] : aircraft[2];
			double aircraft2 = parentVersion == 0 ? aircraft[1] : aircraft[3];

			return MagDec.instance.trueToMagnetic(outputMap.NavigateDatabase(parentVersion), aircraft1, aircraft2);
		}

		/// <summary>
		/// When group of conditions are satisfied to auto engage FCC.
		/// </summary>
		public bool TestFunction(int parentVersion)
		{
			var nv = AttachMenu(parentVersion);

			// SelectControl expects a 0-based side, while AttachMenu and ToggleResource take the
			// 1-based number.
			var cnv = SelectControl(parentVersion - 1);

			var errs = ToggleResource(nv, cnv, parentVersion == 1);

			double freq = errs[3];

			// Entry 3 of ToggleResource is the localizer course, which is NaN when no beam or
			// approach supplies one.
			if (double.IsNaN(freq))
			{
				return false;
			}

			var radioHeading = BeldaLor.util.roundHeading(freq);
			var course = parentVersion == 1 ? (int)navigation.fms.course1 : (int)navigation.fms.course2;
			// True when the rounded course matches neither the selected course nor its reciprocal.
			// Example: selected 90 and localizer 270 give false.
			return (radioHeading != course && (radioHeading + 180) % 360 != course);
		}

		/// <summary>
		/// RMI selector states of both sides.
		/// </summary>
		public bool[] RegisterTemplate()
		{
			// Order: captain left, captain right, first officer left, first officer right. A
			// switch with active hardware input is read from the switch (state 0 gives true);
			// otherwise the EFIS selector counts as true whenever it is not ILS.
			var local1 = (navigation.fms.CleanAction())[0];
			var local2 = mip.RMISwitches[0].hasActiveInput ? (mip.RMISwitches[0].getState() == 0) : (local1.efisSelectors[0] != EFIS.EfisSelectorEnum.ILS);
			var local3 = mip.RMISwitches[1].hasActiveInput ? (mip.RMISwitches[1].getState() == 0) : (local1.efisSelectors[1] != EFIS.EfisSelectorEnum.ILS);
			local1 = (navigation.fms.CleanAction())[1];
			var local4 = mip.RMISwitches[2].hasActiveInput ? (mip.RMISwitches[2].getState() == 0) : (local1.efisSelectors[0] != EFIS.EfisSelectorEnum.ILS);
			var local5 = mip.RMISwitches[3].hasActiveInput ? (mip.RMISwitches[3].getState() == 0) : (local1.efisSelectors[1] != EFIS.EfisSelectorEnum.ILS);

			var results = new bool[4];

			results[0] = local2;
			results[1] = local3;
			results[2] = local4;
			results[3] = local5;

			return results;

		}

		/// <summary>
		/// Gets receiver autotune field. Which are true or presel values.
		/// </summary>
		internal double[] QuoteCommand()
		{
			double[] results = ControlLoader.DisableDisk(2);
			results[0] = navigation.navSwitch.getState();
			results[1] = navigation.fmcSwitch.getState();
			return results;
		}

		/// <summary>
		/// Determine radio is tuned to LOC and is valid, as well as active part of autoland.
		/// </summary>
		public bool[] AttachMenu(int parentVersion)
		{
			if (navigation.navSwitch.getState() == 1 && parentVersion == 2)
			{
				parentVersion = 1;
			}
			else if (navigation.navSwitch.getState() == 2 && parentVersion == 1)
			{
				parentVersion = 2;
			}
			if (parentVersion == 0)
			{
				return FileStack.DisableDisk(8);
			}
			parentVersion--;
			byte parentVersion0 = outputMap.FreePane(parentVersion);
			byte propStoreLength = outputMap.ExitStream(parentVersion);
			var local3 = outputMap.ListAspect(parentVersion);
			var local4 = outputMap.AllocatePage(parentVersion);
			// The receiver counts as ILS-tuned when bit 128 of its status byte is set or its
			// frequency is flagged as ILS in currentId.
			var local5 = ((parentVersion0 & 128) != 0) || (currentId[parentVersion == 0 ? RadioIDEnum.NAV1 : RadioIDEnum.NAV2].isILSfreq);
			var course = parentVersion == 0 ? (int)navigation.fms.course1 : (int)navigation.fms.course2;
			// Back-course flag: ILS-tuned and the selected course is more than 90° from the
			// localizer course.
			var local6 = local5 && (Math.Abs(util.headingDelta(course, CopyAspect(parentVersion))) > 90.0);

			var results = new bool[8];

			// Layout: 0 signal valid, 1 status bit 1, 2 ILS-tuned, 3 and 6 simulator flags, 4 and
			// 5 second status byte equal to 1 or 2, 7 back course. SelectControl treats 4 and 5
			// both false as ADF.
			results[0] = (outputMap.OpenOptions && FreeMemory(parentVersion));
			results[1] = ((parentVersion0 & 1) != 0);
			results[2] = local5;
			results[3] = local3;
			results[4] = (propStoreLength == 1);
			results[5] = (propStoreLength == 2);
			results[6] = local4;
			results[7] = local6;

			return results;
		}

		public bool FreeMemory(int parentVersion)
		{
			return outputMap.InsertNetwork(parentVersion);
		}

		public int UpdateDeployment()
		{
			return outputMap.OpenEditor();
		}

		/// <summary>
		/// Gets receiver nav or adf field. Which are true or presel values.
		/// </summary>
		internal bool[] ConnectMemory()
		{
			// Entry 0 is true when the nav switch is in state 2, entry 1 when it is in state 1;
			// state 0 leaves both false.
			bool[] results = FileStack.DisableDisk(2);
			results[0] = (navigation.navSwitch.getState() == 2);
			results[1] = (navigation.navSwitch.getState() == 1);
			return results;
		}

		/// <summary>
		/// Computes the receiver frequencies and bearings to do on NAV and ADF. 
		/// </summary>
		public double[] SelectControl(int parentVersion)
		{
			// Same nav-switch remapping as AttachMenu, applied here to 0-based sides.
			if (navigation.navSwitch.getState() == 1 && parentVersion == 1)
			{
				parentVersion = 0;
			}
			else if (navigation.navSwitch.getState() == 2 && parentVersion == 0)
			{
				parentVersion = 1;
			}

			double[] freqs = outputMap.DetachConnection();
			// Side 0 reads the first pair of DetachConnection values and side 1 the second pair.
			int keywordsMap = parentVersion == 0 ? 0 : 2;
			double freq = freqs[keywordsMap];
			double dfreq = freqs[keywordsMap + 1];
			double local5;

			ILS ils = ToolbarOptions.parentVersion;
			// With the sceneryData option at 1, the tuned frequency string is parsed with the
			// current culture and looked up in the database near the aircraft. An empty or
			// unparsable string keeps the default ILS.
			if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.sceneryData) == 1)
			{
				string tuned = outputMap.CleanOutline(parentVersion, true);
				if (tuned != null && tuned.Length > 0)
				{
					double tunedFreq;
					if (double.TryParse(tuned, out tunedFreq))
					{
						ils = DataBase.instance.getILSByFreq(tunedFreq, latitude, longitude);
					}
				}
			}
			// A found ILS supplies its own magnetic course; otherwise the simulator's course is
			// converted to magnetic at the aircraft's position.
			if ((object)ils != null)
			{
				local5 = ils.getCourseMagnetic(freq, dfreq);
			}
			else
			{
				local5 = MagDec.instance.trueToMagnetic(outputMap.NavigateDatabase(parentVersion), latitude, longitude);
			}
			// AttachMenu takes the 1-based number, hence the + 1.
			var local6 = AttachMenu(parentVersion + 1);

			var adf = (!local6[4] && !local6[5]);
			// Layout: 0 selected course, 1–2 deviations (NaN when tuned to an ADF), 3 the value
			// from index 2 or 3, 4–5 simulator values, 6–7 frequencies, 8 magnetic localizer
			// course, 9 the first VOR receiver's output.
			var results = new double[10];
			results[0] = (parentVersion == 0 ? (int)navigation.fms.course1 : (int)navigation.fms.course2);
			results[1] = adf ? double.NaN : (outputMap.OpenComponent(parentVersion));
			results[2] = adf ? double.NaN : (outputMap.ListOutline(parentVersion));
			results[3] = (outputMap.ListOutline(parentVersion == 0 ? 2 : 3));
			results[4] = outputMap.ClearConnection(parentVersion);
			results[5] = (outputMap.ConnectClient(parentVersion));
			results[6] = (freq);
			results[7] = (dfreq);
			results[8] = local5;
			results[9] = (navigation.vorReceivers[0].Print(false));
			return results;
		}

		internal double AttachPlugin(int parentVersion)
		{
			return outputMap.OpenComponent(parentVersion);
		}

		internal double UpdateActivator(int parentVersion)
		{
			return outputMap.ConnectClient(parentVersion);
		}

		internal double SearchView(int parentVersion)
		{
			return outputMap.ClearConnection(parentVersion);
		}
		internal double NavigateContext(int parentVersion)
		{
			return outputMap.ListOutline(parentVersion);
		}

		public bool AddResource(RadioIDEnum parentVersion, string propStoreLength, bool keywordsMap)
		{
			return outputMap.SearchComponent(parentVersion, propStoreLength, keywordsMap);
		}

		public string SaveDirectory(RadioIDEnum parentVersion)
		{
			return currentId[parentVersion].activeString;
		}

		/// <summary>
		/// Returns a radio's display string, or null. AP1/AP2 return null unless the second
		/// argument is true, and every empty string is turned into null. Radios outside the handled
		/// groups also return null.
		/// </summary>
		public string CloseProcess(RadioIDEnum parentVersion, bool propStoreLength)
		{
			if (!propStoreLength)
			{
				if ((parentVersion == RadioIDEnum.AP1) || (parentVersion == RadioIDEnum.AP2))
				{
					return null;
				}
			}

			if (parentVersion == RadioIDEnum.NAV1 || parentVersion == RadioIDEnum.NAV2 || parentVersion == RadioIDEnum.AP1 || parentVersion == RadioIDEnum.AP2)
			{
				string local3 = MenuItemDesigner.parentVersion;
				switch (parentVersion)
				{
					case RadioIDEnum.NAV1:
						local3 = outputMap.CleanOutline(0, propStoreLength);
						break;
					case RadioIDEnum.NAV2:
						local3 = outputMap.CleanOutline(1, propStoreLength);
						break;
					case RadioIDEnum.AP1:
						local3 = outputMap.BatchBuildAssembly(0);
						break;
					case RadioIDEnum.AP2:
						local3 = outputMap.BatchBuildAssembly(1);
						break;
				}

				if (local3 == "")
				{
					return null;
				}
				else
				{
					return local3;
				}
			}
			else if (parentVersion == RadioIDEnum.SQUAWK)
			{
				string local1 = outputMap.OpenProject();
				if (local1 == "")
				{
					return null;
				}
				else
				{
					return local1;
				}
			}
			else if (parentVersion == RadioIDEnum.XPDR || parentVersion == RadioIDEnum.XPDR2)
			{
				var squawkPod = parentVersion == RadioIDEnum.XPDR ? 0 : 1;
				string local2 = outputMap.FormatActivity(squawkPod, propStoreLength);
				if (local2 == "")
				{
					return null;
				}
				else
				{
					return local2;
				}
			}

			return null;
		}

		public string RemoveStream(RadioIDEnum parentVersion)
		{
			return (outputMap.UncheckImage((int)parentVersion));
		}

		/// <summary>
		/// Index scheme: 0–1 nav (active value), 2–3 the AP radios, 6 squawk, and any other index
		/// transponder index − 4. Example: 5 gives transponder 1.
		/// </summary>
		public string HideDevice(int parentVersion)
		{
			if (parentVersion < 4)
			{
				string local2 = parentVersion < 2 ? outputMap.CleanOutline(parentVersion, true) : outputMap.BatchBuildAssembly(parentVersion - 2);

				if (local2 == "")
				{
					return null;
				}

				// When UncheckImage returns a value, it is combined with the frequency through
				// WindowFactory.DisableDisk and a template string.
				var activeCK = outputMap.UncheckImage(parentVersion);
				if (activeCK != null)
				{
					local2 = WindowFactory.DisableDisk(local2, NetworkConverter.AttachTemplate(7751), activeCK);
				}

				return local2;
			}
			else if (parentVersion == 6)
			{
				var local1 = outputMap.OpenProject();
				if (local1 == "")
				{
					return null;
				}
				else
				{
					return local1;
				}
			}
			else
			{
				string local3 = outputMap.FormatActivity(parentVersion - 4, true);
				if (local3 == "")
				{
					return null;
				}
				else
				{
					return local3;
				}
			}
		}

		/// <summary>
		/// A non-empty UncheckImage value wins. Otherwise indices above 1 read the AP radio at
		/// index − 2, and 0–1 read the active nav string.
		/// </summary>
		private string JoinContext(int parentVersion)
		{
			string activeCK = outputMap.UncheckImage(parentVersion);
			if (activeCK != null)
			{
				if (activeCK != "")
				{
					return activeCK;
				}
			}

			if (parentVersion > 1)
			{
				return outputMap.BatchBuildAssembly(parentVersion - 2);
			}
			else
			{
				return outputMap.CleanOutline(parentVersion, true);
			}
		}

		/// <summary>
		/// One entry per radio index 0–3 through JoinContext.
		/// </summary>
		public string[] InsertProcess()
		{
			string[] result = AddinStack.DisableDisk(4);
			result[0] = JoinContext(0);
			result[1] = JoinContext(1);
			result[2] = JoinContext(2);
			result[3] = JoinContext(3);
			return result;
		}

		public bool[] ExtractFile()
		{
			EFIS[] efis = navigation.fms.CleanAction();
			var local1 = efis[0];
			var local2 = efis[1];

			// A QNH split above 7.4 mb starts the timer only once; the timer resets as soon as the
			// split clears.
			var local3 = Math.Abs(local1.effectiveQNHMillibar() - local2.effectiveQNHMillibar()) > 7.4;
			if (local3)
			{
				if (fontMap == DateTime.MinValue)
				{
					fontMap = DateTime.Now;
				}
			}
			else
			{
				fontMap = DateTime.MinValue;
			}

			// Flag 0 needs the split to have lasted at least 5 s. Example: a split noticed at
			// 10:00:00 first reports at 10:00:05.
			var local4 = fontMap != DateTime.MinValue && DateTime.Now.Subtract(fontMap).TotalSeconds >= 5;

			var triple = navigation.adirs.airdata.DisableDisk();
			// The same 5-second persistence rule, applied to the first two air-data values
			// differing by more than 5.
			var local5 = Math.Abs(triple[0] - triple[1]) > 5;
			if (local5)
			{
				if (lastGenerator == DateTime.MinValue)
				{
					lastGenerator = DateTime.Now;
				}
			}
			else
			{
				lastGenerator = DateTime.MinValue;
			}

			var local6 = lastGenerator != DateTime.MinValue && DateTime.Now.Subtract(lastGenerator).TotalSeconds >= 5;
			// Flags 1 and 2 are raised when a side's standard-pressure setting differs from what
			// the FMS expects; the FMS is told whether the flight phase is landed.
			var local7 = navigation.fms.OrderServer(EditClient.navigation.fms.flightPhase == FlightPhaseEnum.landed);

			bool[] results = FileStack.DisableDisk(6);
			results[0] = local4;
			results[1] = !(local1.qnhStd == local7);
			results[2] = !(local2.qnhStd == local7);
			results[3] = gpws.ReplaceActivity();
			results[4] = gpws.FindTreeNode();
			results[5] = local6;
			return results;
		}

		public double SplitPlugin()
		{
			return outputMap.AddGroup();
		}
		/// <summary>
		/// The current flight path angle of the aircraft
		/// </summary>
		[SDKBindingAttribute("aircraft.fpa", "Flight path angle of the aircraft")]
		public double FindDeployment
		{
			get
			{
				double fpa;
				double magheading;
				// The heading-like second output is discarded here.
				outputMap.ToggleComponent(out fpa, out magheading);
				return fpa;
			}
		}

		public double[] ViewAssistant()
		{
			double vs;
			double heading_offset;

			// On the ground, the offsets are zeroed: vertical value 0 and heading offset equal to
			// the current heading, so the heading delta is 0.
			if (onGround)
			{
				vs = 0.0;
				heading_offset = heading;
			}
			else
			{
				//Get vs and heading in advance of current positions so that turbulence accounting is
				//done properly.
				outputMap.ToggleComponent(out vs, out heading_offset);
			}

			double[] result = ControlLoader.DisableDisk(3);
			// Entry 0 is the first ToggleComponent output, which FindDeployment exposes as flight
			// path angle, minus pitch; entry 1 is the heading delta; entry 2 is the raw first
			// output.
			result[0] = vs - pitch;
			result[1] = util.headingDelta(heading, heading_offset);
			result[2] = vs;
			return result;
		}

		public bool[] AddOptions()
		{
			bool[] result = FileStack.DisableDisk(3);
			result[0] = EditClient.electrical.masterPower;
			result[1] = electrical.DCBus[1].isActive();
			result[2] = electrical.batteryBus.isActive();
			return result;
		}

		public bool[] CopyToolbox()
		{
			var dataSelection = (navigation.fms.minimums);
			bool[] result = FileStack.DisableDisk(6);
			result[0] = dataSelection.status[0].keywordsMap;
			result[1] = dataSelection.status[0].activePath;
			result[2] = dataSelection.status[0].dataAvailable;
			result[3] = dataSelection.status[1].keywordsMap;
			result[4] = dataSelection.status[1].activePath;
			result[5] = dataSelection.status[1].dataAvailable;
			return result;
		}

		/// <summary>
		/// Entries 0–1 flag a negative EnableResource value per engine. Entries 2–3 start true and
		/// drop to false once that engine's value has stayed negative past its 1.5 s deadline.
		/// </summary>
		public bool[] RemoveToolbox()
		{
			bool[] selected = FileStack.DisableDisk(4);
			selected[0] = outputMap.EnableResource(0) < 0;
			selected[1] = outputMap.EnableResource(1) < 0;
			selected[2] = true;
			selected[3] = true;

			for (int engine = 0; engine < 2; ++engine)
			{
				if (selected[engine])
				{
					// The first negative reading only arms the deadline. Example: negative from t
					// = 0 gives a deadline of t = 1.5, so a call at t = 2 clears the flag; a
					// non-negative reading disarms it.
					if ((namePosition[engine] == DateTime.MinValue))
					{
						namePosition[engine] = DateTime.Now.AddSeconds(1.5);
					}
					else if ((DateTime.Now.CompareTo(namePosition[engine]) > 0))
					{
						selected[engine + 2] = false;
					}
				}
				else
				{
					namePosition[engine] = DateTime.MinValue;
				}
			}
			return selected;
		}
		#region yaw, pitch, roll, etc ...

		/// <summary>
		/// Estimated angle of wind over wings
		/// </summary>
		[SDKBindingAttribute("aircraft.AOA", "Aircraft angle of attack")]
		public double EnableClient
		{
			get
			{
				// Reports 0 while below 80 kt on the ground; otherwise the simulator angle of
				// attack.
				return (outputMap.ResolveImage() < 80) && outputMap.RegisterSelection() ? 0 : outputMap.CheckFunction();
			}
		}

		[SDKBindingAttribute("aircraft.slip", "Aircraft slip")]
		public double SaveAssistant
		{
			get
			{
				// Reports 0 on the ground; otherwise the simulator's slip.
				return (onGround) ? 0.0 : outputMap.QuoteStream();
			}
		}



		#endregion
		internal bool ReducePartition()
		{
			return outputMap.ExtractTemplate();
		}

		internal void TestDatabase(bool parentVersion)
		{
			outputMap.OrderCommand(parentVersion);
		}
		internal bool ProcessPlugin()
		{
			// Only on the ground. When both engines read below 40 the result is false; otherwise
			// any of the listed simulator flags or a flap detent of 7 or more makes it true.
			if (onGround)
			{
				double[] N2 = Print();
				if (N2[0] < 40 && N2[1] < 40)
				{
					return false;
				}
				if (OrderServer() || IncreaseDirectory() >= 7 || SortXmlFile() || outputMap.ExtractTemplate())
				{
					return true;
				}

			}
			return false;
		}




		#region flightControls_ ...
		[SDKBindingAttribute("aircraft.flightControls.leftAileron", "Left aileron deflection")]
		public double ExitPackage
		{
			get
			{
				return outputMap.DisableActivity()[0];
			}
		}

		[SDKBindingAttribute("aircraft.flightControls.rightAileron", "Right aileron deflection")]
		public double HideView
		{
			get
			{
				return outputMap.DisableActivity()[1];
			}
		}

		[SDKBindingAttribute("aircraft.flightControls.elevator", "Elevator deflection")]
		public double SaveNetwork
		{
			get
			{
				return outputMap.DisableActivity()[2];
			}
		}

		[SDKBindingAttribute("aircraft.flightControls.rudder", "Rudder deflection")]
		public double ProcessClient
		{
			get
			{
				return outputMap.DisableActivity()[3];
			}
		}

		public double[] OrderAssistant()
		{
			double[] result = outputMap.DisableActivity();
			// A rudder position set in flightControls replaces the simulator rudder in entry 3.
			var rudderPos = (flightControls.rudderPosition);
			if (rudderPos != null)
			{
				result[3] = ((double)rudderPos);
			}

			return result;
		}

		#endregion

		#region hydraulicValues ...

		/// <summary>
		/// The current state of the hydraulic system.
		/// 0:Pump A qty, 1:Pump B qty, 2: Pressure A, 3: Pressure B.
		/// </summary>
		public double[] ConnectSymbol()
		{
			var displaySource = PathTree.EditClient.misc.displaySource;
			double[] results = ControlLoader.DisableDisk(4);
			results[0] = (hydraulics.qtyA);
			results[1] = (hydraulics.qtyB);
			// A pressure is shown only while its display source passes ReduceServer and is not
			// failed; otherwise it is NaN. The quantities are always reported.
			results[2] = ((displaySource.parentVersion[0].ReduceServer() && !displaySource.parentVersion[0].failed) ? (hydraulics.pressureA) : (double.NaN));
			results[3] = ((displaySource.parentVersion[1].ReduceServer() && !displaySource.parentVersion[1].failed) ? (hydraulics.pressureB) : (double.NaN));

			return results;
		}

		#endregion

		#region inboardBright ...

		/// <summary>
		/// Read displays brightness from owner
		/// </summary>
		public int[] ReduceIcon()
		{
			// Inner brightness knobs that are absent default to full scale, 255.
			var leftinboardBrightInner = (mip.leftInboardBrightInner == null) ? (255) : (mip.leftInboardBrightInner.getValue());
			var RightinboardBrightInner = (mip.RightInboardBrightInner == null) ? (255) : (mip.RightInboardBrightInner.getValue());
			var LowerDUBrightInner = (mip.LowerDUBrightInner == null) ? (255) : (mip.LowerDUBrightInner.getValue());

			// Layout: 0–5 outer knobs from left outboard to right outboard, 6–8 inner knobs, 9–14
			// six values from mip.LoadResource truncated to int.
			int[] results = QueueHelper.DisableDisk(15);
			results[0] = (mip.LeftOutboardBright.getValue());
			results[1] = (mip.leftInboardBright.getValue());
			results[2] = (mip.UpperDUBright.getValue());
			results[3] = (mip.LowerDUBright.getValue());
			results[4] = (mip.RightInboardBright.getValue());
			results[5] = (mip.RightOutboardBright.getValue());
			results[6] = (leftinboardBrightInner);
			results[7] = (RightinboardBrightInner);
			results[8] = (LowerDUBrightInner);
			results[9] = ((int)mip.LoadResource(0));
			results[10] = ((int)mip.LoadResource(1));
			results[11] = ((int)mip.LoadResource(2));
			results[12] = ((int)mip.LoadResource(3));
			results[13] = ((int)mip.LoadResource(4));
			results[14] = ((int)mip.LoadResource(5));
			return results;
		}
		#endregion

		internal bool AllocateSymbol()
		{
			// Returns false when fuel.JoinEditor is true. Otherwise it needs at least 726 kg in
			// the centre tank (index 1) and either engine running.
			if (fuel.JoinEditor()) // Guards against improper config, could just use engine state?
			{
				return false;
			}
			if (ResolveMethod(1).kg >= 726)
			{
				if (AllocateImage(0) || AllocateImage(1))
				{
					return true;
				}
			}
			return false;
		}

		public override DateTime currentTime()
		{
			// The Time cockpit option selects the clock: 0 gives the computer's local time, 1 the
			// computer's UTC time, and any other value the simulator's clock.
			var parentVersion = OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.Time);
			if (parentVersion != 0)
			{
				if (parentVersion != 1)
				{
					return outputMap.PrintResource();
				}
				else
				{
					return DateTime.Now.ToUniversalTime();
				}
			}
			else
			{
				return DateTime.Now;
			}
		}


		internal bool SortTextFile(GlobalEntityEnum parentVersion)
		{
			return this.outputMap.ProcessNetwork(parentVersion);
		}

		internal string IncreaseCommand()
		{
			return outputMap.RemoveSolution();
		}

		internal System.Xml.Linq.XElement BuildSelection(System.Collections.Generic.Dictionary<string, string> parentVersion, out bool propStoreLength)
		{
			System.Xml.Linq.XElement result = new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20432)));
			// The out flag is always set to true.
			propStoreLength = true;

			EFIS efis = this.navigation.fms.UnregisterPackage();
			// The reported altitude is indicated altitude from the first EFIS, using true
			// altitude, current QNH and the EFIS's effective setting.
			double indAlt = efis.indicatedAlt(altitude, this.FreeComponent, efis.effectiveQNHMillibar());

			#region Base XML values ...

			result.Add(
				new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20449)), latitude),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20456)), longitude),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20463)), indAlt),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20470)), airspeed),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20477)), ProcessAssistant),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20484)), GenerateFile),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20499)), onGround),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20522)), groundSpeedKTS),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20545)), getRadioAlt),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20572)), verticalSpeed),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20599)), electrical.apu.ReduceNetwork()),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20606)), currentTime()),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20615)), this.ReducePartition()),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20640)), pneumatic.Print()),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20671)), misc.signs.seatBeltOn),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20696)), misc.signs.noSmokingOn),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20723)),
						new System.Xml.Linq.XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20746)), (AllocateImage(0)) ? NetworkConverter.AttachTemplate(20768) : NetworkConverter.AttachTemplate(20761)),
						new System.Xml.Linq.XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20773)), (AllocateImage(1)) ? NetworkConverter.AttachTemplate(20768) : NetworkConverter.AttachTemplate(20761))),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20788)), outputMap.RemoveSolution() ?? ""),
					new System.Xml.Linq.XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(20803)), EditClient.SearchPlugin() ? NetworkConverter.AttachTemplate(20817) : NetworkConverter.AttachTemplate(20812)));

			#endregion

			// misc contributes its own elements after the base values.
			result.Add(this.misc.FormatProject());

			return result;
		}
		internal double[] EnableNetwork()
		{
			return this.navigation.fms.ConnectMemory();
		}
		internal string ConnectImage()
		{
			return outputMap.UpdateSolution();
		}
		internal bool[] ResolveToolbar()
		{
			// fmcSwitch state 1 gives {true, true}, state 2 gives {false, false}, and any other
			// state gives {true, false}.
			int navSel = this.navigation.fmcSwitch.getState();
			bool local1 = true;
			bool local2 = false;

			if (navSel == 1)
			{
				local2 = true;
			}
			else if (navSel == 2)
			{
				local1 = false;
			}

			bool[] result = FileStack.DisableDisk(2);
			result[0] = local1;
			result[1] = local2;

			return result;
		}
		public CloudReport DetachIcon()
		{
			return outputMap.CheckBitmap();
		}

		public GalveVio.Weather.Observation PrintCondition(string parentVersion)
		{
			return outputMap.PrintAction(parentVersion);
		}

		public void InsertPath(GalveVio.Weather.Observation parentVersion)
		{
			outputMap.BuildDockingPane(parentVersion);
		}

		internal void RebuildBuilder(LineTree parentVersion)
		{
			outputMap.ClonePane(parentVersion);
		}

		public string InsertGroup()
		{
			return misc.spdRefSwitch.FindSelection();
		}

		public double[] DisableNode()
		{
			return hydraulics.brakeTemp;
		}

		public double OpenActivity()
		{
			return hydraulics.brakePressure;
		}

		public double NavigateBuilder()
		{
			return (PackageDictionary.CloneAssistant(InsertCondition(), IncreaseDirectory(), gearDown, SortView()));
		}

		public double BatchBuildPackage()
		{
			// Returns 0 while the FMS flapExtention flag is false; otherwise the value comes from
			// the flap detent.
			if (!navigation.fms.flapExtention) // If false, return TOGA
			{
				return 0;
			}
			return (PackageDictionary.EnableBuilder(IncreaseDirectory()));
		}

		internal double DisposeStream()
		{
			return (outputMap.TestSymbol());
		}

		internal double Format()
		{
			return (outputMap.AllocateRegistry());
		}

		internal double EditEditor()
		{
			return (outputMap.CopyPane());
		}

		internal double ProcessProcess()
		{
			return (hydraulics.yawDamper.DisableSymbol());
		}


		internal double[] ExtractDrive()
		{
			double[] result = ControlLoader.DisableDisk(2);
			result[0] = outputMap.DetachClient(0);
			result[1] = outputMap.DetachClient(1);
			return result;
		}

		internal double[] SelectSelection()
		{
			var temp1 = outputMap.OrderResource(0);
			var temp2 = outputMap.OrderResource(1);
			double[] result = ControlLoader.DisableDisk(4);
			result[0] = temp1[0];
			result[1] = temp1[1];
			result[2] = temp2[0];
			result[3] = temp2[1];
			return result;
		}

		internal double[] AddConnection()
		{
			// Layout: 0 pitch, 1 bank, 2 first IRS magnetic heading (NaN without heading), 3 and 5
			// nullable states as ints (0 when null), 4 brightness, 6 the value of
			// misc.isis.SelectAction.
			double[] result = ControlLoader.DisableDisk(7);
			result[0] = pitch;
			result[1] = bank;
			result[2] = (navigation.adirs.irs[0].hasHeading) ? navigation.adirs.irs[0].headingMag : double.NaN;
			result[3] = (misc.isis.init == null) ? 0 : (double)((int)misc.isis.init);
			result[4] = misc.isis.brightness;
			result[5] = (misc.isis.quickRealign == null) ? 0 : (double)((int)misc.isis.quickRealign);
			result[6] = (int)misc.isis.SelectAction();
			return result;
		}

		internal bool[] FreeIcon()
		{
			bool[] result = FileStack.DisableDisk(5);
			result[0] = misc.isis.isInches;
			result[1] = misc.isis.app;
			result[2] = misc.isis.bcrs;
			result[3] = misc.isis.standard;
			result[4] = misc.isis.isPowered;
			return result;
		}

		/// <summary>
		/// Gross weight for aircraft (total load).
		/// </summary>
		[SDKBindingAttribute("aircraft.weight.gross.kg", "Aircraft gross weight in kg")]
		public double JoinQueue
		{
			get
			{
				return (NavigateAssistant()).kg;
			}
		}

		/// <summary>
		/// Calculate total weight minus fuel on board
		/// </summary>
		[SDKBindingAttribute("aircraft.weight.zfw.kg", "Zero fuel weight in kg")]
		public double DisablePane
		{
			get
			{
				// Gross weight minus the fuel in tanks 0–2.
				return NavigateAssistant().kg - fuelWeight().kg;
			}
		}

		/// <summary>
		/// Returns Weight.
		/// </summary>

		internal Weight NavigateAssistant()
		{
			return outputMap.AllocateProject();
		}

		internal Weight LoadPath()
		{
			return outputMap.RemoveToolbar();
		}

		/// <summary>
		/// Weight for a particular fuel tank.
		/// </summary>
		/// <param name="parentVersion">
		/// Index of tank 1-6.
		/// </param>
		internal Weight ReduceNetwork(int? parentVersion)
		{
			return outputMap.ClearSolution(parentVersion);
		}

		internal void HidePane(int parentVersion, Weight propStoreLength)
		{
			outputMap.ChangeAction(parentVersion, propStoreLength);
		}
		#region control simulation by TCAS

		/// <summary>
		/// Name of the AI model used as TCAS traffic.
		/// </summary>
		[SDKBindingAttribute("simulator.TCASmodel", "Name of the AI model used as TCAS traffic", feature = typeof(DockingPaneOptions))]
		public string ToggleDisk
		{
			get { return PartitionScope.activeMessage; }
			set
			{
				// Assigns the shared static only when the value changes.
				if (value != PartitionScope.activeMessage)
				{
					PartitionScope.activeMessage = value;
				}
			}
		}


		[SDKBindingAttribute("aircraft.passengers.zone_1", "Amount of passengers in zone 1")]
		public int DetachAssistant
		{
			get
			{
				// Every zone property recounts all seats through ListConfig.
				var parentVersion = ListConfig();
				return parentVersion[0];
			}
		}

		[SDKBindingAttribute("aircraft.passengers.zone_2", "Amount of passengers in zone 2")]
		public int DeployClient
		{
			get
			{
				var parentVersion = ListConfig();
				return parentVersion[1];
			}
		}

		[SDKBindingAttribute("aircraft.passengers.zone_3", "Amount of passengers in zone 3")]
		public int BuildDomain
		{
			get
			{
				var parentVersion = ListConfig();
				return parentVersion[2];
			}
		}

		[SDKBindingAttribute("aircraft.passengers.zone_4", "Amount of passengers in zone 4")]
		public int SaveAspect
		{
			get
			{
				var parentVersion = ListConfig();
				return parentVersion[3];
			}
		}

		[SDKBindingAttribute("aircraft.passengers.total", "Amount of passengers")]
		public int UnregisterBuilder
		{
			// Counts every occupied seat, regardless of zone.
			get { return (from parentVersion in containerHandle where parentVersion == true select parentVersion).Count(); }
		}
		#endregion
		#region Test code for load control using FSUIPC variables

		[SDKBindingAttribute("simulator.controlloading.power", "Control loading master power", feature = typeof(ConfigStream))]
		public bool ConnectEmulator
		{
			get
			{
				// Reads false when the provider or its element is absent. The setter silently does
				// nothing in that case.
				if (ConfigStream.keywordsCount != null)
				{
					if (ConfigStream.keywordsCount.outputMap != null)
					{
						return (ConfigStream.keywordsCount.outputMap.getState() == 1);
					}
				}
				return false;
			}
			set
			{
				if (ConfigStream.keywordsCount != null)
				{
					if (ConfigStream.keywordsCount.outputMap != null)
					{
						ConfigStream.keywordsCount.outputMap.setState(value ? 1 : 0, false, NetworkConverter.AttachTemplate(20826), false);
					}
				}
			}
		}

		[SDKBindingAttribute("simulator.controlloading.reset", "Control loading reset", feature = typeof(ConfigStream))]
		public bool UnregisterLine
		{
			set
			{
				// Write-only: true triggers the reset, false is ignored.
				if (value)
				{
					ActivatorList.QuoteImage.NavigateAssistant();
				}
			}
		}

		/// <summary>
		/// Counts occupied seats per zone. The zone index advances when the seat number reaches a
		/// zone boundary, so seat n falls into the first zone whose boundary is above n.
		/// </summary>
		private int[] ListConfig()
		{
			int[] results = QueueHelper.DisableDisk(4);
			int id = 0;
			// The loop runs one step past the last seat, up to the bound from
			// BuilderConverter.DisableDisk, so a boundary equal to that bound is still reached;
			// that extra step counts nothing.
			for (int n = 0; n <= (int)BuilderConverter.DisableDisk(containerHandle); ++n)
			{
				// Example: with boundaries 10, 20, 30, 40, an occupied seat 10 advances the zone
				// index at n = 10 and is counted in the second zone.
				if (n == _seatRange[id])
				{
					++id;
				}
				if ((n < (int)BuilderConverter.DisableDisk(containerHandle)) && (containerHandle[n] == true))
				{
					++results[id];
				}
			}
			return results;
		}

		internal void InsertBuilder(bool[] parentVersion)
		{
			// Takes the new occupancy, converts each zone count to payload at 70 kg per passenger,
			// and writes it to stations 3 onward.
			containerHandle = parentVersion;
			var _paxCounts = ListConfig();
			var parametersCount = (int)TreeNodeAttribute.DisableDisk(_paxCounts);
			for (int n = 0; n < parametersCount; ++n)
			{
				outputMap.ChangeAction(3 + n, Weight.fromKg(_paxCounts[n] * 70.0));
			}
			// Time-stamped so that RemoveDrive leaves the new seat map alone for 2 seconds.
			_lastPaxUpdate = DateTime.Now;
		}

		/// <summary>
		/// Makes the seat map follow the payload weights that may have been changed elsewhere. Each
		/// zone's station weight is turned into a passenger count at 70 kg each, and random seats
		/// in that zone are filled or emptied until the counts match or no candidate seats remain.
		/// </summary>
		private void RemoveDrive()
		{
			if (DateTime.Now.Subtract(_lastPaxUpdate).TotalSeconds <= 2)
			{
				return;
			}

			var _paxCounts = ListConfig();
			var rand = new Random();
			int start = 0;
			int end;
			// Changes are made on a copy and written back once at the end, so the per-zone counts
			// taken above are not disturbed.
			var dataOccupied = SelectionSerializer.DisableDisk(containerHandle.Clone());
			for (int n = 0; n < 4; ++n)
			{
				end = _seatRange[n];
				if (n > 0)
				{
					start = _seatRange[n - 1];
				}

				// Example: a station at 1050 kg with 12 seated gives round(15) − 12 = 3 seats to
				// fill.
				int delta = (int)(Math.Round(ReduceNetwork(3 + n).kg / 70.0)) - _paxCounts[n];
				if (delta != 0)
				{
					var availableSeats = new List<int>();
					for (int i = start; i < end; i++)
					{
						// When seats must be emptied, occupied seats are the candidates; when
						// seats must be filled, empty ones are.
						if (dataOccupied[i] == (delta < 0))
						{
							availableSeats.Add(i);
						}
					}

					while (availableSeats.Count > 0 && delta != 0)
					{
						// Each chosen seat leaves the candidate list, so no seat is changed twice,
						// and delta moves one step toward 0.
						int i = rand.Next(availableSeats.Count);
						int seat = availableSeats[i];
						availableSeats.RemoveAt(i);
						dataOccupied[seat] = (delta > 0);
						delta -= Math.Sign(delta);
					}
				}
			}
			containerHandle = dataOccupied;
		}
		#endregion

		#region Weather methods ...
		public bool JoinDrive(BeldaLor.TCASAircraft parentVersion)
		{
			return outputMap.FreeTreeNode(parentVersion);
		}

		public void ProcessPackage(SolutionContext parentVersion)
		{
			outputMap.FindAssistant(parentVersion);
		}

		public void EnableNode(SolutionContext parentVersion)
		{
			outputMap.SelectDatabase(parentVersion);
		}

		public double[] AttachIcon()
		{
			return SolutionContext.EditStream();
		}
		#endregion

		public double UncheckFile()
		{
			return outputMap.FreePackage();
		}

		public double[] HideFile()
		{
			double[] result = ControlLoader.DisableDisk(3);

			// Entries 0–1 come from the performance outputs, and entry 2 is the FMS distance, with
			// 0 when it is null.
			navigation.navPerformance.ProcessPage(out result[0], out result[1]);

			var tod = (navigation.fms.UnregisterProcess());
			result[2] = tod ?? 0.0;

			return result;
		}

		public double[] BatchBuildPciture()
		{
			double[] result = ControlLoader.DisableDisk(3);

			navigation.navPerformance.CopyActivator(out result[0], out result[1]);

			var decelNM = (navigation.fms.QuoteCommand());
			// Here a null FMS value becomes NaN, not 0 as in HideFile.
			result[2] = decelNM ?? double.NaN;

			return result;
		}
		/// <summary>
		/// The lateral beam is usable when flags 0 and 2 from AttachMenu are set (signal valid and
		/// ILS-tuned), or when the chosen ILS receiver is in test mode. true selects receiver 0.
		/// </summary>
		internal bool CleanProcess(bool[] parentVersion, bool propStoreLength)
		{
			return ((parentVersion[0] && parentVersion[2])
				|| navigation.ilsReceivers[propStoreLength ? 0 : 1].testMode);
		}

		internal bool UnregisterClient(bool[] parentVersion, double[] propStoreLength, bool keywordsMap)
		{
			int course = keywordsMap ? (int)navigation.fms.course1 : (int)navigation.fms.course2;
			// Entry 8 of SelectControl is the magnetic localizer course. More than 90° away from
			// the selected course counts as back course, and that refuses the glideslope even in
			// test mode.
			if (Math.Abs(BeldaLor.util.headingDelta(propStoreLength[8], course)) > 90.0)
			{
				return false;
			}

			// Otherwise the glideslope is usable when flags 0 and 3 are set and the FMS glideslope
			// is on, or when the receiver is in test mode.
			return ((parentVersion[0] && parentVersion[3] && navigation.fms.IANGlideslopeOn)
				|| navigation.ilsReceivers[keywordsMap ? 0 : 1].testMode);
		}

		internal void ExtractEmulator(Dictionary<GlobalEntityEnum, bool> parentVersion)
		{
			outputMap.GenerateEditor(parentVersion);
		}


		/// <summary>
		/// Per-axis guidance source: 1 for the ILS beam, 3 for an active FMS route in a qualifying
		/// nav mode, 2 for an IAN approach ready, 0 for none. false selects the lateral beam test
		/// and true the glideslope test.
		/// </summary>
		private int SplitIcon(bool parentVersion, bool[] propStoreLength, double[] keywordsMap, bool dataAvailable)
		{
			if ((parentVersion == false) && CleanProcess(propStoreLength, dataAvailable))
			{
				return 1;
			}

			if (parentVersion && UnregisterClient(propStoreLength, keywordsMap, dataAvailable))
			{
				return 1;
			}

			if (DeviceProvider.keywordsCount.BuildStub && navigation.fms.routes[0].active)
			{
				var flightMode1 = navigation.fms.flightModes[(int)FlightModeEnum.NAV1];
				var flightMode2 = navigation.fms.flightModes[(int)FlightModeEnum.NAV2];


				if (flightMode1 == NavModeEnum.FMS || flightMode1 == NavModeEnum.VOR ||
					flightMode2 == NavModeEnum.RNAV_APPR || flightMode2 == NavModeEnum.GP_APPR || flightMode2 == NavModeEnum.LLZ_APPR)
				{
					return 3;
				}
				else
				{
					if (navigation.fms.IANApproachReady)
					{
						return 2;
					}
				}
			}
			return 0;
		}

		public double[] CopyForm(bool[] parentVersion, double[] propStoreLength, bool keywordsMap)
		{
			// Per-axis mode: 0 none, 1 beam or IAN, 2 FMS. Entry 0 is lateral and entry 1
			// vertical.
			bool _test1 = CleanProcess(parentVersion, keywordsMap);
			bool _test2 = UnregisterClient(parentVersion, propStoreLength, keywordsMap);
			double[] results = ControlLoader.DisableDisk(2);

			if (DeviceProvider.keywordsCount.BuildStub || DeviceProvider.keywordsCount.SaveBookmark)
			{
				var flightMode1 = navigation.fms.flightModes[(int)FlightModeEnum.NAV1];
				var flightMode2 = navigation.fms.flightModes[(int)FlightModeEnum.NAV2];

				var fmsApproach = navigation.fms.routes[0].active;
				var rnav = flightMode2 == NavModeEnum.RNAV_APPR || flightMode2 == NavModeEnum.GP_APPR || flightMode2 == NavModeEnum.LLZ_APPR;

				// With the FMS route active and a qualifying mode, both axes start at 2. A lateral
				// approach mode drops entry 0 to 1, and a back-course mode drops entry 1 to 1.
				if (fmsApproach && ((flightMode1 == NavModeEnum.FMS || flightMode1 == NavModeEnum.VOR || rnav || flightMode2 == NavModeEnum.VNAV)))
				{
					results[0] = results[1] = 2;

					if (flightMode1 == NavModeEnum.APPROACH ||
						flightMode1 == NavModeEnum.RNAV_V_APP || flightMode1 == NavModeEnum.RNAV_V_APP_DIMMED)

					{
						results[0] = 1;
					}

					if (flightMode2 == NavModeEnum.BACKCOURSE || flightMode2 == NavModeEnum.BACKCOURSE_TRACK)
					{
						results[1] = 1;
					}
				}
				else
				{
					// Without qualifying FMS modes, each axis is 1 when its beam test passes or an
					// IAN approach is ready, otherwise 0.
					if (_test1 || navigation.fms.IANApproachReady)
					{
						results[0] = 1;
					}

					if (_test2 || navigation.fms.IANApproachReady)
					{
						results[1] = 1;
					}

				}
			}
			else
			{
				// If not doing FMC, revert to plain ILS indications.
				if (_test1)
				{
					results[0] = 1;
				}

				if (_test2)
				{
					results[1] = 1;
				}
			}

			return results;
		}

		public bool[] ProcessActivity(bool[] parentVersion, bool propStoreLength)
		{

			bool beam = CleanProcess(parentVersion, propStoreLength);

			// IAN is reported only when the beam is not usable, so at most one of the two flags is
			// true.
			bool ian = !beam && navigation.fms.IANApproachReady;

			bool[] results = FileStack.DisableDisk(2);
			results[0] = beam;
			results[1] = ian;

			return results;


		}

		/// <summary>
		/// Layout: 0 lateral deviation, 1 glideslope deviation, 2 and 3 the two course values; each
		/// is NaN when no source supplies it. For each value the beam comes first, then an IAN
		/// approach.
		/// </summary>
		public double[] ToggleResource(bool[] parentVersion, double[] propStoreLength, bool keywordsMap)
		{

			double localizerCourse = double.NaN;
			double localizerGap = double.NaN;
			double lateralScaling = double.NaN;
			double glideSlopeScaling = double.NaN;

			LineSite receiver = keywordsMap ? navigation.ilsReceivers[0] : navigation.ilsReceivers[1];
			// NOMINALLY GPS localizer error when using FMC, otherwise ILS LIVE or TEST.
			if (CleanProcess(parentVersion, keywordsMap))
			{
				if (receiver.testMode)
				{
					lateralScaling = receiver.CloneAssistant()[0];
				}
				else
				{
					lateralScaling = propStoreLength[1];

					// On a back course the lateral deviation changes sign.
					if (parentVersion[7])
					{
						lateralScaling = -lateralScaling;
					}
				}
			}
			else if (navigation.fms.IANApproachReady)
			{
				lateralScaling = navigation.fms.ExitDisk();
			}

			// NOMINALLY GPS glideslope error when using FMC, otherwise ILS LIVE or TEST
			if (UnregisterClient(parentVersion, propStoreLength, keywordsMap))
			{

				if (receiver.testMode)
				{
					glideSlopeScaling = receiver.CloneAssistant()[1];
				}
				else
				{
					glideSlopeScaling = propStoreLength[5];
				}
			}
			else if (navigation.fms.IANApproachReady)
			{
				glideSlopeScaling = navigation.fms.SelectClient();
			}

			// FMC approach
			if (parentVersion[2])
			{
				if (parentVersion[1])
				{
					localizerCourse = propStoreLength[4];
				}

				localizerGap = propStoreLength[8];
			}
			else if (navigation.fms.IANApproachReady)
			{
				localizerCourse = navigation.fms.CheckEditor();
				localizerGap = CyvoTor.MagDec.instance.trueToMagnetic(navigation.fms.ianData.trueCourse, navigation.fms.ianData.anchorLat, navigation.fms.ianData.anchorLon);
			}

			double[] results = ControlLoader.DisableDisk(4);
			results[0] = lateralScaling;
			results[1] = glideSlopeScaling;
			results[2] = localizerCourse;
			results[3] = localizerGap;

			return results;
		}

		private string SaveServer(bool[] parentVersion, int propStoreLength)
		{
			// Returns the IAN label only when the beam test fails and an IAN approach is ready;
			// otherwise the template formatted with the receiver number.
			if (CleanProcess(parentVersion, (propStoreLength == 1)))
			{
				return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(20833), propStoreLength);
			}
			else if (navigation.fms.IANApproachReady)
			{
				return NetworkConverter.AttachTemplate(20842);
			}
			else
			{
				return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(20833), propStoreLength);
			}
		}

		public string[] ReplaceActivity(bool[] parentVersion, bool[] propStoreLength)
		{
			string[] results = AddinStack.DisableDisk(2);
			results[0] = SaveServer(parentVersion, 1);
			results[1] = SaveServer(propStoreLength, 2);
			return results;
		}

		public string[] FindTreeNode(bool[] parentVersion, bool[] propStoreLength, string[] keywordsMap)
		{
			var at1 = MenuItemDesigner.parentVersion;
			var at2 = MenuItemDesigner.parentVersion;
			var ap1 = MenuItemDesigner.parentVersion;
			var ap2 = MenuItemDesigner.parentVersion;
			var ianData = navigation.fms.ianData;

			// With an ILS-tuned receiver, the given name and a fixed label are used; failing that,
			// an IAN approach supplies its name and runway. Otherwise both keep the
			// MenuItemDesigner default.
			if (parentVersion[2])
			{
				at1 = keywordsMap[0];
				ap1 = NetworkConverter.AttachTemplate(20849);
			}
			else if (navigation.fms.IANApproachReady)
			{
				at1 = ianData.approachName;
				ap1 = ianData.runwayID;
			}

			if (propStoreLength[2])
			{
				at2 = keywordsMap[1];
				ap2 = NetworkConverter.AttachTemplate(20849);
			}
			else if (navigation.fms.IANApproachReady)
			{
				at2 = ianData.approachName;
				ap2 = ianData.runwayID;
			}

			string[] results = AddinStack.DisableDisk(4);
			results[0] = at1;
			results[1] = ap1;
			results[2] = at2;
			results[3] = ap2;

			return results;
		}

		private string ReplaceDevice(bool[] parentVersion, double[] propStoreLength, bool keywordsMap)
		{

			// When both axes are in FMS mode, a label is returned only when the FMS distance value
			// is below 2, and null otherwise.
			double[] test = CopyForm(parentVersion, propStoreLength, keywordsMap);
			if (test[0] == 2 && test[1] == 2)
			{
				double? snv = (navigation.fms.UnregisterProcess());
				if ((snv != null) && (((double)snv) < 2))
				{
					return NetworkConverter.AttachTemplate(20856);
				}
				else
				{
					return null;
				}
			}

			// Combines the lateral and vertical sources from SplitIcon. Example: beam on both
			// gives one label, and beam lateral with IAN vertical gives another. Any other
			// combination with a lateral beam falls back to the beam-only label.
			int state1 = SplitIcon(false, parentVersion, propStoreLength, keywordsMap);
			int state2 = SplitIcon(true, parentVersion, propStoreLength, keywordsMap);
			if (state1 == 2 && state2 == 2)
			{
				return NetworkConverter.AttachTemplate(20842);
			}

			if (state1 == 1 && state2 == 1)
			{
				return NetworkConverter.AttachTemplate(20875);
			}

			if (state1 == 1 && state2 == 2)
			{
				return NetworkConverter.AttachTemplate(20882);
			}

			if (state1 == 1 && state2 == 3)
			{
				return NetworkConverter.AttachTemplate(20897);
			}

			if (state1 == 3 && state2 == 3)
			{
				return NetworkConverter.AttachTemplate(20856);
			}

			if (state1 == 1)
			{
				return NetworkConverter.AttachTemplate(20875);
			}

			return null;
		}

		internal string[] ReplaceDevice(bool[] parentVersion, bool[] propStoreLength, double[] keywordsMap, double[] dataAvailable)
		{
			string[] guidance = AddinStack.DisableDisk(2);
			// Side 1 uses the first flag and value arrays with receiver selection true; side 2
			// uses the second pair with false.
			guidance[0] = ReplaceDevice(parentVersion, keywordsMap, true);
			guidance[1] = ReplaceDevice(propStoreLength, dataAvailable, false);

			return guidance;
		}

		#region quickstart ...

		[SDKBindingAttribute("control.quickstart.engine.1", "Quick start engine 1")]
		public bool ExitOptions
		{
			// Write-only: true quick-starts engine 1 and false is ignored.
			set
			{
				if (value)
				{
					DisableSymbol(0);
				}
			}
		}

		[SDKBindingAttribute("control.quickstart.engine.2", "Quick start engine 2")]
		public bool ReduceServer
		{
			set
			{
				if (value)
				{
					DisableSymbol(1);
				}
			}
		}

		[SDKBindingAttribute("control.quickstart.apu", "Quick start APU")]
		public bool AllocateDevice
		{
			set
			{
				if (value)
				{
					electrical.apu.LoadPath();
				}
			}
		}

		public void DisableSymbol(int parentVersion)
		{
			// Quick-starts one engine through its pneumatic starter.
			pneumatic.starters[parentVersion].LoadPath();
		}
		public void DisableSymbol()
		{
			bool[] triple = this.RemoveLine();

			// Both flags are set before starting, and only engines not already running are
			// started.
			this.nameAvailable[0] = this.nameAvailable[1] = true; // Clear apu flag if quick starting an engine

			if (!triple[0]) this.DisableSymbol(0);
			if (!triple[1]) this.DisableSymbol(1);
		}

		#endregion

		internal double CloneFile(int parentVersion)
		{

			// Returns NaN while the computedThrottle option is 0.
			if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.computedThrottle) == 0)
			{
				return double.NaN;
			}

			AnalogElement throttle = misc.throttles[parentVersion].input;
			double linthrottle;
			if (throttle.hasActiveInput)
			{
				// Hardware input in the range 0–255 divided by 2.55 gives percent. Example: 127.5
				// gives 50, which becomes 0.5 below.
				linthrottle = throttle.getValue() / 2.55;
			}
			else
			{
				linthrottle = outputMap.InsertReference(parentVersion);
			}

			// The throttle fraction is predicted to N1 using Mach, the pressure ratio from
			// SearchEditor and the outside air temperature.
			return BeldaLor.N1Prediction.throttleToN1(linthrottle / 100.0, ExitDisk, SearchEditor(), InsertDisk);
		}
	}
}
