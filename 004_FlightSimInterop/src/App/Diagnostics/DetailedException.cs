/*
 * Exception type that carries an optional detail string alongside the message and inner exception
 * of its InvokeException base.
 */
using System;
namespace App.Diagnostics
{
	[Serializable]
	internal class DetailedException : InvokeException
	{
		public string Detail => detail;

		public DetailedException()
		{
		}

		public DetailedException(string message) : base(message)
		{
		}

		public DetailedException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public DetailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public DetailedException(string message, string detail, Exception innerException) : base(message, innerException)
		{
			this.detail = detail;
		}

		/// <summary>
		/// Set only by the three-argument constructor; every other constructor, including the
		/// serialization one, leaves it null.
		/// </summary>
		private readonly string detail;
	}
}
