using System;

namespace Dispatch
{
	/// <summary>
	/// PRIMARY and EICAS can be combined; NONE is 0.
	/// </summary>
	[Flags]
	internal enum DisplayUnit
	{
    	PRIMARY = 1,
		EICAS = 2,
		NONE = 0
	}
}
