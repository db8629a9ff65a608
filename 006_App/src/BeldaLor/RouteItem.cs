/*
 * Models one flight-plan item under a fixed contract name. The fields marked DataMember form the
 * serialized payload. The plain fields after them (sequence, index, remark, fly-by, distance,
 * direct-to, selection, lock) are kept only in memory. The four constructors fill progressively
 * larger sets of fields: type only, position, a full waypoint, or a turn with headings and radius.
 * ToString gives a short distance/type/label line.
 */
using System.Runtime.Serialization;

namespace BeldaLor
{
	[DataContract(Name = "pmdgFlightPlanItem")]
	class RouteItem
	{
		[System.Runtime.Serialization.DataMember(Name = "isOffset")]
		public bool isOffset;
		[DataMember(Name = "itemType")]
		public RouteItem.ItemTypeEnum itemType;
		[DataMember(Name = "headingIn")]
		public float headingIn;
		[DataMember(Name = "headingOut")]
		public float headingOut;
		[DataMember(Name = "radius")]
		public float radius;
		/// <summary>
		/// Because EmitDefaultValue is false, a null alt is left out of the output instead of being
		/// written as null. ETA, vnavAlt and vnavAltType (when it holds its zero value) follow the
		/// same rule.
		/// </summary>
		[DataMember(Name = "alt", EmitDefaultValue = false)]
		public int? alt;
		[DataMember(Name = "turnDirection")]
		public string turnDirection;
		[DataMember(Name = "lat")]
		public double lat;
		[DataMember(Name = "lon")]
		public double lon;
		[DataMember(Name = "label")]
		public string label;
		[DataMember(Name = "ETA", EmitDefaultValue = false)]
		public System.DateTime? ETA;
		[DataMember(Name = "labels")]
		public RouteItemLabel[] labels;
		[DataMember(Name = "includeInVSD")]
		public bool includeInVSD;
		[DataMember(Name = "vnavAltType", EmitDefaultValue = false)]
		public AlttypeEnum vnavAltType;
		[DataMember(Name = "vnavAltString")]
		public string vnavAltString;
		[DataMember(Name = "vnavAlt", EmitDefaultValue = false)]
		public int? vnavAlt;
		[DataMember(Name = "activeWaypoint")]
		public bool activeWaypoint;
		[DataMember(Name = "isRunway")]
		public bool isRunway;
		[DataMember(Name = "isMissedApproach")]
		public bool isMissedApproach;
		[DataMember(Name = "glideAngle")]
		public float glideAngle;
		[DataMember(Name = "history")]
		public bool history;
		/// <summary>
		/// DataContractSerializer creates objects without running constructors or field
		/// initializers. A deserialized item therefore has Sequence 0, not 1.
		/// </summary>
		public int Sequence = 1;
		public int WaypointIndex;
		public string Remark;
		public bool IsFlyBy;
		public double? Distance;
		public bool IsDirectTo;
		public bool IsSelected;
		public bool IsLocked;

		/// <summary>
		/// Only itemType is set. Position stays 0,0 and every other field keeps its default.
		/// </summary>
		public RouteItem(RouteItem.ItemTypeEnum type)
		{
			itemType = type;
		}

		public RouteItem(RouteItem.ItemTypeEnum type, double latitude, double longitude)
		{
			itemType = type;
			lat = latitude;
			lon = longitude;
		}

		/// <summary>
		/// activeWaypoint is true only for index 1. For example, index 1 gives true, while 0 or 2
		/// give false. includeInVSD and the heading and radius fields are not set here.
		/// </summary>
		public RouteItem(RouteItem.ItemTypeEnum type, double latitude, double longitude, string name, int? altitude, System.DateTime? eta, int index, bool missedApproach, bool flyBy, bool directTo = false, string remark = null)
		{
			itemType = type;
			lat = latitude;
			lon = longitude;
			label = name;
			alt = altitude;
			ETA = eta;
			WaypointIndex = index;
			activeWaypoint = index == 1;
			isMissedApproach = missedApproach;
			IsFlyBy = flyBy;
			Remark = remark;
			IsDirectTo = directTo;
		}

		/// <summary>
		/// Always marks the item as fly-by and not direct-to. alt is not assigned, so it stays null
		/// and is omitted on serialization.
		/// </summary>
		public RouteItem(RouteItem.ItemTypeEnum type, double latitude, double longitude, string name, float inHeading, float outHeading, float turnRadius, string direction, System.DateTime? eta, int index, bool missedApproach)
		{
			itemType = type;
			lat = latitude;
			lon = longitude;
			label = name;
			ETA = eta;
			headingIn = inHeading;
			headingOut = outHeading;
			radius = turnRadius;
			turnDirection = direction;
			WaypointIndex = index;
			activeWaypoint = index == 1;
			IsFlyBy = true;
			IsDirectTo = false;
			isMissedApproach = missedApproach;
		}

		/// <summary>
		/// Distance uses one decimal; for example, 12.34 with type Waypoint and label ABC gives
		/// "[12.3] Waypoint ABC". A null Distance formats as empty, giving "[] Waypoint ABC".
		/// </summary>
		public override string ToString()
		{
			return string.Concat(new object[]
			{
				string.Format("[{0:0.0}]", this.Distance),
				" ",
				this.itemType,
				" ",
				this.label
			});
		}

		/// <summary>
		/// Waypoint is value 0, the value of itemType on an item whose type was never set.
		/// </summary>
		public enum ItemTypeEnum
		{
			Waypoint,
			StraightPathTo,
			TurnTo,
			InitialPoint,
			PathBreak
		}
	}
}
