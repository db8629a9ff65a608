/*
 * Overwrites the caller's TaskAwaiter through ref with a default one, so it no longer refers to
 * any task.
 */
namespace ZenreVio
{
	internal sealed class NodeDictionary
	{
		internal static void DisableDisk(ref System.Runtime.CompilerServices.TaskAwaiter<CyvoTor.ReleasesDataCollection> parentVersion)
		{
			parentVersion = default(System.Runtime.CompilerServices.TaskAwaiter<CyvoTor.ReleasesDataCollection>);
		}
	}
}
