/*
 * Serves a lazily created page of two queues that share the static syncObject addressCollection
 * and a propStoreMap holding this.ID. The first queue links to the content built by ChangeLine,
 * ConnectAddin and BuildStub, all run once inside the constructor, and to the result of
 * ToolboxSettings.RemoveTreeNode. BuildStub turns three tank masses read from PathTree.EditClient
 * into rows of masses, truncated litres, mass-per-litre ratios, pounds and gallons, laid out in
 * columns by the RebuildContext overloads. ProcessDirectory rebuilds and deploys that fuel page at
 * most once a second, while the copy linked from the constructor keeps its first values.
 */
using System;

namespace ZenreVio {
    internal sealed partial class NetworkResolver : ToolboxSettings {

        /// <summary>
        /// The two queues built in the constructor, returned unchanged by CloseView.
        /// </summary>
        private DeviceQueue[] parentVersion;
        /// <summary>
        /// Time of the last rebuild in ProcessDirectory; it starts at DateTime.MinValue, so the
        /// first call always rebuilds.
        /// </summary>
        private DateTime filterID;
        private static NetworkResolver nodeAvailable;
        /// <summary>
        /// Static syncObject shared by every queue in this class and by PluginProvider's queue.
        /// </summary>
        internal static string addressCollection = NetworkConverter.AttachTemplate(218508);

        #region Constructor
        /// <summary>
        /// Runs ChangeLine, ConnectAddin and BuildStub once each, so the linked fuel figures are
        /// those at construction, or zeros if no client exists yet. ChangeLine also reads
        /// PluginProvider.CloneDeployment, so building this page creates that instance as well.
        /// </summary>
        private NetworkResolver() : base(NetworkConverter.AttachTemplate(214656)) {
            DeviceQueue token = new DeviceQueue(NetworkConverter.AttachTemplate(218203));
            DeviceQueue secondToken = new DeviceQueue(NetworkConverter.AttachTemplate(218226));
            token.syncObject = secondToken.syncObject = NetworkResolver.addressCollection;
			token.propStoreMap = secondToken.propStoreMap = new string[] { this.ID };
			// The heading sits at index 0 and the last line at index 4, with indexes 1 to 3 left
			// null.
			token.parentMessage = new string[] {
				ComponentInfo.DisableDisk(CloseSymbol(
					NetworkConverter.AttachTemplate(87534)),
					NetworkConverter.AttachTemplate(218249)),
				null,
				null,
				null,
				NetworkConverter.AttachTemplate(218264) };
			secondToken.parentMessage = new string[] {
				ComponentInfo.DisableDisk(CloseSymbol(
					NetworkConverter.AttachTemplate(87534)),
					NetworkConverter.AttachTemplate(218299)) };
			// The third to fifth entries carry ChangeLine's single queue and the two providers.
			// Index 5 holds the RemoveTreeNode result under label 217695, the same label the
			// sub-pages below use for their back-links.
			token.namesHandle = new DeviceQueue.DeploymentSite[] {
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(218314)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(218345)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(218380), this.ChangeLine()),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(218405), this.ConnectAddin()),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(218432), this.BuildStub()),
				new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217695), ToolboxSettings.RemoveTreeNode()),
            };
            // Only indexes 0 and 5 are set; the nulls keep the RemoveTreeNode entry at index 5,
            // matching the first queue.
            secondToken.namesHandle = new DeviceQueue.DeploymentSite[] {
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(218467)),
                null,
                null,
                null,
                null,
				new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217695), ToolboxSettings.RemoveTreeNode()),
            };
			this.parentVersion = new DeviceQueue[] { token, secondToken };
        }
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public static NetworkResolver CloneDeployment {
            get {
				if (NetworkResolver.nodeAvailable == null) {
					NetworkResolver.nodeAvailable = new NetworkResolver();
				}
                return NetworkResolver.nodeAvailable;
            }
        }
        #endregion
        #region Framework members
        internal override void ProcessDirectory() {
			// TotalSeconds is fractional, so the check passes only after a full second. For
			// example, a call 0.6 s after the last rebuild does nothing, while one at 1.2 s
			// rebuilds and resets the clock.
			if (DateTime.Now.Subtract(this.filterID).TotalSeconds >= 1) {
				this.filterID = DateTime.Now;
				// Builds a new provider each time instead of updating the one linked from the
				// constructor.
				this.BuildStub().DeployStub();
			}
		}
        public override DeviceQueue[] CloseView() {
            return this.parentVersion;
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Returns a single queue rather than a provider. Its namesHandle has links at index 5,
        /// back to base key 214656, and at index 11, to the PluginProvider instance, which this
        /// read creates if it does not exist yet.
        /// </summary>
        public DeviceQueue ChangeLine() {
			DeviceQueue propertyChanged = new DeviceQueue(NetworkConverter.AttachTemplate(217142));
			propertyChanged.syncObject = NetworkResolver.addressCollection;
			propertyChanged.propStoreMap = new string[] { this.ID };
			propertyChanged.parentMessage = new string[] {
				ComponentInfo.DisableDisk(CloseSymbol(
					NetworkConverter.AttachTemplate(217175)),
					NetworkConverter.AttachTemplate(217198)),
				null,
				CloseSymbol(NetworkConverter.AttachTemplate(217211)),
				CloseSymbol(NetworkConverter.AttachTemplate(217226)),
				CloseSymbol(NetworkConverter.AttachTemplate(217257)),
				CloseSymbol(NetworkConverter.AttachTemplate(217288)),
				null,
				CloseSymbol(NetworkConverter.AttachTemplate(217307)) };
			propertyChanged.namesHandle = new DeviceQueue.DeploymentSite[] {
				null,
				null,
				null,
				null,
				null,
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217340),
					NetworkConverter.AttachTemplate(214656)),
				null,
				null,
				null,
				null,
				null,
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217347),
					PluginProvider.CloneDeployment),
			};
			return propertyChanged;
        }
        /// <summary>
        /// Builds two queues of fixed text that share one namesHandle array, whose only link, at
        /// index 5, leads back to base key 214656 under label 217695.
        /// </summary>
        public PageProvider ConnectAddin() {
			DeviceQueue primaryNetworkNode = new DeviceQueue(NetworkConverter.AttachTemplate(217356));
			DeviceQueue secondaryNetworkNode = new DeviceQueue(NetworkConverter.AttachTemplate(217395));
			primaryNetworkNode.syncObject = secondaryNetworkNode.syncObject = NetworkResolver.addressCollection;
			primaryNetworkNode.propStoreMap = secondaryNetworkNode.propStoreMap = new string[] { this.ID };
			primaryNetworkNode.parentMessage = new string[] {
				ComponentInfo.DisableDisk(CloseSymbol(
					NetworkConverter.AttachTemplate(87624)),
					NetworkConverter.AttachTemplate(159046)),
				null,
				NetworkConverter.AttachTemplate(217434),
				null,
				CloseSymbol(NetworkConverter.AttachTemplate(217475)),
				NetworkConverter.AttachTemplate(217504),
				CloseSymbol(NetworkConverter.AttachTemplate(217549)),
				NetworkConverter.AttachTemplate(217560),
				CloseSymbol(NetworkConverter.AttachTemplate(217603)),
				NetworkConverter.AttachTemplate(217628) };
			secondaryNetworkNode.parentMessage = new string[] {
				ComponentInfo.DisableDisk(CloseSymbol(
					NetworkConverter.AttachTemplate(87624)),
					NetworkConverter.AttachTemplate(159463)),
				null,
				null,
				CloseSymbol(NetworkConverter.AttachTemplate(217675)),
				CloseSymbol(NetworkConverter.AttachTemplate(217475)),
				CloseSymbol(NetworkConverter.AttachTemplate(217684)) };
			primaryNetworkNode.namesHandle = secondaryNetworkNode.namesHandle
				= new DeviceQueue.DeploymentSite[] {
				null,
				null,
				null,
				null,
				null,
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217695),
					NetworkConverter.AttachTemplate(214656)),
			};
            return new PageProvider(NetworkConverter.AttachTemplate(217708),
				new DeviceQueue[] { primaryNetworkNode, secondaryNetworkNode });
        }
        /// <summary>
        /// Lays out one row of three columns: the first is padded on the left to parentVersion
        /// characters, the other two to 8, and the three are combined with template 7751 through
        /// SelectionQueue.DisableDisk. PadLeft never truncates, so a value longer than its width
        /// widens its row.
        /// </summary>
        private string RebuildContext(int parentVersion, string propStoreLength,
            string keywordsMap, string dataAvailable) {
			return SelectionQueue.DisableDisk(NetworkConverter.AttachTemplate(7751),
				propStoreLength.PadLeft(parentVersion),
				keywordsMap.PadLeft(8),
				dataAvailable.PadLeft(8));
        }
        /// <summary>
        /// Formats all three numbers with the one format string in propStoreLength, then lays them
        /// out as above; only the first value gets the parentVersion width.
        /// </summary>
        private string RebuildContext(int parentVersion, string propStoreLength,
            double keywordsMap, double dataAvailable, double activePath) {
            return this.RebuildContext(parentVersion, String.Format(
                propStoreLength, keywordsMap), String.Format(propStoreLength,
                dataAvailable), String.Format(propStoreLength, activePath));
        }
        /// <summary>
        /// int.ToString uses the current culture. For example, (5, 1200, 1500, 300) gives " 1200",
        /// "    1500" and "     300".
        /// </summary>
        private string RebuildContext(int parentVersion, int propStoreLength,
            int keywordsMap, int dataAvailable) {
            return this.RebuildContext(parentVersion, propStoreLength.ToString(),
                keywordsMap.ToString(), dataAvailable.ToString());
        }
        /// <summary>
        /// A tank's fuel in pounds, from kilograms.
        /// </summary>
        private double DetachDatabase(int kg) {
            // For example, 1000 kg gives about 2204.6 lb.
            return kg / 0.45359237;
        }
        /// <summary>
        /// A tank's fuel in US gallons, from kilograms: litres at 0.804 kg each, as the litres row
        /// above, then 3.78541178 litres a gallon.
        /// </summary>
        private double CleanDockingPane(int kg) {
            // For example, 804 kg is 1000 litres, which is about 264.2 gallons.
            return kg / 0.804 / 3.78541178;
        }
        /// <summary>
        /// Reads three tanks and builds two queues: the first shows masses, truncated litres and
        /// their ratio at first-column width 5; the second shows pounds and gallons at width 6 and
        /// links back to this page.
        /// </summary>
        public PageProvider BuildStub() {
			DeviceQueue parentInfo = new DeviceQueue(NetworkConverter.AttachTemplate(217743));
			DeviceQueue primaryNetworkNode = new DeviceQueue(NetworkConverter.AttachTemplate(217790));
			parentInfo.syncObject = primaryNetworkNode.syncObject 
				= NetworkResolver.addressCollection;
			parentInfo.propStoreMap = primaryNetworkNode.propStoreMap
				= new string[] { this.ID };
            // With no client the masses stay 0, so every row shows zeros and the ratio row gets
            // NaN.
            int apb = 0;
            int apr = 0;
            int rb = 0;
            if (PathTree.EditClient != null) {
                // Math.Round uses banker's rounding by default, so 1250.5 becomes 1250 and 1251.5
                // becomes 1252. Indexes 0, 1 and 2 fill apb, apr and rb in that order.
                apb = (int)Math.Round(PathTree.EditClient.ResolveMethod(0).kg);
                apr = (int)Math.Round(PathTree.EditClient.ResolveMethod(1).kg);
                rb = (int)Math.Round(PathTree.EditClient.ResolveMethod(2).kg);
            }
            // The cast truncates rather than rounds: 1000 kg / 0.804 = 1243.78, which is stored as
            // 1243.
            int xb = (int)(apb / 0.804);
            int xr = (int)(apr / 0.804);
            int pi = (int)(rb / 0.804);
            // The ratio row divides each mass by its truncated litres, so it comes out close to
            // but not exactly 0.804 (1000 / 1243 ≈ 0.8045). An empty tank gives 0.0 / 0, which is
            // NaN and not an exception because the division is done in double.
            parentInfo.parentMessage = new string[] {
				ComponentInfo.DisableDisk(CloseSymbol(
					NetworkConverter.AttachTemplate(217837)),
					NetworkConverter.AttachTemplate(217872)),
				null,
				NetworkConverter.AttachTemplate(217881),
				NetworkConverter.AttachTemplate(217922),
				this.RebuildContext(5, apb, apr, rb),
				null,
				CloseSymbol(NetworkConverter.AttachTemplate(217967)),
				this.RebuildContext(5, xb, xr, pi),
				null,
				CloseSymbol(NetworkConverter.AttachTemplate(217998)),
				this.RebuildContext(5, NetworkConverter.AttachTemplate(218029),
					(double)apb / xb, (double)apr / xr, (double)rb / pi),
				CloseSymbol(NetworkConverter.AttachTemplate(218048)) };
            // Pounds and gallons are computed from the rounded masses, not from the truncated
            // litres.
            primaryNetworkNode.parentMessage = new string[] {
				ComponentInfo.DisableDisk(CloseSymbol(
					NetworkConverter.AttachTemplate(217837)),
					NetworkConverter.AttachTemplate(218063)),
				null,
				NetworkConverter.AttachTemplate(217881),
				null,
				NetworkConverter.AttachTemplate(218072),
				this.RebuildContext(6, NetworkConverter.AttachTemplate(77923),
					this.DetachDatabase(apb), this.DetachDatabase(apr), this.DetachDatabase(rb)),
				null,
				NetworkConverter.AttachTemplate(218117),
				this.RebuildContext(6, NetworkConverter.AttachTemplate(71982),
					this.CleanDockingPane(apb), this.CleanDockingPane(apr), this.CleanDockingPane(rb)) };
			// Only this second queue gets a namesHandle; parentInfo has no link back.
			primaryNetworkNode.namesHandle = new DeviceQueue.DeploymentSite[] {
				null,
				null,
				null,
				null,
				null,
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217695),
					NetworkConverter.AttachTemplate(214656)),
			};
            return new PageProvider(NetworkConverter.AttachTemplate(218160),
				new DeviceQueue[] { parentInfo, primaryNetworkNode });
        }
        #endregion

    }
}
