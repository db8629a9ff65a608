/*
 * A serializable exception type derived from ApplicationException, whose four constructors only
 * pass their message, inner exception or serialization data on to the base class.
 */
using System;

namespace FlightSimInterop
{
	[Serializable]
	class StoreOperationException : ApplicationException
    {
		/// <summary>
		/// NoInlining keeps each constructor as its own frame, so it shows in stack traces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public StoreOperationException() 
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public StoreOperationException( String message ) : base( message ) 
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public StoreOperationException( String message, Exception innerException) : base (message, innerException)
		{
		}
		/// <summary>
		/// Formatter-based deserialization of this [Serializable] type calls this constructor to
		/// rebuild the exception from its stored data.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected StoreOperationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context ) 
		{
		}
	}

}
