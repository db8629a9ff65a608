/*
 * Image modes numbered from 0: NONE, IR, IR_BLACK_HOT and GDATA.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	internal enum ImageMode
	{
		NONE,
		IR,
		IR_BLACK_HOT,
		GDATA,
	}
}
