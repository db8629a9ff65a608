using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// NEVER is 0, so a default-initialised period leaves updates inactive.
	/// </summary>
	internal enum UpdatePeriod
	{
		/// <summary>
		/// nicht aktiv
		/// </summary>
		NEVER,
		ONCE,
		/// <summary>
		/// beim nächsten Frame
		/// </summary>
		VISUAL_FRAME,
		/// <summary>
		/// ON_SET is 3, between VISUAL_FRAME and SECOND. Values are positional.
		/// </summary>
		ON_SET,
		/// <summary>
		/// jede Sekunde
		/// </summary>
		SECOND,
	}
}
