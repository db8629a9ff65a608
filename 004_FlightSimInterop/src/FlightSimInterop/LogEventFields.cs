/*
 * Bit flags that select which parts of a log event are included.
 */
using System;

namespace FlightSimInterop
{
	[Flags]
	internal enum LogEventFields
	{
		/// <summary>
		/// Mdc stays usable but produces a compiler warning wherever it is referenced.
		/// </summary>
		[Obsolete("Replaced by composite Properties")]
		Mdc = 1,
		Ndc = 2,
		Message = 4,
		ThreadName = 8,
		LocationInfo = 0x10,
		UserName = 0x20,
		Domain = 0x40,
		Identity = 0x80,
		Exception = 0x100,
		Properties = 0x200,
		None = 0x0,
		All = 0xFFFFFFF,
		/// <summary>
		/// Partial is 4|8|0x40|0x100|0x200, which is 0x34C (844).
		/// </summary>
		Partial = (Message | ThreadName | Domain | Exception | Properties)
	}
}
