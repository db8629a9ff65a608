using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace BeldaLor
{
	/// <summary>
	/// Only members marked DataMember take part in DataContract serialization; the fields from
	/// SequenceNumber onward are never exchanged and keep their defaults on a deserialized copy.
	/// </summary>
	[DataContract]
	public class MapLeg
	{
		[DataMember]
		public double lat;
		[DataMember]
		public double lon;

		[DataMember]
		public PathItemTypeEnum itemType;
		[DataMember]
		public Boolean isMissedApproach;
		[DataMember]
		public string label;
		[DataMember]
		public MapItem.MapItemType labelType;
		[DataMember]
		public string turnDirection;
		[DataMember]
		public float radius;
		[DataMember]
		public float turnHeadingIn;
		[DataMember]
		public float turnHeadingOut;
        /// <summary>
        /// Fields from here down are unmarked, so they stay local to this process.
        /// </summary>
        public int SequenceNumber;
        public bool IsFlyOver;
        public bool IsHold;
        public int Priority;
        public bool IsDashed;
        public bool IsProcedureTurn;
        public bool IsFinalApproach;
        public bool IsVisible;
        public RouteItemLabel[] RouteLabels;
        public double DistanceNm;
    }
}
