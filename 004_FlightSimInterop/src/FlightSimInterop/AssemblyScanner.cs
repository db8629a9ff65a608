/*
 * An empty internal class whose only constructor does nothing.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal class AssemblyScanner
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssemblyScanner()
		{
		}
    }
}
