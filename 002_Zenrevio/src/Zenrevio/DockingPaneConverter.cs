/*
 * Returns the object as a CyvoTor.AnalogElement, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class DockingPaneConverter
	{
		internal static CyvoTor.AnalogElement DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.AnalogElement;
		}
	}
}
