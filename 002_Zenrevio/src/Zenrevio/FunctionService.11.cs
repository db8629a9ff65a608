using System;
using System.Collections.Generic;
using System.Linq;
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
	}
}
