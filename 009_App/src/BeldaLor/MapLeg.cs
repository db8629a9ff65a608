namespace BeldaLor;

using System;
using System.Runtime.Serialization;

/// <summary>
/// The fields without DataMember hold local state only and are lost on serialisation.
/// </summary>
[DataContract]
class MapLeg
{
	[DataMember] public double lat;
	[DataMember] public double lon;

	[DataMember] public PathItemTypeEnum itemType;

	[DataMember] public bool isMissedApproach;

	[DataMember] public string label;
	[DataMember] public MapItem.MapItemType labelType;

	[DataMember] public string turnDirection;
	[DataMember] public float radius;
	[DataMember] public float turnHeadingIn;
	[DataMember] public float turnHeadingOut;

	public int legIndex;
	public bool isFlyOver;
	public bool isHold;

	public int altitudeCode;
	public bool isProcedureTurn;

	/// <summary>
	/// Null means no extra radius, which is distinct from zero.
	/// </summary>
	public Nullable<double> extraRadius;
	public bool isCourseReversal;

	/// <summary>
	/// Not serialised, so this is null after deserialisation unless it is filled again.
	/// </summary>
	public RouteItemLabel[] labels;

	public double distance;
}
