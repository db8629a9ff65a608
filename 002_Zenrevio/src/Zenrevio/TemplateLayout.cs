namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class TemplateLayout
	{
		internal static readonly TemplateLayout parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal string Invoke(Core.PluginTree.g p0, int p1)
		{
		    throw new System.NotSupportedException("TemplateLayout: hidden body");
		}
	}
}
