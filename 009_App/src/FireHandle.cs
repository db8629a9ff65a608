/*
 * Sets up a fire handle with two 125 by 272 images from the top row of the shared bitmap, picked
 * by handleIndex, and two hit areas side by side.
 */
using System.Drawing;
using ObdeTro;

internal class FireHandle : PanelElement
{
	private Bitmap handleImage;

	private Bitmap alternateImage;

	private int originX;

	private int originY;

	public FireHandle(int X, int Y, int handleIndex, GlobalEntityEnum S, GlobalEntityEnum I)
		: base(new GlobalEntityEnum[2] { S, I }, new Rectangle(X, Y, 125, 272))
	{
		originX = X;
		originY = Y;
		// Images are 160 pixels apart, with per-index nudges: index 0 gives x 18 and x2 180, index
		// 4 gives x 657 and x2 821.
		int x = 160 * handleIndex + 20;
		int x2 = x + 160;
		if (handleIndex == 0)
		{
			x += -2;
		}
		if (handleIndex == 2)
		{
			x++;
		}
		if (handleIndex == 4)
		{
			x -= 3;
			x2++;
		}
		handleImage = PanelView.OffImage.Clone(new Rectangle(x, 0, 125, 272), PanelView.OffImage.PixelFormat);
		alternateImage = PanelView.OffImage.Clone(new Rectangle(x2, 0, 125, 272), PanelView.OffImage.PixelFormat);
		// The two 60-pixel hit columns leave a 5-pixel gap between them.
		hitAreas.Add(new Rectangle(X, Y, 60, 272));
		hitAreas.Add(new Rectangle(X + 65, Y, 60, 272));
	}
}
