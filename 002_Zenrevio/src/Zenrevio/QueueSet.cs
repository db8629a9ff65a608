using FSUIPC;

namespace ZenreVio
{
	/// <summary>
	/// Shared FSUIPC ushort offset; it is null until some code creates one.
	/// </summary>
	internal sealed class QueueSet
	{
		internal static Offset<ushort> parentVersion;
	}
}
