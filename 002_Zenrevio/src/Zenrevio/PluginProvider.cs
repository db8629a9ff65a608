/*
 * Serves a lazily created page with one queue that switches once from a first set of lines to a
 * second set that includes a back-link. CopyImage stamps the time, and ProcessDirectory, once ten
 * seconds have passed since that stamp, sets uri and calls DeployStub. Because uri is only ever
 * set to true, the switch happens once per instance. CloseView reads uri each time it builds the
 * lines, so the queue it returns follows the switch.
 */
using System;

namespace ZenreVio {
    internal sealed class PluginProvider : ToolboxSettings {

        #region Private fields
        private static PluginProvider nodeAvailable;
        /// <summary>
        /// Stamped by CopyImage; it is DateTime.MinValue until then, so without a CopyImage call
        /// the first ProcessDirectory passes the ten-second check at once.
        /// </summary>
        private DateTime lastPropStore;
        private DeviceQueue inputMessage;
        /// <summary>
        /// False until ProcessDirectory's ten-second check passes; it chooses the branch in
        /// CloseView.
        /// </summary>
        private bool uri;
        #endregion
        #region Constructor
        #region Private constructor and singleton pattern items
        private PluginProvider() : base(NetworkConverter.AttachTemplate(218597)) {
			this.inputMessage = new DeviceQueue(NetworkConverter.AttachTemplate(218620));
			// Uses NetworkResolver's static syncObject.
			this.inputMessage.syncObject = NetworkResolver.addressCollection;
        }
        /// <summary>
        /// Shared page
        /// </summary>
        public static PluginProvider CloneDeployment {
            get {
				if (PluginProvider.nodeAvailable == null) {
					PluginProvider.nodeAvailable = new PluginProvider();
				}
                return PluginProvider.nodeAvailable;
            }
        }
		#endregion
		#endregion
		#region Overriden behaviors and framework members
		internal override void CopyImage() {
            // The base behaviour runs before the stamp, and each call restarts the ten-second wait
            // for as long as uri is still false.
            base.CopyImage();
            this.lastPropStore = DateTime.Now;
        }
        internal override void ProcessDirectory() {
            if (!this.uri) {
                if (DateTime.Now.Subtract(this.lastPropStore).TotalSeconds >= 10) {
                    this.uri = true;
                    this.DeployStub();
                }
            }
        }
        public override DeviceQueue[] CloseView() {
			// Rebuilt on every call with two entries: template 218537 and this.ID.
			this.inputMessage.propStoreMap = new string[] {
				NetworkConverter.AttachTemplate(218537),
				this.ID };
            if (this.uri) {
				this.inputMessage.parentMessage = new string[] {
					ComponentInfo.DisableDisk(CloseSymbol(
						NetworkConverter.AttachTemplate(217175)),
						NetworkConverter.AttachTemplate(217198)),
					null,
					CloseSymbol(NetworkConverter.AttachTemplate(217175)),
					CloseSymbol(NetworkConverter.AttachTemplate(218546)),
					null,
					null,
					CloseSymbol(NetworkConverter.AttachTemplate(218565)) };
                this.inputMessage.namesHandle = new DeviceQueue.DeploymentSite[] {
					null,
					null,
					null,
					null,
					null,
                    new DeviceQueue.DeploymentSite(
						NetworkConverter.AttachTemplate(217695),
						NetworkConverter.AttachTemplate(214656)),
				};
            } else {
				// This branch does not touch namesHandle; since uri only goes from false to true,
				// the back-link appears only after the switch.
				this.inputMessage.parentMessage = new string[] {
					ComponentInfo.DisableDisk(CloseSymbol(
						NetworkConverter.AttachTemplate(217175)),
						NetworkConverter.AttachTemplate(217198)),
					null,
					CloseSymbol(NetworkConverter.AttachTemplate(217175)),
					CloseSymbol(NetworkConverter.AttachTemplate(218574)) };
            }
            return new DeviceQueue[] { this.inputMessage };
        }
		#endregion

	}
}
