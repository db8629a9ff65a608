/*
 * Allocates a DockingPaneCollection array of the given length, each slot left at its default
 * value.
 */
namespace ZenreVio
{
	internal sealed class ActivatorProvider
	{
		internal static DockingPaneCollection[] DisableDisk(int length)
		{
			return new DockingPaneCollection[length];
		}
	}
}
