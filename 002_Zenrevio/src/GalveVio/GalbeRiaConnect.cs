/*
 * Declares the DataContract types exchanged with the connect client. DataRefDescription gives a
 * data reference's name, description, read and write flags, type and unit. Failure holds a
 * failure's identifiers and grouping, plus a client reference that is not serialized, and it turns
 * itself into an ArmedFailure through ToMapping. FailureCondition pairs an above-or-below
 * threshold choice with optional altitude, speed, time and seconds values. All serialized members
 * use their C# names in the output, so renaming one changes the wire format.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GalveVio  {
	[DataContract]
	public class DataRefDescription  {
		[DataMember]
		public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return name; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { name = value; } }

		private string name;

		[DataMember]
		public string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return description; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { description = value; } }

		private string description;

		[DataMember]
		public bool CanRead { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return canRead; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { canRead = value; } }

		private bool canRead;

		[DataMember]
		public bool CanWrite { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return canWrite; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { canWrite = value; } }

		private bool canWrite;

		[DataMember]
		public string DataType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return dataType; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { dataType = value; } }

		private string dataType;

		[DataMember]
		public string DataUnit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return dataUnit; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { dataUnit = value; } }

		private string dataUnit;
	}

	[DataContract]
	internal class Failure  {
		[DataMember]
		public string id;

		[DataMember]
		public string name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return nameValue; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { nameValue = value; } }

		private string nameValue;

		[DataMember]
		public string description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return descriptionValue; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { descriptionValue = value; } }

		private string descriptionValue;

		[DataMember]
		public string domain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return domainValue; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { domainValue = value; } }

		private string domainValue;

		[DataMember]
		public string groupName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return groupNameValue; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { groupNameValue = value; } }

		private string groupNameValue;

		[DataMember]
		public string groupMember { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return groupMemberValue; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { groupMemberValue = value; } }

		private string groupMemberValue;

		/// <summary>
		/// This field has no DataMember, so it is not serialized and is null after deserialization
		/// until something assigns it.
		/// </summary>
		internal GalbeRiaConnectClient client;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ArmedFailure ToMapping (  ) {
			return ArmedFailure.Arm (this);
		}
	}

	[DataContract]
	public class FailureCondition  {
		[DataMember]
		public ThresholdTypeEnum altitudeThreshold;

		[DataMember]
		public int? altitude;

		[DataMember]
		public int? speed;

		[DataMember]
		public DateTime? time;

		[DataMember]
		public int? seconds;

		/// <summary>
		/// Members take the implicit values Below = 0 and Above = 1, and the JSON serializer writes
		/// those numbers. Reordering the members would change the meaning of data already stored.
		/// </summary>
		public enum ThresholdTypeEnum {
			Below,
			Above
		}
	}
}
