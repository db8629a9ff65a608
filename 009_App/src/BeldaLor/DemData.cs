namespace BeldaLor;

using System.Runtime.Serialization;

/// <summary>
/// Only DataMember fields are serialised; the rest keep their defaults after a round trip.
/// </summary>
[DataContract]
class DemData
{
	[DataMember] public short[] data;

	[DataMember] public double centerLat;
	[DataMember] public double centerLon;

	[DataMember] public int width;
	[DataMember] public int height;
	[DataMember] public int factor;

	[DataMember] public int groundCutoffAlt;
}
