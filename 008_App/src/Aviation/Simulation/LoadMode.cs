/*
 * Whether an item is ignored (0, the enum default) or loaded (1).
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	internal enum LoadMode
	{
		Ignore,
		Load,
	}
}
