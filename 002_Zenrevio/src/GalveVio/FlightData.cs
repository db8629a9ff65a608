/*
 * Carries three strings for a flight: a file name, a title and a description. DataContract
 * serializers read and write all three through their properties, and none of them is checked or
 * given a default.
 */
using System.Runtime.Serialization;

namespace GalveVio
{
	/// <summary>
	/// A serialized instance has exactly these three members, named FileName, Title and
	/// Description.
	/// </summary>
	[DataContract]
	public class FlightData
	{
		/// <summary>
		/// No value is checked, so null or empty strings pass through unchanged.
		/// </summary>
		[DataMember]
		public string FileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return fileName; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { fileName = value; } }

		private string fileName;

		[DataMember]
		public string Title { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return title; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { title = value; } }

		private string title;

		[DataMember]
		public string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return description; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { description = value; } }

		private string description;
	}
}
