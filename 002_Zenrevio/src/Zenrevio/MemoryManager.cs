using FSUIPC;

namespace ZenreVio
{
	/// <summary>
	/// Starts null; nothing in this class assigns the static QueueConverter.
	/// </summary>
	internal sealed class MemoryManager
	{
		internal static QueueConverter parentVersion;
	}
}
