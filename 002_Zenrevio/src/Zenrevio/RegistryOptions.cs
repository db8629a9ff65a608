namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class RegistryOptions
	{
		internal static readonly RegistryOptions parentVersion;
	}
}
