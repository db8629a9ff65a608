/*
 * Request outcome states; None, with value 0, is the default value.
 */
using System.Runtime.CompilerServices;

namespace App.Errors
{
	enum ResponseStatus
	{
		None,
		Completed,
		Error,
		TimedOut,
		Aborted
	}
}
