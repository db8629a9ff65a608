using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
	/// <summary>
	/// The states the CDU entries hand to CheckComponent, whose classes are in no other file. An
	/// entry records the modified mode and queues the state's action; exec runs the queued
	/// actions, and each sets the active mode, which clears the modified one.
	/// </summary>
	internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
	{
		/// <summary>
		/// A numeric CDU entry (DeployStub): the text typed in goes to its handler as a number; a
		/// delete (no text) reaches the handler only where the flag allows clearing, else it is
		/// refused as the other pages refuse a clear. A text that is no number or that the handler
		/// rejects is an invalid entry.
		/// </summary>
		private sealed class DiskSite
		{
			public FunctionService keywordsMap;
			public ProjectDictionary parentVersion;
			public bool propStoreLength;

			internal string DetachPciture(string key, string label, string value, string origin)
			{
				if (value == null)
				{
					if (!propStoreLength)
						return NetworkConverter.AttachTemplate(69142);
					return parentVersion(0.0, true) ? null : NetworkConverter.AttachTemplate(18950);
				}
				double input;
				if (!double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out input) || !parentVersion(input, false))
					return NetworkConverter.AttachTemplate(18950);
				return null;
			}
		}

		/// <summary>The filters the CDU pages pass to their queries (one shared instance).</summary>
		private sealed class bf
		{
			public static readonly bf parentVersion = new bf();
			public static Func<Leg, bool> keywordsCount;

			/// <summary>A waypoint that is a navaid (FormatProject answers with its navaid id).</summary>
			internal bool IncreaseQueue(Waypoint waypoint)
			{
				return waypoint.navaidId.HasValue;
			}

			/// <summary>The destination's leg: one of the route, not of the missed approach or a gap.</summary>
			internal bool AttachRegistry(Leg leg)
			{
				return !leg.isDiscontinuity && leg._missedApproach != true;
			}
		}

		/// <summary>The names CloneDeployment asks about.</summary>
		private sealed class ContextOptions
		{
			public string[] parentVersion;

			/// <summary>Whether a queued action is one of the names.</summary>
			internal bool AttachTemplate(KeyValuePair<string, Action> pending)
			{
				return parentVersion.Contains(pending.Key);
			}
		}

		/// <summary>A waypoint typed in for a hold (CloneAssistant): the legs that are its fix.</summary>
		private sealed class VectorEventArgs
		{
			public string parentVersion;

			internal bool AttachTemplate(Leg leg)
			{
				return leg.displayString == parentVersion;
			}

			internal bool FormatContext(Leg leg)
			{
				return leg.displayString == parentVersion;
			}
		}

		/// <summary>The climb mode entry (LoadDrive).</summary>
		private sealed class DatabaseList
		{
			public FunctionService propStoreLength;
			public string parentVersion;

			internal void FormatContext()
			{
				propStoreLength.keywordsMap.climbMode = DomainContext.climbModeEnum.maxRate;
			}

			internal void DetachPciture()
			{
				propStoreLength.keywordsMap.climbMode = DomainContext.climbModeEnum.econ;
			}

			internal void CloseDisk()
			{
				propStoreLength.keywordsMap.climbMode = DomainContext.climbModeEnum.maxAngle;
			}

			internal void BatchBuildStub()
			{
				propStoreLength.keywordsMap.climbMode = DomainContext.climbModeEnum.crz;
			}
		}

		/// <summary>The cruise mode entry (UpdateSymbol).</summary>
		private sealed class PathLayout
		{
			public FunctionService propStoreLength;
			public string parentVersion;

			internal void FormatContext()
			{
				propStoreLength.keywordsMap.crzMode = DomainContext.climbModeEnum.econ;
			}

			internal void DetachPciture()
			{
				propStoreLength.keywordsMap.crzMode = DomainContext.climbModeEnum.lrc;
			}
		}

		/// <summary>The descent mode entry (ConnectCommand).</summary>
		private sealed class RegistryStream
		{
			public FunctionService propStoreLength;
			public string parentVersion;

			internal void FormatContext()
			{
				propStoreLength.keywordsMap.desMode = DomainContext.climbModeEnum.econ;
			}

			internal void DetachPciture()
			{
				propStoreLength.keywordsMap.desMode = DomainContext.climbModeEnum.crz;
			}
		}

		/// <summary>A climb speed typed in (Print): the number stands as the mode.</summary>
		private sealed class ConnectionManager
		{
			public FunctionService keywordsMap;
			public string propStoreLength;
			public int parentVersion;

			internal void DetachPciture()
			{
				keywordsMap.keywordsMap.climbMode = (DomainContext.climbModeEnum)parentVersion;
			}
		}

		/// <summary>A cruise speed or Mach (scaled by 100) typed in (ShowTreeNode).</summary>
		private sealed class EmulatorHelper
		{
			public FunctionService keywordsMap;
			public string propStoreLength;
			public double parentVersion;

			internal void DetachPciture()
			{
				keywordsMap.keywordsMap.crzMode = (DomainContext.climbModeEnum)(int)parentVersion;
			}
		}

		/// <summary>A descent speed or Mach (scaled by 100) typed in (positionUpdate).</summary>
		private sealed class AddinToken
		{
			public FunctionService keywordsMap;
			public string propStoreLength;
			public double parentVersion;

			internal void DetachPciture()
			{
				keywordsMap.keywordsMap.desMode = (DomainContext.climbModeEnum)(int)parentVersion;
			}
		}

		// ---- Members whose bodies are in no file --------------------------------------------
		// The CDU entry handlers below are registered under hidden page keys, and what each sets
		// is in no file; each refuses its entry with the CDU's invalid-entry message and changes
		// nothing. The same holds for the two numeric entries ProcessDirectory and CloseView.

		private static string RefuseEntry()
		{
			return NetworkConverter.AttachTemplate(18950);
		}

		private string ChangePage(string key, string field, string value, string previous) => RefuseEntry();

		private string CheckEditor(string key, string field, string value, string previous) => RefuseEntry();

		private string CleanComponent(string key, string field, string value, string previous) => RefuseEntry();

		private string CloseMenuItem(string key, string field, string value, string previous) => RefuseEntry();

		private string ConnectRegistry(string key, string field, string value, string previous) => RefuseEntry();

		private string CopyImage(string key, string field, string value, string previous) => RefuseEntry();

		private string DeploySolution(string key, string field, string value, string previous) => RefuseEntry();

		private string DetachProject(string key, string field, string value, string previous) => RefuseEntry();

		private string DisposeMenuItem(string key, string field, string value, string previous) => RefuseEntry();

		private string DisposeResource(string key, string field, string value, string previous) => RefuseEntry();

		private string EnableBuilder(string key, string field, string value, string previous) => RefuseEntry();

		private string EnablePath(string key, string field, string value, string previous) => RefuseEntry();

		private string EnableStream(string key, string field, string value, string previous) => RefuseEntry();

		private string EnableSymbol(string key, string field, string value, string previous) => RefuseEntry();

		private string ExitDisk(string key, string field, string value, string previous) => RefuseEntry();

		private string ExitStub(string key, string field, string value, string previous) => RefuseEntry();

		private string GenerateFile(string key, string field, string value, string previous) => RefuseEntry();

		private string GenerateNetwork(string key, string field, string value, string previous) => RefuseEntry();

		private string GenerateTextFile(string key, string field, string value, string previous) => RefuseEntry();

		private string HideAssistant(string key, string field, string value, string previous) => RefuseEntry();

		private string InsertEditor(string key, string field, string value, string previous) => RefuseEntry();

		private string InsertFile(string key, string field, string value, string previous) => RefuseEntry();

		private string JoinTreeNode(string key, string field, string value, string previous) => RefuseEntry();

		private string ProcessAssistant(string key, string field, string value, string previous) => RefuseEntry();

		private string RegisterOptions(string key, string field, string value, string previous) => RefuseEntry();

		private string SearchDomain(string key, string field, string value, string previous) => RefuseEntry();

		private string SelectClient(string key, string field, string value, string previous) => RefuseEntry();

		private string SortCondition(string key, string field, string value, string previous) => RefuseEntry();

		private string SplitAddin(string key, string field, string value, string previous) => RefuseEntry();

		private string SplitPath(string key, string field, string value, string previous) => RefuseEntry();

		private string TestBookmark(string key, string field, string value, string previous) => RefuseEntry();

		private string ToggleProcess(string key, string field, string value, string previous) => RefuseEntry();

		private string UnregisterAddin(string key, string field, string value, string previous) => RefuseEntry();

		private string UnregisterProcess(string key, string field, string value, string previous) => RefuseEntry();

		private bool ProcessDirectory(double input, bool isNull) => false;

		private bool CloseView(double input, bool isNull) => false;

		/// <summary>Two status lights whose source is in no file: they stay off.</summary>
		private IndicatorState EditStream() => IndicatorState.OFF;

		private IndicatorState RegisterReference() => IndicatorState.OFF;

		/// <summary>The LEGS page rows, whose builder is in no file: none.</summary>
		public displayOption[] getLegs(bool rteData)
		{
			return new displayOption[0];
		}

		/// <summary>Whether a waypoint name is a temporary, pilot-defined one.</summary>
		public bool waypointIsTempo(string name)
		{
			return DataBase.instance.getWaypoint(name, true).Any(w => w is PrivateWaypoint);
		}

		/// <summary>
		/// The departure or arrival page's procedures and runways, whose builder is in no file:
		/// none, and the route shows as neither active nor modified.
		/// </summary>
		private TermData CloseProcess(bool filterRwy, bool filterSID, string icao, out bool isAct, out bool modPending, string dataKey, string slotKey, bool arrival)
		{
			isAct = false;
			modPending = false;
			return new TermData { procedures = new displayOption[0], Proceduretransitions = new displayOption[0], ApproachTransitions = new displayOption[0], runways = new displayOption[0] };
		}

		/// <summary>A speed restriction typed in (ChangeStore): which one and what the route holds.</summary>
		private sealed class QueueTable
		{
			public FunctionService dataAvailable;
			public string propStoreLength;
			/// <summary>The descent restriction, else the climb one.</summary>
			public bool parentVersion;
			public int? keywordsMap;

			private void set(int[] restriction)
			{
				DomainContext fms = dataAvailable.keywordsMap;
				if (parentVersion)
				{
					fms.defaultSpeedRestrictionDes = restriction;
					fms.defaultSpeedRestrictionDesMod = false;
				}
				else
				{
					fms.defaultSpeedRestrictionClimb = restriction;
					fms.defaultSpeedRestrictionClimbMod = false;
				}
			}

			internal void apply(int[] restriction) => set(restriction);

			/// <summary>A clear with nothing resolved: the modified (cleared) restriction becomes the active one.</summary>
			internal void CloseDisk()
			{
				DomainContext fms = dataAvailable.keywordsMap;
				set(parentVersion ? fms.modDefaultSpeedRestrictionDes : fms.modDefaultSpeedRestrictionClimb);
			}

			/// <summary>A clear of a restriction that holds a value.</summary>
			internal void BatchBuildStub()
			{
				set(PackageAttribute.parentVersion);
			}

			internal int[] current => parentVersion ? dataAvailable.keywordsMap.defaultSpeedRestrictionDes : dataAvailable.keywordsMap.defaultSpeedRestrictionClimb;
		}

		/// <summary>The speed of a restriction typed in alone.</summary>
		private sealed class DeviceConverter
		{
			public QueueTable propStoreLength;
			public int parentVersion;

			/// <summary>The speed replaces the first number; the altitude of the restriction stays.</summary>
			internal void FormatContext()
			{
				int[] current = propStoreLength.current;
				propStoreLength.apply(current == null ? new[] { parentVersion } : new[] { parentVersion, current[1] });
			}
		}

		/// <summary>A whole speed restriction (speed and altitude) typed in.</summary>
		private sealed class MenuOptions
		{
			public DeviceConverter propStoreLength;
			public int[] parentVersion;

			internal void FormatContext()
			{
				propStoreLength.propStoreLength.apply(parentVersion);
			}
		}

		/// <summary>A leg name typed in on a route page (DetachMethod): the legs of that name; exec activates the route's changes.</summary>
		private sealed class DeviceAttribute
		{
			public string propStoreLength;
			public OptionsCollection parentVersion;

			internal bool DetachPciture(Leg leg)
			{
				return leg.displayString == propStoreLength;
			}

			internal void FormatContext()
			{
				parentVersion.QuoteImage();
			}

			internal void CloseDisk()
			{
				parentVersion.QuoteImage();
			}
		}

		/// <summary>A pilot-defined waypoint being edited (applyStep): exec makes it known.</summary>
		private sealed class DatabaseSerializer
		{
			public FunctionService propStoreLength;
			public string parentVersion;

			internal void FormatContext()
			{
				PrivateWaypoint waypoint = propStoreLength.syncObject;
				if (waypoint.refIdent.HasValue && waypoint.rad.HasValue && waypoint.dist.HasValue)
					DataBase.instance.createPrivateWaypoint(waypoint.lat, waypoint.lon, parentVersion, waypoint.refIdent.Value, waypoint.rad.Value, waypoint.dist.Value, false);
				else
					DataBase.instance.createPrivateWaypoint(waypoint.lat, waypoint.lon, parentVersion);
			}
		}

		/// <summary>An FMS position shift armed (cutScan): exec shifts the position by the bearing and distance.</summary>
		private sealed class NetworkInvoker
		{
			public FunctionService keywordsMap;
			public double parentVersion;
			public double propStoreLength;

			internal void DetachPciture()
			{
				DomainContext fms = keywordsMap.keywordsMap;
				fms.posShiftBearing = parentVersion;
				fms.posShiftDistance = propStoreLength;
				fms.armedPositionShift = null;
			}
		}
	}
}
