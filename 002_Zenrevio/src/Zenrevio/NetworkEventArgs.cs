namespace ZenreVio
{
	/// <summary>
	/// Shared static OutlineFactory reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class NetworkEventArgs
	{
		internal static OutlineFactory parentVersion;
	}
}
