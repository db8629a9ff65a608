/*
 * Provides a settings context with ID "168" that is built on first read of CloneDeployment and
 * reused afterwards. It owns one page, registered under "FSUIPC", that has a centred title and six
 * labelled sites, the last of which links to the "Option" context. CloseView puts that page in
 * slot 0 of the array it returns.
 */
using System.Diagnostics.CodeAnalysis;


namespace ZenreVio {
	internal sealed class DriveSet : ToolboxSettings {
		private static DriveSet nodeAvailable = null;
		private DeviceQueue parentVersion;

		internal DriveSet()
			: base(@"168") {
			parentVersion = new DeviceQueue(@"FSUIPC");
			parentVersion.syncObject = "FSUIPC";
			parentVersion.parentMessage = new string[11];
			// The title gets 5 spaces of padding (12 minus half of its 14 characters); index 10 is
			// explicitly empty and indices 1 to 9 stay null.
			parentVersion.parentMessage[0] = CloseSymbol(@"FSUIPC Logbook");
			parentVersion.parentMessage[10] = @"";

			parentVersion.namesHandle = new DeviceQueue.DeploymentSite[] { new DeviceQueue.DeploymentSite(@"BITE"),
															new DeviceQueue.DeploymentSite(@"ADDON"),
															new DeviceQueue.DeploymentSite(@"ADDLOG"),
															new DeviceQueue.DeploymentSite(@"MODELFOLDER"),
															new DeviceQueue.DeploymentSite(@"ADDCLR"),
															new DeviceQueue.DeploymentSite(@"ADDFOL", ToolboxSettings.RemoveTreeNode())  // Options
												};
		}

		public static DriveSet CloneDeployment {
			get {
				if (nodeAvailable == null) {
					nodeAvailable = new DriveSet();
				}
				return nodeAvailable;
			}
		}

		public override DeviceQueue[] CloseView() {
			var namesInitialized = AddinContext.DisableDisk(1);
			namesInitialized[0] = this.parentVersion;
			return namesInitialized;
		}
	}
}
