using System;

namespace Aviation.Simulation
{
	/// <summary>
	/// Single flag bit; DEFAULT is zero and means untagged.
	/// </summary>
	[Flags]
	internal enum TagFlags
	{
		DEFAULT = 0,
		TAGGED = 1
	}
}
