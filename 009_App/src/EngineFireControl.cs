/*
 * Sets up an engine fire control from two images copied out of the shared panel bitmap and keeps
 * the last value handed to it.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

internal class EngineFireControl : PanelElement
{
	private Bitmap buttonImage;

	private Bitmap ringImage;

	/// <summary>
	/// Null until SetValue is first called.
	/// </summary>
	private int? currentValue;

	private PanelComponent owner;

	private int rotation;

	private int rotationTarget;

	public EngineFireControl(PanelComponent senderTower, int x, int y)
		: base(null, new Rectangle(x, y, 110, 110))
	{
		owner = senderTower;
		buttonImage = PanelView.OffImage.Clone(new Rectangle(228, 311, 72, 72), PanelView.OffImage.PixelFormat);
		ringImage = PanelView.OffImage.Clone(new Rectangle(314, 293, 110, 110), PanelView.OffImage.PixelFormat);
		// Splits the 110 by 110 bounds into four 55 by 55 quadrants, added as top-left, top-right,
		// bottom-left, bottom-right.
		hitAreas.Add(new Rectangle(x, y, 55, 55));
		hitAreas.Add(new Rectangle(x + 55, y, 55, 55));
		hitAreas.Add(new Rectangle(x, y + 55, 55, 55));
		hitAreas.Add(new Rectangle(x + 55, y + 55, 55, 55));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override void SetValue(int rpm)
	{
		currentValue = rpm;
	}
}
