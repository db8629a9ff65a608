namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class OptionsManager
	{
		internal static readonly OptionsManager parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal void Invoke(ConnectionStack p0, object p1)
		{
		    throw new System.NotSupportedException("OptionsManager: hidden body");
		}
	}
}
