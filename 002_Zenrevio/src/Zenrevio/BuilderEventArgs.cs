/*
 * Maps a display slot number to the display type it should show, and relays alert resets to the
 * two per-side alert units. LoadResource reads two cockpit setup options on each call, then the
 * panel and lower selector switch states, and for some slots uses the lower display choice held by
 * lowerDU. The parameterless relay methods and SortMethod each call the matching ResourceDesigner
 * method on asa[0] and then asa[1], so both entries receive every relayed call.
 */
using log4net;
namespace ZenreVio {
	internal sealed class BuilderEventArgs : CyvoTor.Subsystem {
		private PathTree aircraft;
		internal DiskList lowerDU;
		/// <summary>
		/// Only indexes 0 and 1 are used, by the relay methods below, so it must hold at least two
		/// entries before any of them is called.
		/// </summary>
		internal ResourceDesigner[] asa;
		internal ReferenceEventArgs fuelUsed;

		public CyvoTor.ISwitch panelDuCapt;

		public CyvoTor.ISwitch panelDuFO;

		public CyvoTor.ISwitch lowerDuCapt;

		public CyvoTor.ISwitch lowerDuFO;

		public CyvoTor.AnalogElement LeftOutboardBright;

		public CyvoTor.AnalogElement leftInboardBright;

		public CyvoTor.AnalogElement UpperDUBright;

		public CyvoTor.AnalogElement LowerDUBright;

		public CyvoTor.AnalogElement RightOutboardBright;

		public CyvoTor.AnalogElement RightInboardBright;

		public CyvoTor.AnalogElement leftInboardBrightInner;

		public CyvoTor.AnalogElement RightInboardBrightInner;

		public CyvoTor.AnalogElement LowerDUBrightInner;

		public StoreContext[] chronos;

		public CyvoTor.Switch[] RMISwitches;

		public CyvoTor.ISwitch standbyAttitudeMode;

		/// <summary>
		/// Slots 0 to 5 are handled, and any other number falls to the default. When the first
		/// setup option is set, slots 0, 1, 3 and 4 return a fixed type without reading switches.
		/// Slot 2 does the same when either option is set. Slot 5 never checks the first option.
		/// </summary>
		public ObdeTro.b737.DisplayTypeEnum LoadResource(int display) {
			bool alternateDisplays = OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.ND_DUMMY_TEXT1) == 1;
			bool alternateLower = OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.ND_DUMMY_TEXT3) == 1;
			ObdeTro.b737.DisplayTypeEnum result;
			switch (display) {
			case 0:
				if (alternateDisplays) {
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT2;
				} else {
					result = ((panelDuCapt.getState() == 3) ? ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT : ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_EICAS);
				}
				break;
			case 1: {
				if (alternateDisplays) {
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT3;
					break;
				}
				// The switch position picks the type. For example, state 0 gives UPPER_CAPT_MWD
				// and state 4 hands over to whatever lowerDU currently holds. Unknown states fall
				// back to UPPER_CAPT_DUMMY_TEXT.
				switch (panelDuCapt.getState()) {
				case 0:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_MWD;
					break;
				case 1:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT;
					break;
				case 2:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_OFF;
					break;
				case 3:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_EICAS;
					break;
				case 4:
					result = lowerDU.FormatContext();
					break;
				default:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT;
					break;
				}
				break;
			}
			case 2:
				if (alternateDisplays || alternateLower) {
					result = ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_DUMMY_TEXT1;
				} else if (lowerDuCapt.getState() == 1 || lowerDuFO.getState() == 1 || !lowerDU.CloseDisk() || lowerDU.upperExtraData) {
					result = ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_WXR_MAIN;
				} else {
					result = ((lowerDuCapt.getState() == 2 || lowerDuFO.getState() == 2) ? ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT : ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_OFF);
				}
				break;
			case 3: {
				if (alternateDisplays) {
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_FO_DUMMY_TEXT2;
					break;
				}
				switch (panelDuFO.getState()) {
				case 0:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_FO_MWD;
					break;
				case 1:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT;
					break;
				case 2:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_OFF;
					break;
				case 3:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_FO_DUMMY_TEXT;
					break;
				case 4:
					result = lowerDU.FormatContext();
					break;
				default:
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT;
					break;
				}
				break;
			}
			case 4:
				if (alternateDisplays) {
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_FO_DUMMY_TEXT3;
				} else {
					result = ((panelDuFO.getState() == 3) ? ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT : ObdeTro.b737.DisplayTypeEnum.UPPER_FO_DUMMY_TEXT);
				}
				break;
			// The captain switch at position 1 is checked before the FO switch at position 1, so
			// with both at 1 the captain MWD wins. With neither switch at 1 or 2, lowerDU's choice
			// is used, except that LOWER_CAPT_ND becomes UPPER_CAPT_DUMMY_TEXT when the second
			// setup option is set.
			case 5: {
				if (lowerDuCapt.getState() == 1) {
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_MWD;
					break;
				}
				if (lowerDuFO.getState() == 1) {
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_FO_MWD;
					break;
				}
				if (lowerDuCapt.getState() == 2 || lowerDuFO.getState() == 2) {
					result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_OFF;
					break;
				}
				ObdeTro.b737.DisplayTypeEnum lowerDisplay = lowerDU.FormatContext();
				result = (((lowerDisplay == ObdeTro.b737.DisplayTypeEnum.LOWER_CAPT_ND) & alternateLower) ? ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT : lowerDisplay);
				break;
			}
			default:
				result = ObdeTro.b737.DisplayTypeEnum.UPPER_CAPT_DUMMY_TEXT;
				break;
			}
			return result;
		}

		public void BuildToolbar() {
			asa[0].FreeDevice();
			asa[1].FreeDevice();
		}

		public void ClearActivator() {
			asa[0].RegisterDeployment();
			asa[1].RegisterDeployment();
		}

		public void SortStub() {
			asa[0].Enable();
			asa[1].Enable();
		}

		public void LoadDatabase() {
			asa[0].DisconnectBitmap();
			asa[1].DisconnectBitmap();
		}

		public void FormatAction() {
			asa[0].PrintResource();
			asa[1].PrintResource();
		}

		/// <summary>
		/// Passes the same disconnect kind to both sides. Each side may ignore it, because
		/// DisableActivity only replaces a None state or writes None.
		/// </summary>
		internal void SortMethod(ResourceDesigner.APDisconnectEnum apDisconnect) {
			asa[0].DisableActivity(apDisconnect);
			asa[1].DisableActivity(apDisconnect);
		}
	}
}
