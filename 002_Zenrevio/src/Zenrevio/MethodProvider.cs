namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class MethodProvider
	{
		internal static readonly MethodProvider parentVersion;
	}
}
