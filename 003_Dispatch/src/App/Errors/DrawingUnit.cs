/*
 * Seven units, passed to IGraphicsContext.DrawImage to qualify source coordinates.
 */
namespace App.Errors
{
	internal enum DrawingUnit
	{
		World,
		Display,
		Pixel,
		Point,
		Inch,
		Document,
		Millimeter
	}
}
