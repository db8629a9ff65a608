/*
 * Creates a rotary knob whose image is a 60 by 60 region copied from the shared panel bitmap, with
 * three fixed values passed to the base.
 */
using System.Drawing;
using ObdeTro;

internal class CargoDetectorSwitch : RotaryKnob
{
	/// <summary>
	/// Passes null as the entity, so this knob is bound to none.
	/// </summary>
	public CargoDetectorSwitch(int X, int Y)
		: base(X, Y, null, PanelView.OffImage.Clone(new Rectangle(12, 410, 60, 60), PanelView.OffImage.PixelFormat), new int[3] { 0, -30, 30 })
	{
	}

	public CargoDetectorSwitch(int X, int Y, GlobalEntityEnum globalEntityEnum)
		: base(X, Y, globalEntityEnum, PanelView.OffImage.Clone(new Rectangle(12, 410, 60, 60), PanelView.OffImage.PixelFormat), new int[3] { 0, -30, 30 })
	{
	}
}
