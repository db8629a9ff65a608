using System.Drawing;

namespace ZenreVio
{
	/// <summary>
	/// Shared Image; it is null until assigned, and whoever replaces it must dispose the old one.
	/// </summary>
	internal sealed class SolutionFactory
	{
		internal static Image parentVersion;
	}
}
