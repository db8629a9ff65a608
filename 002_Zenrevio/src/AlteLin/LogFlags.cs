/*
 * Combinable bit flags; Ndc takes the implicit value 2.
 */
using System;

namespace AlteLin
{
	[Flags]
	internal enum LogFlags
	{
		[Obsolete("Replaced by composite Properties")]
		Mdc = 1,
		Ndc,
		Message = 4,
		ThreadName = 8,
		LocationInfo = 16,
		UserName = 32,
		Domain = 64,
		Identity = 128,
		Exception = 256,
		Properties = 512,
		None = 0,
		All = 268435455,
		/// <summary>
		/// Partial combines Message, ThreadName, Domain, Exception and Properties: 4+8+64+256+512 =
		/// 844.
		/// </summary>
		Partial = 844
	}
}
