namespace BeldaLor;

using System.Runtime.Serialization;

/// <summary>
/// Serialised, so its fields travel with the route data.
/// </summary>
[DataContract]
class RouteItemLabel
{
	[DataMember] public double miles;
	[DataMember] public string text;
}
