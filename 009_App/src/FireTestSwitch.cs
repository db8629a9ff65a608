/*
 * Creates a lamp switch whose image is picked from the shared bitmap by its shape.
 */
using System.Drawing;
using ObdeTro;

internal class FireTestSwitch : PanelElement
{
	public enum SwitchShape
	{
		Round,
		Cargo,
		Selcal
	}

	private Bitmap lampImage;

	public FireTestSwitch(int X, int Y, GlobalEntityEnum globalEntityEnum, SwitchShape shape)
		: base(globalEntityEnum, new Rectangle(X, Y, 61, 61))
	{
		// Bounds stay 61 by 61 for every shape, though the Cargo and Selcal images are 74 by 35
		// and 53 by 17. A value outside the three cases leaves lampImage null.
		switch (shape)
		{
		case SwitchShape.Round:
			lampImage = PanelView.OffImage.Clone(new Rectangle(734, 472, 61, 61), PanelView.OffImage.PixelFormat);
			break;
		case SwitchShape.Cargo:
			lampImage = PanelView.OffImage.Clone(new Rectangle(941, 487, 74, 35), PanelView.OffImage.PixelFormat);
			break;
		case SwitchShape.Selcal:
			lampImage = PanelView.OffImage.Clone(new Rectangle(735, 425, 53, 17), PanelView.OffImage.PixelFormat);
			break;
		}
	}
}
