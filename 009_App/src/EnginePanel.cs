/*
 * Builds an engine panel with two digital displays, an engine fire control and a status indicator,
 * all offset from the panel origin. Only the second display is kept in a field, so SetIntensity
 * and Refresh act on that display alone.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class EnginePanel : PanelComponent
{
	internal ElementContainer Container;

	private DigitalDisplay targetDisplay;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIntensity(EngineFireControl sender, int cabinPressureTarget)
	{
		targetDisplay.SetIntensity(cabinPressureTarget);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void Refresh(EngineFireControl sender)
	{
		targetDisplay.Refresh();
	}

	public EnginePanel(BitmapPanel panel, int panelX, int panelY, GlobalEntityEnum globalEntityEnum, GlobalEntityEnum globalEntityEnum1, GlobalEntityEnum globalEntityEnum2, int cabinPressureTarget, int takeoffAltitude, int minCabinPressure, bool Index1DecXPlus10)
	{
		Container = new ElementContainer(new Rectangle(panelX - 16, panelY - 17, 595, 261), panel, new PanelElement[4]
		{
			new DigitalDisplay(globalEntityEnum, panelX + 89, panelY + 63, 108, 118, minCabinPressure, Index1DecXPlus10),
			targetDisplay = new DigitalDisplay(globalEntityEnum1, panelX + 345, panelY + 63, cabinPressureTarget, takeoffAltitude, minCabinPressure, Index1DecXPlus10),
			new EngineFireControl(this, panelX + 400, panelY + 120),
			new StatusIndicator(panelX + 258, panelY + 52, globalEntityEnum2)
		});
	}
}
