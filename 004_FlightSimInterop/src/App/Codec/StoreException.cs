/*
 * Exception derived from DispatchException that can also carry a separate detail string alongside
 * the usual message and inner exception.
 */
using System;

namespace App.Codec
{
	[Serializable]
	internal class StoreException : DispatchException
	{
		public StoreException()
		{
		}

		public StoreException(string c) : base(c)
		{
		}

		public StoreException(string c, Exception d) : base(c, d)
		{
		}

		public StoreException(System.Runtime.Serialization.SerializationInfo c, System.Runtime.Serialization.StreamingContext d) : base(c, d)
		{
		}

		/// <summary>
		/// The message and inner exception go to the base, while d is kept only here.
		/// </summary>
		public StoreException(string c, string d, Exception e) : base(c, e)
		{
			this.detail = d;
		}

		/// <summary>
		/// Null unless the three-argument constructor supplied a value.
		/// </summary>
		public string Detail
		{
			get
			{
				return this.detail;
			}
		}

		private readonly string detail;
	}
}
