using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// Include is 0 and is therefore the default for an uninitialised value.
	/// </summary>
	internal enum ItemHandling
	{
		Include,
		/// <summary>
		/// Element wird ignoriert
		/// </summary>
		Ignore,
	}
}
