/*
 * Choice of date format: ISO style is 0 and Microsoft style is 1.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	internal enum DateFormat
	{
		IsoDateFormat,
		MicrosoftDateFormat,
	}
}
