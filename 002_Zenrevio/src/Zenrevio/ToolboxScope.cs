namespace ZenreVio
{
	internal sealed class ToolboxScope
	{
		/// <summary>
		/// Shared ActivityProvider array; callers must expect null before it is assigned.
		/// </summary>
		internal static ActivityProvider[] parentVersion;
	}
}
