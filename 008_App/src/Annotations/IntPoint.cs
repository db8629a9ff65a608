/*
 * Two public int coordinates, X and Y, with the default sequential struct layout.
 */
namespace Annotations
{
	internal struct IntPoint
	{
		public int X;

		public int Y;
	}
}
