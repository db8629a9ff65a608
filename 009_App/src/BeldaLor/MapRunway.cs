namespace BeldaLor;

using System.Runtime.Serialization;

[DataContract]
class MapRunway
{
	[DataMember] public double lat;
	[DataMember] public double lon;
	[DataMember] public float trueHeading;
	[DataMember] public string label;
	[DataMember] public short length;
	[DataMember] public string icao;

	/// <summary>
	/// Width and id are not serialised, so a deserialised runway has zero for both.
	/// </summary>
	public short width;
	public int id;

	public MapRunway(int id_, double lat_, double lon_, float trueHeading_, short width_, short length_, string label_, string icao_)
	{
		id = id_;

		lat = lat_;
		lon = lon_;
		trueHeading = trueHeading_;
		width = width_;
		label = label_;
		length = length_;
		icao = icao_;
	}
}
