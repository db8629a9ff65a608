/*
 * Holds a static array of layouts, two static integers, and a per-instance index.
 */
namespace CduClient
{
	internal class GlyphLayout
	{
		private static GlyphLayout[] layouts;

		private static int layoutCount;

		private static int currentLayout;

		private int index;
	}
}
