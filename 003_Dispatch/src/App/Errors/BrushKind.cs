/*
 * Brush categories with explicit values 0 to 3; None is the default.
 */
namespace App.Errors
{
	internal enum BrushKind
	{
		None = 0,
		Solid = 1,
		Hatch = 2,
		Texture = 3
	}
}
