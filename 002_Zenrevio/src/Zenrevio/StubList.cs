namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class StubList
	{
		internal static readonly StubList parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal System.Func<OptionsProvider> Invoke()
		{
		    throw new System.NotSupportedException("StubList: hidden body");
		}
	}
}
