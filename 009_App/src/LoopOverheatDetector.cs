/*
 * Digital display with fixed values 2000 and 17500, a minimum of 5 and the pale blue brush.
 */
using System.Drawing;
using ObdeTro;

internal class LoopOverheatDetector : DigitalDisplay
{
	private Font smallFont = new Font(PanelForm.FontFamilies.SmallFont, 50f, GraphicsUnit.Pixel);

	public LoopOverheatDetector(GlobalEntityEnum globalEntityEnum, int X, int Y)
		: base(globalEntityEnum, X, Y, 2000, 17500, 5, false)
	{
	}
}
