/*
 * Digital display with fixed values 2000 and 17500, a minimum of 1 and the pale blue brush.
 */
using System.Drawing;
using ObdeTro;

internal class ZoneOverheatDetector : DigitalDisplay
{
	private Font smallFont = new Font(PanelForm.FontFamilies.SmallFont, 50f, GraphicsUnit.Pixel);

	public ZoneOverheatDetector(GlobalEntityEnum globalEntityEnum, int X, int Y)
		: base(globalEntityEnum, X, Y, 2000, 17500, 1, false)
	{
	}
}
