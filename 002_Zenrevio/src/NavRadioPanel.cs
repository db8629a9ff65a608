/*
 * Holds the standby RMI mode selectors for both pilots and reports whether the active mode's nav
 * radio element is enabled.
 */
using AlteLin;
internal class NavRadioPanel {
		private Aircraft aircraft;
		private Element navRadio;

		/// <summary>
		/// Reads the element captured in the constructor, so a later change of active mode is not
		/// seen here.
		/// </summary>
		public bool IsRadioAvailable => navRadio.IsEnabled();
		public MultiStateSwitch[] NavModes;

		public NavRadioPanel(Aircraft owner) {
			aircraft = owner;
			navRadio = aircraft.ActiveMode.NavRadio;
			// The order is captain NAV1, captain NAV2, F/O NAV1, F/O NAV2, and each switch offers
			// VOR then ADF.
			NavModes = new[] {
				new MultiStateSwitch("Standby RMI NAV1 mode", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_RMI_CAPT_NAV1), ElementCategory.Instruments, "VOR", "ADF"),
				new MultiStateSwitch("Standby RMI NAV2 mode", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_RMI_CAPT_NAV2), ElementCategory.Instruments, "VOR", "ADF"),
				new MultiStateSwitch("Standby RMI NAV1 mode F/O", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_RMI_FO_NAV1), ElementCategory.Instruments, "VOR", "ADF"),
				new MultiStateSwitch("Standby RMI NAV2 mode F/O", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_RMI_FO_NAV2), ElementCategory.Instruments, "VOR", "ADF"),
			};
		}
}
