/*
 * Models two display units and the panel that owns them. Each DeuFault registers a failure entry
 * under ATA 31-62 and a boot element whose Updated event calls a resolved handler, keeps its main
 * and standby buses, and starts in the On state. DeuPanel creates the Display source switch and
 * two units: unit 0 on the main bus, unit 1 on Buses[1], both sharing the standby bus. AnyOn,
 * ShouldSwitchSource, IsPoweredOn and the unit boot and close logic all run through delegates
 * fetched by number from Module1.Invoke.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;

namespace AlteLin
{
	#region DeuFault
	internal class DeuFault : Element
	{
		private Bus powerBus;
		private Bus standbyBus;
		private NetworkElement bootElement;
		private FailureSet failures;
		/// <summary>
		/// Starts On, so IsOn is true until a handler changes it.
		/// </summary>
		private DeuState state = DeuState.On;
		private DateTime bootStartTime = DateTime.MinValue;
		private DateTime _lastUpdateTime = DateTime.MinValue;

		/// <summary>
		/// Index 0 names the unit "DEU 1"; any other index gives "DEU 2".
		/// </summary>
		internal DeuFault(Bus mainBus, Bus standby, SelectorSwitch source, int index) : base("DEU " + (index == 0 ? "1" : "2"))
		{
			NotifyAnnotation(new NetworkElement($"{Name} failure", (GlobalEntityId)null, new CyvoTor.ATA(new short[] { 31, 62 }), $"{Name} has failed on cannot drive the associated instruments", "DEU", index == 0 ? "1" : "2", new SystemFailureElement[0]));
			// Its text says removing it activates the DEU at once.
			bootElement = new NetworkElement($"{Name} is booting. Remove to instantly activate the DEU.", FailDomainEnum.Misc)
			{
				LabelIsNull = true
			};
			// Changes to the boot element reach handler 864 through BootElement_Updated.
			bootElement.Updated += new NetworkElement.ElementChangedHandler(BootElement_Updated);
			powerBus = mainBus;

			standbyBus = standby;
		}

		private void BootElement_Updated()
		{
			((BootHandler)Module1.Invoke(864))(this);
		}

		public override void OnClose()
		{
			((UpdateHandler)Module1.Invoke(865))(this);
		}

		internal bool IsOn()
		{
			return state == DeuState.On;
		}

		private enum DeuState
		{
			Off,
			Booting,
			On
		}

		private delegate void BootHandler(DeuFault p0);
		private delegate void UpdateHandler(DeuFault p0);
	}
	#endregion

	#region DeuPanel
	internal class DeuPanel
	{
		public DeuFault[] deuUnits;
		private SelectorSwitch displaySource;
		private Aircraft model;
		/// <summary>
		/// Computed by a resolved handler on every read, not stored.
		/// </summary>
		internal bool AnyOn { get => ((IsAutoHandler)Module1.Invoke(866))(this); }

		public DeuPanel(Aircraft aircraft)
		{
			model = aircraft;
			// Positions Auto, All on 1 and All on 2.
			displaySource = new MultiStateSwitch("Display source", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_DISPLAY_SOURCE), SystemType.Displays, new string[] { "Auto", "All on 1", "All on 2" });
			// Unit 1 reads Buses[1], so ActiveMode must hold at least two buses or the constructor
			// throws.
			deuUnits = new DeuFault[] { new DeuFault(aircraft.ActiveMode.MainBus, aircraft.ActiveMode.StandbyBus, displaySource, 0),
									   new DeuFault(aircraft.ActiveMode.Buses[1], aircraft.ActiveMode.StandbyBus, displaySource, 1)};
		}

		public bool ShouldSwitchSource()
		{
			return ((ShouldSwitchHandler)Module1.Invoke(867))(this);
		}

		public bool IsPoweredOn()
		{
			return ((IsPoweredHandler)Module1.Invoke(868))(this);
		}

		/// <summary>
		/// IsActive reports a unit's IsVisible, not IsOn.
		/// </summary>
		[Serializable]
		private sealed class Predicates
		{
			public static Func<DeuFault, bool> isOnPredicate;
			public static readonly Predicates Instance = new Predicates();

			internal bool IsActive(DeuFault d)
			{
				return d.IsVisible;
			}
		}

		private delegate bool IsAutoHandler(DeuPanel p0);
		private delegate bool ShouldSwitchHandler(DeuPanel p0);
		private delegate bool IsPoweredHandler(DeuPanel p0);
	}
	#endregion
}
