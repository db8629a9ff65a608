/*
 * Holds the state of a 155 by 46 pixel digital display: its target, limit and minimum values, an
 * optional shown value, an enabled flag and a brush chosen by mode.
 */
using System.Drawing;

internal partial class DigitalDisplay : PanelElement
{
	internal int? indicatorValue;

	private int targetValue;

	private int limitValue;

	internal Brush lightBrush;

	private Font smallFont = new Font(PanelForm.FontFamilies.SmallFont, 50f, GraphicsUnit.Pixel);

	/// <summary>
	/// The default of 50 is replaced by the constructor's minCabinPressure argument.
	/// </summary>
	internal int minimumValue = 50;

	internal bool enabled = true;

	public DigitalDisplay(ObdeTro.GlobalEntityEnum globalEntityEnum, int x, int y, int cabinPressureTarget, int takeoffAltitude, int minCabinPressure, bool isLandingMode)
		: base(globalEntityEnum, new Rectangle(x, y, 155, 46))
	{
		targetValue = cabinPressureTarget;
		limitValue = takeoffAltitude;
		minimumValue = minCabinPressure;
		// Landing mode gives a pale yellow brush (255, 253, 210), otherwise a pale blue one (192,
		// 216, 255).
		lightBrush = new SolidBrush(isLandingMode ? Color.FromArgb(255, 253, 210) : Color.FromArgb(192, 216, 255));
	}
}
