/*
 * Each new instance overwrites the static Instance3, which therefore holds the most recently
 * constructed one.
 */
using System.Runtime.CompilerServices;
namespace AlteLin
{
	internal class DefaultTextSource : SimulatorModule
	{
		internal static DefaultTextSource Instance3;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultTextSource()
		{
			Instance3 = this;
		}
	}
}
