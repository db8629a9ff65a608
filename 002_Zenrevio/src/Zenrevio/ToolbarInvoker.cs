namespace ZenreVio
{
	internal sealed class ToolbarInvoker
	{
		/// <summary>
		/// The value as a bool, or null when it is none.
		/// </summary>
		internal static bool? DisableDisk(object parentVersion)
		{
			return parentVersion as bool?;
		}
	}
}
