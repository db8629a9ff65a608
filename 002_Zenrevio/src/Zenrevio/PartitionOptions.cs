using Ionic.Zip;
using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class PartitionOptions
	{
		internal static readonly PartitionOptions parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal System.Threading.Tasks.Task<Core.ServerManager> Invoke(Core.FormLoader p0, System.DateTime? p1)
		{
		    throw new System.NotSupportedException("PartitionOptions: hidden body");
		}
	}
}
