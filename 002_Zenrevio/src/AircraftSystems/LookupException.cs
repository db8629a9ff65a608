/*
 * Defines an exception derived from DispatchException that can carry a key string with its message
 * and inner exception; both static Create overloads build instances through delegates fetched from
 * Module1.Invoke.Invoke by number instead of calling a constructor directly.
 */
using System;

namespace AircraftSystems
{
	[Serializable]
	internal class LookupException : DispatchException
	{
		/// <summary>
		/// Only the (message, key, innerException) constructor sets this; every other constructor
		/// leaves it null.
		/// </summary>
		private readonly string key;

		public string Key => key;

		public LookupException()
		{
		}

		public LookupException(string message)
			: base(message)
		{
		}

		public LookupException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
        private delegate LookupException ContextFactory(_FlXUCIsXSP4baCwm8BFbryeJUBL p0, string p1, Exception p2);
        internal static LookupException Create(_FlXUCIsXSP4baCwm8BFbryeJUBL context, string key, Exception innerException)
        {
			try {
				// The fetched object is cast to ContextFactory, so a delegate of any other
				// signature makes the cast throw InvalidCastException.
				return ((ContextFactory)Module1.Invoke.Invoke(9255))(context, key, innerException);
			} catch {
				throw;
			}
        }
        private delegate LookupException KeyFactory(string p0, string p1, Exception p2);
        internal static LookupException Create(string message, string key, Exception innerException)
        {
			try {
				return ((KeyFactory)Module1.Invoke.Invoke(9256))(message, key, innerException);
			} catch {
				throw;
			}
        }


        public LookupException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public LookupException(string message, string key, Exception innerException)
			: base(message, innerException)
		{
			this.key = key;
		}
	}
}
