/*
 * Serializable description of one indicator: its name, display label, domain, entity id and color.
 */
using BeldaLor;
using System;
using System.Runtime.Serialization;

namespace ObdeTro
{
	[DataContract]
	public class IndicatorDescriptor
	{
		[DataMember]
		public String name;

		[DataMember]
		public String label;

		[DataMember]
		public String domain;

		[DataMember]
		public GlobalEntityEnum id;

		[DataMember]
		public IndicatorColor color;
	}

}
