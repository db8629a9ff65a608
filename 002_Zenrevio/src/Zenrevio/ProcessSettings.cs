namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ProcessSettings
	{
		internal static readonly ProcessSettings parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal bool Invoke(int p0, System.Windows.Forms.Form p1)
		{
		    throw new System.NotSupportedException("ProcessSettings: hidden body");
		}
	}
}
