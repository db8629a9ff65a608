/*
 * Builds the main fire panel as one container of eighteen elements: eight labels, four sprite
 * switches, three fire handles and three test switches, each tied to a global entity. The 1195 by
 * 312 container rectangle is offset from the panel origin. The elements use fixed coordinates that
 * ignore panelX and panelY.
 */
using System.Drawing;
using ObdeTro;

internal class MainFirePanel
{
	internal ElementContainer Container;

	public MainFirePanel(BitmapPanel electricalOverheadPanel, int panelX, int panelY)
	{
		// The handles take indices 0, 2 and 4, which choose their image columns and pixel nudges
		// in FireHandle. The two test sprite switches also pass a pair of flags that the detector
		// sprites omit. The APU bottle label contains a line break.
		Container = new ElementContainer(new Rectangle(panelX - 16, panelY - 17, 1195, 312), electricalOverheadPanel, new PanelElement[18]
		{
			new StationLabel("WHEEL WELL", 687, 45, GlobalEntityEnum.I_FIRE_WHEEL_WELL_OVT, true),
			new StationLabel("FAULT", 687, 102, GlobalEntityEnum.I_FIRE_FAULT, true),
			new StationLabel("APU DET INOP", 687, 159, GlobalEntityEnum.I_FIRE_APU_DET_INOPT, true),
			new StationLabel("APU BOTTLE\nDISCHARGE", 687, 219, GlobalEntityEnum.I_FIRE_APU_BOTTLE_DISCHARGE, true),
			new StationLabel("ENG 1 OVERHEAT", 400, 171, GlobalEntityEnum.I_FIRE_ENG_1_OVT, true),
			new StationLabel("ENG 2 OVERHEAT", 1014, 168, GlobalEntityEnum.I_FIRE_ENG_2_OVT, true),
			new StationLabel("L BOTTLE DISCHARGE", 1174, 21, GlobalEntityEnum.I_FIRE_L_BOTTLE_DISCHARGE, true),
			new StationLabel("R BOTTLE DISCHARGE", 1298, 21, GlobalEntityEnum.I_FIRE_R_BOTTLE_DISCHARGE, true),
			new CarriageSprite(412, 103, GlobalEntityEnum.S_FIRE_OVHT_DET1, false, new int[3] { 1, 0, 2 }),
			new CarriageSprite(1033, 103, GlobalEntityEnum.S_FIRE_OVHT_DET2, false, new int[3] { 1, 0, 2 }),
			new CarriageSprite(419, 260, GlobalEntityEnum.S_FIRE_FAULT_TEST, false, new int[3] { 1, 0, 2 }, new bool[2] { true, true }),
			new CarriageSprite(1318, 165, GlobalEntityEnum.S_FIRE_EXT_TEST, false, new int[3] { 1, 0, 2 }, new bool[2] { true, true }),
			new FireHandle(552, 30, 0, GlobalEntityEnum.S_FIRE_HANDLE1, GlobalEntityEnum.I_FIRE_1),
			new FireHandle(820, 30, 2, GlobalEntityEnum.S_FIRE_HANDLE_APU, GlobalEntityEnum.I_FIRE_APU),
			new FireHandle(1150, 30, 4, GlobalEntityEnum.S_FIRE_HANDLE2, GlobalEntityEnum.I_FIRE_2),
			new FireTestSwitch(1332, 238, GlobalEntityEnum.I_FIRE_TEST_L, FireTestSwitch.SwitchShape.Round),
			new FireTestSwitch(1383, 238, GlobalEntityEnum.I_FIRE_TEST_R, FireTestSwitch.SwitchShape.Round),
			new FireTestSwitch(1359, 285, GlobalEntityEnum.I_FIRE_TEST_APU, FireTestSwitch.SwitchShape.Round)
		});
	}
}
