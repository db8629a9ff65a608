/*
 * Serves aircraft state to remote displays through a WCF service and models the left and right FMC
 * units. Most members of AircraftDataSourceService and FmcPanel look up a delegate in
 * Module1.Invoke by an integer key. They cast it to a matching private delegate type and call it
 * with the instance as the first argument. TCAS, EFIS and weather requests instead read shared
 * singletons directly. LambdaCache pairs static function fields with instance methods of matching
 * signatures for filtering and projecting map items and indicator lights. FmcPanel builds a named
 * unit with an optional power failure and exposes its state and 429 data words as properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using ObdeTro;

namespace AircraftSystems
{
	/// <summary>
	/// With a Single instance context one service object answers every client, and
	/// ConcurrencyMode.Multiple lets those calls run at the same time on it without WCF locking.
	/// UseSynchronizationContext = false keeps calls off any UI thread. The large
	/// MaxItemsInObjectGraph lets big arrays such as map items be serialized.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false, MaxItemsInObjectGraph = 1000000000)]
	public class AircraftDataSourceService : IAircraftDataSource
	{
		/// <summary>
		/// As a field of the single shared instance, this is visible to every concurrent call.
		/// </summary>
		private RemoteData _latestData;

		/// <summary>
		/// Fetches the delegate stored under key 648, casts it to PushDataHandler and invokes it
		/// with this instance and the data. The bare throw rethrows without wrapping, so the caller
		/// gets the original exception and stack trace; the other handler-backed members here
		/// follow the same shape.
		/// </summary>
		private void PushData(RemoteData data)
		{
			try
			{
				((PushDataHandler)Module1.Invoke.Invoke(648)).Invoke(this, data);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BeldaLor.TCASData GetTcasData()
		{
			// Reads TrafficSystem.Shared on every call, so each client gets whatever TCAS data the
			// traffic system holds at that moment.
			return TrafficSystem.Shared.TcasData;
		}

		public RemoteData getPrimaryData(bool main, bool engine)
		{
			try
			{
				// The main and engine flags go to the handler unchanged; this method adds no logic
				// of its own.
				return ((GetPrimaryDataHandler)Module1.Invoke.Invoke(649)).Invoke(this, main, engine);
			}
			catch
			{
				throw;
			}
		}

		public RemoteData GetSecondaryData(bool first, bool second)
		{
			try
			{
				return ((GetSecondaryDataHandler)Module1.Invoke.Invoke(650)).Invoke(this, first, second);
			}
			catch
			{
				throw;
			}
		}

		public void UpdateData(RemoteData data)
		{
			try
			{
				((UpdateDataHandler)Module1.Invoke.Invoke(651)).Invoke(this, data);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EFIS[] GetEfisData()
		{
			return AircraftModel.Instance.EfisData.EfisSource.GetEfisData();
		}

		public BeldaLor.MapItem[] getMapData(MapDataEnum type, int offset)
		{
			try
			{
				return ((GetMapDataHandler)Module1.Invoke.Invoke(652)).Invoke(this, type, offset);
			}
			catch
			{
				throw;
			}
		}

		public RouteData getRouteData()
		{
			try
			{
				return ((GetRouteDataHandler)Module1.Invoke.Invoke(653)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		public Dictionary<CockpitSetupItemsEnum, int> getConfig(out int hash)
		{
			try
			{
				// The out parameter is passed through the delegate's own out parameter, so hash
				// receives whatever the handler assigns.
				return ((GetConfigHandler)Module1.Invoke.Invoke(654)).Invoke(this, out hash);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool subscribe(int protocol)
		{
			// Returns true only for an exact match, e.g. a client sending a protocol number other
			// than ProtocolData.displayVersion gets false.
			return protocol == ProtocolData.displayVersion;
		}

		private int GetVersion()
		{
			try
			{
				return ((GetVersionHandler)Module1.Invoke.Invoke(655)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		public BeldaLor.DemData getDem(double lat, double lon, int nm, int factor)
		{
			try
			{
				// Latitude, longitude, range and factor are forwarded without any checks at this
				// level.
				return ((GetDemHandler)Module1.Invoke.Invoke(656)).Invoke(this, lat, lon, nm, factor);
			}
			catch
			{
				throw;
			}
		}

		public BeldaLor.VerticalProfile getVerticalProfile(double lat, double lon, int nm)
		{
			try
			{
				return ((GetVerticalProfileHandler)Module1.Invoke.Invoke(657)).Invoke(this, lat, lon, nm);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CloudReport getWeather()
		{
			// Weather comes straight from the AircraftModel singleton rather than through a
			// handler.
			return AircraftModel.Instance.GetCloudReport();
		}

		public IndicatorDescriptor[] getIndicatorDescriptors()
		{
			try
			{
				return ((GetIndicatorDescriptorsHandler)Module1.Invoke.Invoke(658)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Being internal, this is callable only inside the assembly and cannot serve as a public
		/// service contract member.
		/// </summary>
		internal RemoteData GetCurrentData()
		{
			try
			{
				return ((GetCurrentDataHandler)Module1.Invoke.Invoke(659)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AircraftDataSourceService()
			: base()
		{
		}

		/// <summary>
		/// Static Func fields sit beside instance methods whose signatures match them, one per
		/// filter or projection over map items and hardware groups.
		/// </summary>
		[Serializable]
		private sealed class LambdaCache
		{
			public static Func<PrimaryMapItem, bool> PrimaryFilterCache;

			public static Func<PrimaryMapItem, BeldaLor.MapItem> PrimarySelectCache;

			public static Func<SecondaryMapItem, bool> SecondaryActiveFilterCache;

			public static Func<SecondaryMapItem, BeldaLor.MapItem> SecondarySelectCache;

			public static Func<SecondaryMapItem, bool> SecondaryFilterCache;

			public static Func<SecondaryMapItem, BeldaLor.MapItem> SecondaryItemSelectCache;

			public static Func<NavMapItem, BeldaLor.MapItem> NavSelectCache;

			public static Func<HardwareGroup, bool> IndicatorLightFilterCache;

			public static Func<HardwareGroup, IndicatorLight> IndicatorLightCastCache;

			public static Func<IndicatorLight, bool> IndicatorFilterCache;

			public static Func<IndicatorLight, IndicatorDescriptor> IndicatorDescriptorSelectCache;

			/// <summary>
			/// The single instance whose methods match the static function fields.
			/// </summary>
			public static readonly LambdaCache Instance = new LambdaCache();

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LambdaCache()
				: base()
			{
			}

			internal bool FilterPrimary(PrimaryMapItem item)
			{
				try
				{
					return ((PrimaryFilterHandler)Module1.Invoke.Invoke(660)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			internal BeldaLor.MapItem SelectPrimary(PrimaryMapItem item)
			{
				try
				{
					return ((PrimarySelectHandler)Module1.Invoke.Invoke(661)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsSecondaryActive(SecondaryMapItem item)
			{
				// Treats any nonzero Category as active and Category 0 as inactive.
				return item.Category != 0;
			}

			internal BeldaLor.MapItem SelectSecondary(SecondaryMapItem item)
			{
				try
				{
					return ((SecondarySelectHandler)Module1.Invoke.Invoke(662)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			internal bool FilterSecondary(SecondaryMapItem item)
			{
				try
				{
					return ((SecondaryFilterHandler)Module1.Invoke.Invoke(663)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			internal BeldaLor.MapItem SelectSecondaryItem(SecondaryMapItem item)
			{
				try
				{
					return ((SecondaryItemSelectHandler)Module1.Invoke.Invoke(664)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			internal BeldaLor.MapItem SelectNav(NavMapItem item)
			{
				try
				{
					return ((NavSelectHandler)Module1.Invoke.Invoke(665)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsIndicatorLight(HardwareGroup item)
			{
				// Filter step that pairs with ToIndicatorLight: run this first so only
				// IndicatorLight items reach the cast.
				return item is IndicatorLight;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal IndicatorLight ToIndicatorLight(HardwareGroup item)
			{
				// A direct cast throws InvalidCastException for any other non-null HardwareGroup,
				// while null passes through as null.
				return (IndicatorLight)item;
			}

			internal bool FilterIndicator(IndicatorLight item)
			{
				try
				{
					return ((IndicatorFilterHandler)Module1.Invoke.Invoke(666)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			internal IndicatorDescriptor SelectIndicatorDescriptor(IndicatorLight item)
			{
				try
				{
					return ((IndicatorDescriptorSelectHandler)Module1.Invoke.Invoke(667)).Invoke(this, item);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Each delegate takes the LambdaCache as its first argument because the instance
			/// methods pass this explicitly.
			/// </summary>
			private delegate bool PrimaryFilterHandler(LambdaCache p0, PrimaryMapItem p1);

			private delegate BeldaLor.MapItem PrimarySelectHandler(LambdaCache p0, PrimaryMapItem p1);

			private delegate BeldaLor.MapItem SecondarySelectHandler(LambdaCache p0, SecondaryMapItem p1);

			private delegate bool SecondaryFilterHandler(LambdaCache p0, SecondaryMapItem p1);

			private delegate BeldaLor.MapItem SecondaryItemSelectHandler(LambdaCache p0, SecondaryMapItem p1);

			private delegate BeldaLor.MapItem NavSelectHandler(LambdaCache p0, NavMapItem p1);

			private delegate bool IndicatorFilterHandler(LambdaCache p0, IndicatorLight p1);

			private delegate IndicatorDescriptor IndicatorDescriptorSelectHandler(LambdaCache p0, IndicatorLight p1);
		}

		/// <summary>
		/// Service delegates take the service as their first argument, followed by the same
		/// parameters as the public method they back.
		/// </summary>
		private delegate void PushDataHandler(AircraftDataSourceService p0, RemoteData p1);

		private delegate RemoteData GetPrimaryDataHandler(AircraftDataSourceService p0, bool main, bool engine);

		private delegate RemoteData GetSecondaryDataHandler(AircraftDataSourceService p0, bool p1, bool p2);

		private delegate void UpdateDataHandler(AircraftDataSourceService p0, RemoteData p1);

		private delegate BeldaLor.MapItem[] GetMapDataHandler(AircraftDataSourceService p0, MapDataEnum type, int offset);

		private delegate RouteData GetRouteDataHandler(AircraftDataSourceService p0);

		private delegate Dictionary<CockpitSetupItemsEnum, int> GetConfigHandler(AircraftDataSourceService p0, out int hash);

		private delegate int GetVersionHandler(AircraftDataSourceService p0);

		private delegate BeldaLor.DemData GetDemHandler(AircraftDataSourceService p0, double lat, double lon, int nm, int factor);

		private delegate BeldaLor.VerticalProfile GetVerticalProfileHandler(AircraftDataSourceService p0, double lat, double lon, int nm);

		private delegate IndicatorDescriptor[] GetIndicatorDescriptorsHandler(AircraftDataSourceService p0);

		private delegate RemoteData GetCurrentDataHandler(AircraftDataSourceService p0);
	}

	/// <summary>
	/// A left or right flight management computer unit that exposes availability, power, fault
	/// state, a reading value and a set of ZENTENOR 429 data words for binding.
	/// </summary>
	internal class FmcPanel : FmcBase
	{
		public Action ResetAction;

		/// <summary>
		/// Host passed in at construction; no member of this class reads it directly.
		/// </summary>
		private readonly SystemHost _host;

		private bool _isActive;

		/// <summary>
		/// True for the left unit; the same choice picks the "L" or "R" suffix in the name.
		/// </summary>
		private bool _isLeft;

		/// <summary>
		/// The base receives a one-element component array holding source and the name "FMC L" or
		/// "FMC R".
		/// </summary>
		internal FmcPanel(bool isLeft, SystemHost host, CockpitComponent source)
			: base((new CockpitComponent[] {source}), ("FMC " + (isLeft ? "L" : "R")), null, null, 20, null, 2f)
		{
			// Sets the unit's nominal load to 10 right after base construction.
			NominalLoad = 10d;
			_host = host;
			string name = "FMC " + (isLeft ? "L" : "R");
			_isLeft = isLeft;
			// With the extension enabled the name becomes e.g. "FMC L internal power failure";
			// otherwise it stays "FMC L".
			string failureName = name + (FailureSwitches.Extension.Enabled ? " internal power failure" : "");
			string failureDescription = name + (FailureSwitches.Extension.Enabled ? " has an internal power failure and it is unavailable" : " failed");
			// When the failure extension is off, construction ends here and no failure item is
			// created or attached.
			if (!FailureSwitches.Extension.Enabled)
			{
				return;
			}
			// The failure carries fault code 34, category "FMC" and the side letter, with an empty
			// set of failure conditions.
			FailureItem failure = new FailureItem(failureName, null, (new FaultCode(new short[] {34})), failureDescription, "FMC", (isLeft ? "L" : "R"), (Array.Empty<FailureCondition>()));
			failure.Activated += OnFailureActivated;
			failure.Deactivated += OnFailureDeactivated;
			// Both handlers are subscribed before the failure is added, so they are in place by
			// the time the failure can be activated.
			AddFailure(failure);
		}

		[Bindable]
		public bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the inherited _available field.
				return _available;
			}
		}

		[Bindable]
		public bool IsPowered
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the inherited _powered field.
				return _powered;
			}
		}

		[Bindable]
		public bool IsFaulted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the inherited _faulted field.
				return _faulted;
			}
		}

		/// <summary>
		/// Runs when the attached failure activates, handing the panel to the delegate under key
		/// 668.
		/// </summary>
		private void OnFailureActivated()
		{
			try
			{
				((FaultHandler)Module1.Invoke.Invoke(668)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Overrides the base refresh and delegates all of its work to the handler under key 669.
		/// </summary>
		public override void Refresh()
		{
			try
			{
				((RefreshHandler)Module1.Invoke.Invoke(669)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		[Bindable]
		public double ReadingValue
		{
			get
			{
				try
				{
					// No value is cached in this class; each read calls the handler again.
					return ((ReadingValueHandler)Module1.Invoke.Invoke(670)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		[Bindable]
		public BeldaLor.Zentenor429.DataStruct PrimaryWord
		{
			get
			{
				try
				{
					// Each of the five bindable word properties resolves its own handler on every
					// read and returns a fresh DataStruct value.
					return ((PrimaryWordHandler)Module1.Invoke.Invoke(671)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		[Bindable]
		public BeldaLor.Zentenor429.DataStruct SecondaryWord
		{
			get
			{
				try
				{
					return ((SecondaryWordHandler)Module1.Invoke.Invoke(672)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		[Bindable]
		public BeldaLor.Zentenor429.DataStruct TertiaryWord
		{
			get
			{
				try
				{
					return ((TertiaryWordHandler)Module1.Invoke.Invoke(673)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		[Bindable]
		public BeldaLor.Zentenor429.DataStruct QuaternaryWord
		{
			get
			{
				try
				{
					return ((QuaternaryWordHandler)Module1.Invoke.Invoke(674)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		[Bindable]
		public BeldaLor.Zentenor429.DataStruct QuinaryWord
		{
			get
			{
				try
				{
					return ((QuinaryWordHandler)Module1.Invoke.Invoke(675)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Unlike the other word properties, this one has no Bindable attribute.
		/// </summary>
		public BeldaLor.Zentenor429.DataStruct OutputWord
		{
			get
			{
				try
				{
					return ((OutputWordHandler)Module1.Invoke.Invoke(676)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Delegates for the panel take it as their only argument, since the properties and methods
		/// they back have no parameters.
		/// </summary>
		private delegate void FaultHandler(FmcPanel p0);

		private delegate void RefreshHandler(FmcPanel p0);

		private delegate double ReadingValueHandler(FmcPanel p0);

		private delegate BeldaLor.Zentenor429.DataStruct PrimaryWordHandler(FmcPanel p0);

		private delegate BeldaLor.Zentenor429.DataStruct SecondaryWordHandler(FmcPanel p0);

		private delegate BeldaLor.Zentenor429.DataStruct TertiaryWordHandler(FmcPanel p0);

		private delegate BeldaLor.Zentenor429.DataStruct QuaternaryWordHandler(FmcPanel p0);

		private delegate BeldaLor.Zentenor429.DataStruct QuinaryWordHandler(FmcPanel p0);

		private delegate BeldaLor.Zentenor429.DataStruct OutputWordHandler(FmcPanel p0);
	}
}
