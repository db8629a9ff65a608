/*
 * Builds a lazily created single page whose one DeviceQueue lists eleven DeploymentSite entries,
 * three of which carry a target: the three-queue PageProvider from UpdateEmulator, the four-queue
 * PageProvider from CheckComponent, and the result of ToolboxSettings.RemoveTreeNode. Both
 * providers are built once inside the constructor, so the entries hold whatever state was read at
 * construction time. CheckComponent reads live pneumatic, heating and ground state from
 * PathTree.EditClient, and ProcessDirectory rebuilds and deploys it on every call so that page
 * shows current values. Every sub-page puts its only link at index 5 of namesHandle, keyed by the
 * template this page passes to its base constructor.
 */
namespace ZenreVio {
    internal sealed class BuilderDictionary : ToolboxSettings {

        /// <summary>
        /// The page's only queue, filled completely in the constructor and handed out by CloseView.
        /// </summary>
        private DeviceQueue inputMessage;
		/// <summary>
		/// Instance behind CloneDeployment; stays null until the property is first read.
		/// </summary>
		private static BuilderDictionary Options;

        #region Constructor
        /// <summary>
        /// The base constructor runs before this body, so this.ID has already been set up by the
        /// time CheckComponent reads it here. propStoreMap below names the base key directly rather
        /// than going through this.ID.
        /// </summary>
        internal BuilderDictionary() : base(NetworkConverter.AttachTemplate(214603)) {
            this.inputMessage = new DeviceQueue(NetworkConverter.AttachTemplate(216915));
            this.inputMessage.syncObject = NetworkConverter.AttachTemplate(216934);
			this.inputMessage.propStoreMap = new string[] {
				NetworkConverter.AttachTemplate(214603) };
			// The fourth entry's key (160513) is also the title CheckComponent gives its provider,
			// and the sixth entry's key (87682) is the label every sub-page in this class uses for
			// its back-link.
			this.inputMessage.namesHandle = new DeviceQueue.DeploymentSite[] {
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(216963), this.UpdateEmulator()),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(216986)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217003)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(160513), this.CheckComponent()),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217018)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(87682), ToolboxSettings.RemoveTreeNode()),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217045)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217064)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217085)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217106)),
                new DeviceQueue.DeploymentSite(
					NetworkConverter.AttachTemplate(217127)),
            };
        }
		#endregion

		#region Public static members
		/// <summary>
		/// Created on first read and reused afterwards. Because the constructor runs
		/// CheckComponent, PathTree.EditClient must at that moment be either null or have its
		/// pneumatic and heating members set.
		/// </summary>
		public static BuilderDictionary CloneDeployment {
            get {
				if (Options == null) {
					Options = new BuilderDictionary();
				}
                return Options;
            }
        }
		#endregion

		#region Public members
		/// <summary>
		/// Wraps the shared queue in a new one-element array on each call; the queue object itself
		/// is the same every time.
		/// </summary>
		public override DeviceQueue[] CloseView() {
            return new DeviceQueue[] { this.inputMessage };
        }
        /// <summary>
        /// Builds four queues for a PageProvider whose title key matches the constructor's fourth
        /// entry. Each syncObject joins the common heading CloseSymbol(215037) with a per-queue key
        /// through ComponentInfo.DisableDisk. Status lines are added only when a client exists.
        /// </summary>
        public PageProvider CheckComponent() {
			DeviceQueue networkNode = new DeviceQueue(NetworkConverter.AttachTemplate(214945));
			DeviceQueue networkPeer = new DeviceQueue(NetworkConverter.AttachTemplate(214968));
			DeviceQueue primaryNetworkSwitch = new DeviceQueue(NetworkConverter.AttachTemplate(214991));
			DeviceQueue networkAddress = new DeviceQueue(NetworkConverter.AttachTemplate(215014));
			
			networkNode.syncObject = ComponentInfo.DisableDisk(CloseSymbol(
				NetworkConverter.AttachTemplate(215037)),
				NetworkConverter.AttachTemplate(215060));
			networkPeer.syncObject = ComponentInfo.DisableDisk(CloseSymbol(
				NetworkConverter.AttachTemplate(215037)),
				NetworkConverter.AttachTemplate(215073));
			primaryNetworkSwitch.syncObject = ComponentInfo.DisableDisk(CloseSymbol(
				NetworkConverter.AttachTemplate(215037)),
				NetworkConverter.AttachTemplate(215086));
			networkAddress.syncObject = ComponentInfo.DisableDisk(CloseSymbol(
				NetworkConverter.AttachTemplate(215037)),
				NetworkConverter.AttachTemplate(215099));

			// A single array instance is assigned to all four queues, so changing an element
			// through one queue changes it for the others too; namesHandle below is shared the
			// same way.
			networkNode.propStoreMap = networkPeer.propStoreMap = primaryNetworkSwitch.propStoreMap
				= networkAddress.propStoreMap 
				= new string[] { this.ID };
			// Five null slots put the one back-link at index 5, pairing label 87682 with this
			// page's base key 214603.
			networkNode.namesHandle = networkPeer.namesHandle = primaryNetworkSwitch.namesHandle
				= networkAddress.namesHandle
				= new DeviceQueue.DeploymentSite[] {
					null,
					null,
					null,
					null,
					null,
					new DeviceQueue.DeploymentSite(
						NetworkConverter.AttachTemplate(87682),
						NetworkConverter.AttachTemplate(214603)),
				};

            // Everything in this block dereferences EditClient and its pneumatic and heating
            // members, so without a client none of the four queues gets these parentMessage
            // arrays.
            if (PathTree.EditClient != null) {
				// pack1Mode and pack2Mode are tested under two different rules: first != 0, then
				// == 2. For example, pack1Mode 1 picks 215190 in the first line and 71977 in the
				// second, while pack1Mode 2 picks 215190 and 71972. heating.UpdateEmulator() is
				// called once for each index it reads.
				networkNode.parentMessage = new string[] {
					NetworkConverter.AttachTemplate(215112),
					SelectionQueue.DisableDisk(NetworkConverter.AttachTemplate(215161),
						(PathTree.EditClient.pneumatic.pack1Mode != 0
						? NetworkConverter.AttachTemplate(215190)
						: NetworkConverter.AttachTemplate(38343)),
						NetworkConverter.AttachTemplate(215197),
						(PathTree.EditClient.pneumatic.pack2Mode != 0
						? NetworkConverter.AttachTemplate(215190)
						: NetworkConverter.AttachTemplate(38343))),
					SelectionQueue.DisableDisk(NetworkConverter.AttachTemplate(215206),
						(PathTree.EditClient.pneumatic.pack1Mode == 2
						? NetworkConverter.AttachTemplate(71972)
						: NetworkConverter.AttachTemplate(71977)),
						NetworkConverter.AttachTemplate(215237),
						(PathTree.EditClient.pneumatic.pack2Mode == 2
						? NetworkConverter.AttachTemplate(71972)
						: NetworkConverter.AttachTemplate(71977))),
					ComponentInfo.DisableDisk(
						NetworkConverter.AttachTemplate(215248),
						(PathTree.EditClient.pneumatic.isolationValveOpen
						? NetworkConverter.AttachTemplate(215287)
						: NetworkConverter.AttachTemplate(66783))),
					SelectionQueue.DisableDisk(NetworkConverter.AttachTemplate(215292),
						(PathTree.EditClient.heating.UpdateEmulator()[0]
						? NetworkConverter.AttachTemplate(215190)
						: NetworkConverter.AttachTemplate(38343)),
						NetworkConverter.AttachTemplate(215197),
						(PathTree.EditClient.heating.UpdateEmulator()[1] 
						? NetworkConverter.AttachTemplate(215190)
						: NetworkConverter.AttachTemplate(38343))),
					ComponentInfo.DisableDisk(
						NetworkConverter.AttachTemplate(215321),
						(PathTree.EditClient.heating.wingAntiIce.on
						? NetworkConverter.AttachTemplate(215190)
						: NetworkConverter.AttachTemplate(38343))),
					ComponentInfo.DisableDisk(
						NetworkConverter.AttachTemplate(215358),
						(PathTree.EditClient.onGround
						? NetworkConverter.AttachTemplate(215402)
						: NetworkConverter.AttachTemplate(215395)))
				};
                // Empty strings keep the later lines at fixed indexes. The fourth line depends on
                // whether OrderMenuItem returns zero for the enum's default value.
                networkPeer.parentMessage = new string[] {
					"",
					"",
					NetworkConverter.AttachTemplate(215409),
					ComponentInfo.DisableDisk(
						NetworkConverter.AttachTemplate(215458),
						(OptionsOptions.DetachPciture.OrderMenuItem(
							default(ObdeTro.CockpitSetupItemsEnum)) == 0
						? NetworkConverter.AttachTemplate(215508)
						: NetworkConverter.AttachTemplate(215493))),
					NetworkConverter.AttachTemplate(215523),
					NetworkConverter.AttachTemplate(215572),
					NetworkConverter.AttachTemplate(215621),
					"",
					NetworkConverter.AttachTemplate(215670),
					"",
					NetworkConverter.AttachTemplate(215719) };
                // Only the sixth line depends on state: it combines bleedLeftOn and bleedrightOn
                // using the same pair of choices as the first pack line.
                primaryNetworkSwitch.parentMessage = new string[] {
					"",
					"",
					NetworkConverter.AttachTemplate(215768),
					"",
					NetworkConverter.AttachTemplate(215817),
					SelectionQueue.DisableDisk(NetworkConverter.AttachTemplate(215866),
						(PathTree.EditClient.pneumatic.bleedLeftOn
						? NetworkConverter.AttachTemplate(215190)
						: NetworkConverter.AttachTemplate(38343)),
						NetworkConverter.AttachTemplate(71164),
						(PathTree.EditClient.pneumatic.bleedrightOn
						? NetworkConverter.AttachTemplate(215190)
						: NetworkConverter.AttachTemplate(38343))),
					"",
					NetworkConverter.AttachTemplate(215897) };
                // This is fixed text, but it is set inside the client check, so with no client
                // this queue is left without it as well.
                networkAddress.parentMessage = new string[] {
					"",
					NetworkConverter.AttachTemplate(215946),
					NetworkConverter.AttachTemplate(215995),
					NetworkConverter.AttachTemplate(216044),
					NetworkConverter.AttachTemplate(216093),
					"",
					NetworkConverter.AttachTemplate(216142),
					NetworkConverter.AttachTemplate(216191),
					NetworkConverter.AttachTemplate(216240),
					NetworkConverter.AttachTemplate(216289) };
            }
            // A new provider is built on every call, so providers built earlier, such as the one
            // linked from the constructor, keep their old lines.
            return new PageProvider(
				NetworkConverter.AttachTemplate(160513),
				new DeviceQueue[] { networkNode, networkPeer, primaryNetworkSwitch,
					networkAddress });
        }
        /// <summary>
        /// Runs CheckComponent afresh on each call and deploys the result, so the status lines
        /// follow the client's current state.
        /// </summary>
        internal override void ProcessDirectory() {
            this.CheckComponent().DeployStub();
        }
        /// <summary>
        /// Builds a three-queue PageProvider of fixed text; nothing here reads runtime state, so
        /// every call produces the same content. The title key 216431 is also the heading passed to
        /// CloseSymbol for each syncObject.
        /// </summary>
        public PageProvider UpdateEmulator() {
			DeviceQueue propStoreHandle = new DeviceQueue(NetworkConverter.AttachTemplate(216338));
			DeviceQueue secondHandle = new DeviceQueue(NetworkConverter.AttachTemplate(216369));
			DeviceQueue thirdHandle = new DeviceQueue(NetworkConverter.AttachTemplate(216400));
			// One shared array, as in CheckComponent: the only entry is the back-link at index 5
			// to base key 214603.
			propStoreHandle.namesHandle = secondHandle.namesHandle = thirdHandle.namesHandle
				= new DeviceQueue.DeploymentSite[] {
					null,
					null,
					null,
					null,
					null,
					new DeviceQueue.DeploymentSite(
						NetworkConverter.AttachTemplate(87682),
						NetworkConverter.AttachTemplate(214603)),
				};
			propStoreHandle.syncObject = ComponentInfo.DisableDisk(CloseSymbol(
				NetworkConverter.AttachTemplate(216431)),
				NetworkConverter.AttachTemplate(216458));
			secondHandle.syncObject = ComponentInfo.DisableDisk(CloseSymbol(
				NetworkConverter.AttachTemplate(216431)),
				NetworkConverter.AttachTemplate(216469));
			thirdHandle.syncObject = ComponentInfo.DisableDisk(CloseSymbol(
				NetworkConverter.AttachTemplate(216431)),
				NetworkConverter.AttachTemplate(216480));
            // The three lists have eleven, ten and seven entries. All three open with key 216491,
            // and the empty strings hold places so the entries after them keep their positions.
            propStoreHandle.parentMessage = new string[] {
				NetworkConverter.AttachTemplate(216491),
				NetworkConverter.AttachTemplate(216540),
				NetworkConverter.AttachTemplate(216565),
				NetworkConverter.AttachTemplate(214612),
				NetworkConverter.AttachTemplate(216592),
				NetworkConverter.AttachTemplate(216617),
				NetworkConverter.AttachTemplate(214656),
				"",
				"",
				NetworkConverter.AttachTemplate(216644),
				NetworkConverter.AttachTemplate(216669) };
            secondHandle.parentMessage = new string[] {
				NetworkConverter.AttachTemplate(216491),
				NetworkConverter.AttachTemplate(216696),
				NetworkConverter.AttachTemplate(216721),
				NetworkConverter.AttachTemplate(216748),
				NetworkConverter.AttachTemplate(216773),
				NetworkConverter.AttachTemplate(216800),
				NetworkConverter.AttachTemplate(216825),
				"",
				"",
				NetworkConverter.AttachTemplate(216852) };
            thirdHandle.parentMessage = new string[] {
				NetworkConverter.AttachTemplate(216491),
				NetworkConverter.AttachTemplate(17543),
				NetworkConverter.AttachTemplate(216863),
				NetworkConverter.AttachTemplate(216888),
				NetworkConverter.AttachTemplate(20842),
				"",
				NetworkConverter.AttachTemplate(163668) };
            return new PageProvider(NetworkConverter.AttachTemplate(216431),
				new DeviceQueue[] { propStoreHandle, secondHandle, thirdHandle });
        }
        #endregion

    }
}
