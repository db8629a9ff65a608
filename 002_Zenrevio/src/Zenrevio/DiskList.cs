/*
 * Keeps the lower display selection that two push switches cycle through, and reports whether DC
 * bus 1 is active for callers choosing a lower display. Both switches are created in the
 * constructor and are not kept in fields. Their callbacks act only on a change to a non-zero
 * position.
 */
using log4net;
namespace ZenreVio {
	internal sealed class DiskList {
		private bool upperExtra;

		private ObdeTro.b737.DisplayTypeEnum lowerDisplay;

		public bool upperExtraData {
			get {
				return upperExtra;
			}
			private set {
				upperExtra = value;
			}
		}

		public DiskList() {
			lowerDisplay = ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_ND;
			new CyvoTor.Switch(P2L.ID200, ObdeTro.GlobalEntityEnum.S_MFD_ENG, BeldaLor.Domain.MIP, BatchBuildStub, new string[2]
			{
				P2L.ID167,
				P2L.ID198
			});
			new CyvoTor.Switch(P2L.ID202, ObdeTro.GlobalEntityEnum.S_MFD_SYS, BeldaLor.Domain.MIP, FindSelection, new string[2]
			{
				P2L.ID167,
				P2L.ID198
			});
		}

		public ObdeTro.b737.DisplayTypeEnum FormatContext() {
			return lowerDisplay;
		}

		public void DetachPciture() {
			lowerDisplay = ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_ND;
		}

		public bool CloseDisk() {
			return ((CyvoTor.Element)PathTree.EditClient.electrical.DCBus[1]).isActive();
		}

		/// <summary>
		/// Alternates between LOWER_CAPT_OFF and UPPER_CAPT_DUMMY_TEXT. From any other value,
		/// including the starting ND, the first press gives LOWER_CAPT_OFF.
		/// </summary>
		private void BatchBuildStub(int from, int to) {
			if (from != to && to != 0) {
				lowerDisplay = ((lowerDisplay != ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_OFF) ? ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_OFF : ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT);
			}
		}

		/// <summary>
		/// Starting from ND, one press sets the flag and moves to UPPER_CAPT_DUMMY_TEXT. The next
		/// press only clears the flag and returns. A third press goes back to ND.
		/// </summary>
		private void FindSelection(int from, int to) {
			if (from != to && to != 0) {
				if (upperExtraData) {
					upperExtraData = false;
					return;
				}
				if (lowerDisplay == ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_ND) {
					upperExtraData = true;
				}
				lowerDisplay = ((lowerDisplay != ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_ND) ? ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_ND : ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT);
			}
		}
	}
}
