/*
 * Holds a named port with an index, and ToString shows only the name.
 */
using System.Runtime.Serialization;

namespace CyvoTor
{
	[DataContract]
	public class PortOption
	{

		public PortOption(string _name, int _port, int _index) {
			name = _name;
			port = _port;
			index = _index;
		}

		[DataMember]
		public string name { get; set; }
		[DataMember]
		public int port { get; set; }
		[DataMember]
		public int index { get; set; }
		/// <summary>
		/// This field has no DataMember attribute, so contract serialization leaves it out.
		/// </summary>
		public IOElementType ElementType;

		public override string ToString()
		{
			return name;
		}

	}

}
