namespace ZenreVio
{
	/// <summary>
	/// Shared static Calibrator reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class PaneTable
	{
		internal static CyvoTor.Calibrator parentVersion;
	}
}
