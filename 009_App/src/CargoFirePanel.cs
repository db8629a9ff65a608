/*
 * Builds the cargo fire panel as one element container of twelve switches, indicators, knobs and a
 * fault label, each tied to its own global entity. The container rectangle sits 16 and 17 pixels
 * up and left of the panel origin. Every element uses fixed coordinates instead, so changing
 * panelX or panelY moves the container but not the elements.
 */
using System.Drawing;
using ObdeTro;

internal class CargoFirePanel
{
	internal ElementContainer Container;

	public CargoFirePanel(BitmapPanel cargoFirePanel, int panelX, int panelY)
	{
		// Forward and aft controls form columns: each armed switch at y 493 has its status
		// indicator below it at y 536, and the discharge pair follows the same pattern further
		// right.
		Container = new ElementContainer(new Rectangle(panelX - 16, panelY - 17, 595, 261), cargoFirePanel, new PanelElement[12]
		{
			new FireTestSwitch(687, 421, GlobalEntityEnum.I_FIRE_CARGO_FWD_EXT, FireTestSwitch.SwitchShape.Round),
			new FireTestSwitch(741, 421, GlobalEntityEnum.I_FIRE_CARGO_AFT_EXT, FireTestSwitch.SwitchShape.Round),
			new StatusIndicator(711, 536, GlobalEntityEnum.S_FIRE_CARGO_TEST),
			new CargoDetectorSwitch(819, 400, GlobalEntityEnum.S_FIRE_CARGO_DET_FWD),
			new CargoDetectorSwitch(934, 400, GlobalEntityEnum.S_FIRE_CARGO_DET_AFT),
			new StationLabel("DETECTOR FAULT", 1007, 352, GlobalEntityEnum.I_FIRE_CARGO_DETECTOR_FAULT, true),
			new FireTestSwitch(823, 493, GlobalEntityEnum.I_FIRE_CARGO_ARMED_FWD, FireTestSwitch.SwitchShape.Cargo),
			new StatusIndicator(822, 536, GlobalEntityEnum.S_FIRE_CARGO_ARM_FWD),
			new FireTestSwitch(937, 493, GlobalEntityEnum.I_FIRE_CARGO_ARMED_AFT, FireTestSwitch.SwitchShape.Cargo),
			new StatusIndicator(937, 536, GlobalEntityEnum.S_FIRE_CARGO_ARM_AFT),
			new FireTestSwitch(1065, 484, GlobalEntityEnum.I_FIRE_CARGO_DISCH, FireTestSwitch.SwitchShape.Cargo),
			new StatusIndicator(1065, 528, GlobalEntityEnum.S_FIRE_CARGO_DISCH)
		});
	}
}
