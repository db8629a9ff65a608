/*
 * Flag values for client data, where DEFAULT is zero and READ_ONLY is bit 1.
 */
using System;

namespace Interop
{
	[Flags]
	public enum ClientDataFlags
	{
		/// <summary>
		/// A zero flag cannot be tested with a bitwise AND, only by equality.
		/// </summary>
		DEFAULT = 0,
		READ_ONLY = 1
	}
}
