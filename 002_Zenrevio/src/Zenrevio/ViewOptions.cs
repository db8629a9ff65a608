namespace ZenreVio
{
	internal sealed class ViewOptions
	{
		/// <summary>
		/// The readonly static is never initialized here, so it is always null.
		/// </summary>
		internal static readonly ViewOptions parentVersion;
	}
}
