/*
 * Builds a panel with two overheat detectors and two engine fire controls, placed left and right
 * at offsets from the panel origin, plus one indicator at a fixed position. Each detector and
 * control is stored in a field as it goes into the container, so the fields refer to the same
 * objects the container holds.
 */
using System.Drawing;
using ObdeTro;

internal class DualEngineFirePanel : PanelComponent
{
	internal ElementContainer Container;

	private EngineFireControl leftControl;

	private EngineFireControl rightControl;

	private LoopOverheatDetector leftDetector;

	private LoopOverheatDetector rightDetector;

	public DualEngineFirePanel(BitmapPanel panel, int panelX, int panelY)
	{
		Container = new ElementContainer(new Rectangle(panelX - 16, panelY - 17, 595, 261), panel, new PanelElement[5]
		{
			leftDetector = new LoopOverheatDetector(GlobalEntityEnum.R_ADF1_ACTIVE, panelX + 81, panelY + 57),
			rightDetector = new LoopOverheatDetector(GlobalEntityEnum.R_ADF2_ACTIVE, panelX + 337, panelY + 57),
			leftControl = new EngineFireControl(this, panelX + 50, panelY + 114),
			rightControl = new EngineFireControl(this, panelX + 397, panelY + 114),
			new IndicatorElement(899, 943)
		});
	}
}
