/*
 * A plain exception type for percentage errors that can be created with or without a message and
 * adds no members of its own.
 */
namespace FlightSimInterop
{
	using System;

	class PercentageException : Exception
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PercentageException(string message)
			: base(message)
		{
		}
        
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PercentageException()
		{
		}
	}
}
