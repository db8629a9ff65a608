/*
 * Keeps one static registry of contexts keyed by ID; every ToolboxSettings, PageProvider and
 * DeviceQueue constructor joins it, and a later context with the same ID replaces the earlier one.
 * JoinEditor turns an ID into pages. Contexts reached through its second branch are stamped and
 * tracked until EditClient drops the stale ones, and EditFunction runs ProcessDirectory on every
 * tracked context. A DeviceQueue is a single page whose SaveSymbol builds display rows from paired
 * text lines and from labelled sites.
 */
using System;
using System.Collections.Generic;

using System.Linq;

namespace ZenreVio {
	internal abstract class ToolboxSettings : PackageSettings {
		internal static Dictionary<string, PackageSettings> namesInitialized = new Dictionary<string, PackageSettings>();
		/// <summary>
		/// Holds contexts that have already had CopyImage called, so each one is stamped only once
		/// while it stays listed.
		/// </summary>
		private static List<ToolboxSettings> pathDisposed = new List<ToolboxSettings>();

		public string ID { get; private set; }
		public int targetId { get; private set; }

		private DateTime childSession;

		/// <summary>
		/// Runs ClearContext before any use of the registry, so RemoveTreeNode can find "Option".
		/// </summary>
		static ToolboxSettings() {
			ClearContext();
		}

		internal ToolboxSettings(string parentVersion) {
			this.ID = parentVersion;
			// ID must be set first because it is the registry key; a null key makes the dictionary
			// indexer throw.
			EnableEditor(this);
		}

		protected void DeployStub() {
			FunctionService.QuoteImage.SelectControl(ComponentInfo.DisableDisk(@"startPage: ", this.ID));
		}

		internal virtual void CopyImage() {
			childSession = DateTime.Now;
		}

		internal virtual void ProcessDirectory() {
		}

		public abstract DeviceQueue[] CloseView();

		internal string CloseSymbol(string parentVersion) {
			// Pads so the text is roughly centred in 24 columns, e.g. 10 characters give 12 − 5 =
			// 7 spaces. Lengths over 25 give a negative width, which PadLeft rejects with
			// ArgumentOutOfRangeException.
			return ComponentInfo.DisableDisk("".PadLeft((int)(12d - parentVersion.Length / 2d)), parentVersion);
		}

		public static PackageSettings RemoveTreeNode() {
			return namesInitialized[@"Option"];
		}

		/// <summary>
		/// Registers the default options page in the static dictionary of named contexts.
		/// </summary>
		public static void ClearContext() {
			var parentVersion = new DeviceQueue(@"Option");
			// Registration must happen before the array below is built, because
			// DriveSet.CloneDeployment constructs a DriveSet whose constructor reads "Option"
			// through RemoveTreeNode.
			namesInitialized[parentVersion.ID] = parentVersion;
			parentVersion.syncObject = "Options";
			// The two null entries produce no row in SaveSymbol, leaving a gap before "SEPARATOR".
			parentVersion.namesHandle = new DeviceQueue.DeploymentSite[] {
					new DeviceQueue.DeploymentSite(@"HELPCLICK", BuilderDictionary.CloneDeployment),
					new DeviceQueue.DeploymentSite(@"168", DriveSet.CloneDeployment),
					new DeviceQueue.DeploymentSite(@"167"),
					new DeviceQueue.DeploymentSite(@"META-CLICK"),
					new DeviceQueue.DeploymentSite(@"178"),
					new DeviceQueue.DeploymentSite(@"179"),
					new DeviceQueue.DeploymentSite(@"180", BitmapLayout.BiteIndex),
					new DeviceQueue.DeploymentSite(@"60661", @"60661"),
					new DeviceQueue.DeploymentSite(@"177", NetworkResolver.CloneDeployment),
					null,
					null,
					new DeviceQueue.DeploymentSite(@"SEPARATOR"),
				};
		}

		internal static void EnableEditor(PackageSettings parentVersion) {
			lock (namesInitialized) {
				namesInitialized[parentVersion.ID] = parentVersion;
			}
		}

		/// <summary>
		/// Returns the pages of the given context id, or null if it has not been registered
		/// </summary>
		public static DeviceQueue[] JoinEditor(string parentVersion) {
			if (!namesInitialized.ContainsKey(parentVersion)) {
				return null;
			}
			PackageSettings namesHandle = namesInitialized[parentVersion];
			// When either lookup is non-null, the context's own CloseView is used and it is not
			// tracked.
			if ((ControlQueue.DisableDisk(namesHandle) != null) || (IconService.DisableDisk(namesHandle) != null)) {
				return namesHandle.CloseView();
			}
			ToolboxSettings propStoreLength = ConfigScope.DisableDisk(namesHandle);
			lock (pathDisposed) {
				// Only the first sighting calls CopyImage. A context gets a fresh time stamp only
				// after EditClient has removed it and JoinEditor sees it again.
				if (!pathDisposed.Contains(propStoreLength)) {
					propStoreLength.CopyImage();
					pathDisposed.Add(propStoreLength);
				}
			}
			return propStoreLength.CloseView();
		}

		public static void EditFunction() {
			lock (pathDisposed) {
				pathDisposed.ForEach(namesInitialized => namesInitialized.ProcessDirectory());
			}
		}

		public static void EditClient() {
			lock (pathDisposed) {
				// Drops a context only when its stamp is more than 5 seconds old and InsertProcess
				// returns false for its ID. A 3-second-old entry is kept whatever InsertProcess
				// returns.
				int removed = pathDisposed.RemoveAll(namesInitialized => (((DateTime.Now.Subtract(namesInitialized.childSession).TotalSeconds) > 5) && !FunctionService.QuoteImage.InsertProcess(namesInitialized.ID)));
			}
		}

	}

	public sealed class PageProvider : PackageSettings {
		public string ID { get; private set; }

		private DeviceQueue[] keywordsCount;

		public PageProvider(string parentVersion, params DeviceQueue[] propStoreLength)
			: base() {
			// Copies the pages, so later changes to the caller's array do not alter what CloseView
			// returns.
			this.keywordsCount = propStoreLength.ToArray();
			this.ID = parentVersion;
			ToolboxSettings.EnableEditor(this);
		}

		public PageProvider(string parentVersion, IEnumerable<DeviceQueue> propStoreLength)
			: base() {
			this.keywordsCount = propStoreLength.ToArray();
			this.ID = parentVersion;
			ToolboxSettings.EnableEditor(this);
		}

		public void DeployStub() {
			FunctionService.QuoteImage.SelectControl(ComponentInfo.DisableDisk(@"startPage: ", this.ID));
		}

		public DeviceQueue[] CloseView() {
			return keywordsCount;
		}
	}

	public sealed class DeviceQueue : PackageSettings {
		public string ID { get; private set; }

		public sealed class DeploymentSite {
			public string DetachPciture {
				// The explicit target string takes precedence; otherwise the linked context's ID
				// is used; with neither, the result is null.
				get {
					if (propStoreLength != null) {
						return propStoreLength;
					}
					if (parentVersion != null) {
						return parentVersion.ID;
					}
					return null;
				}
			}

			public PackageSettings parentVersion;
			public string propStoreLength;
			public string keywordsMap;

			public DeploymentSite(string parentVersion, string propStoreLength) {
				this.propStoreLength = propStoreLength;
				this.keywordsMap = parentVersion;
			}

			public DeploymentSite(string parentVersion, PackageSettings propStoreLength) {
				this.parentVersion = propStoreLength;
				this.keywordsMap = parentVersion;
			}

			public DeploymentSite(string parentVersion) {
				this.keywordsMap = parentVersion;
			}
		}

		public string syncObject;
		public string[] parentMessage;
		public DeploymentSite[] namesHandle;
		public string[] propStoreMap;

		public DeviceQueue(string parentVersion) {
			this.ID = parentVersion;
			ToolboxSettings.EnableEditor(this);
		}

		public void DeployStub() {
			FunctionService.QuoteImage.SelectControl(ComponentInfo.DisableDisk(@"startPage: ", this.ID));
		}

		public DeviceQueue[] CloseView() {
			var namesInitialized = AddinContext.DisableDisk(1);
			namesInitialized[0] = this;
			return namesInitialized;
		}

		public ObdeTro.BitePage SearchBuilder() {
			return new ObdeTro.BitePage() {
				data = SaveSymbol(),
				title = this.syncObject,
				id = this.ID,
				activeSubsystems = this.propStoreMap
			};
		}

		private ObdeTro.displayOption[] SaveSymbol() {
			var parentVersion = SolutionSettings.DisableDisk(12);
			if (parentMessage != null) {
				var propStoreLength = 0;
				var keywordsMap = true;
				foreach (var namesInitialized in parentMessage) {
					if (keywordsMap) {
						parentVersion[propStoreLength].upperString = namesInitialized;
					} else {
						parentVersion[propStoreLength].displayString = namesInitialized;
					}
					keywordsMap = !keywordsMap;
					if (keywordsMap) {
						propStoreLength++;
					}
				}
			}
			if (namesHandle != null) {
				var namesInitialized = 0;
				while (namesInitialized < (int)SolutionStack.DisableDisk(namesHandle)) {
					// Sites 0 to 5 get "^" ahead of their label, later sites get
					// initialParentMessage after it, and an id of null becomes " ".
					var renameActiveDriveEvent = namesInitialized < 6;
					if (namesHandle[namesInitialized] != null) {
						var TrainingFile = namesHandle[namesInitialized].keywordsMap;
						if (renameActiveDriveEvent) {
							TrainingFile = ComponentInfo.DisableDisk(@"^", TrainingFile);
						} else {
							TrainingFile = ComponentInfo.DisableDisk(TrainingFile, PackageInfo.initialParentMessage); ;
						}
						parentVersion[namesInitialized].displayString = TrainingFile;
						parentVersion[namesInitialized].id = namesHandle[namesInitialized].DetachPciture == null ? @" " : namesHandle[namesInitialized].DetachPciture;
					}
					namesInitialized++;
				}
			}
			return parentVersion;
		}
	}

}
