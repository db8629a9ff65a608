using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BeldaLor
{
	[DataContract]
	public class GlobalEntityId
	{
		[DataMember]
		public int id;

		public GlobalEntityId(int id)
		{
			this.id = id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return base.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetId()
		{
			return this.id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static GlobalEntityId fromId(int id)
		{
			return new GlobalEntityId(id);
		}

		public static GlobalEntityId fromEnum(ObdeTro.GlobalEntityEnum entity)
		{
			return new GlobalEntityId((int)entity);
		}

		public static implicit operator GlobalEntityId(ObdeTro.GlobalEntityEnum entity)
		{
			return new GlobalEntityId((int)entity);
		}

		public static explicit operator GlobalEntityId(int id)
		{
			return new GlobalEntityId(id);
		}

		/// <summary>
		/// The id alone is the hash, consistent with Equals comparing only ids.
		/// </summary>
		public override int GetHashCode()
		{
			return this.id;
		}

		public override bool Equals(object obj)
		{
			// The direct cast means a non-GlobalEntityId argument throws InvalidCastException and
			// null throws NullReferenceException rather than returning false.
			GlobalEntityId other = (GlobalEntityId)obj;
			return other.id.Equals(this.id);
		}
	}
}

namespace BeldaLor
{
	[DataContract]
	public class RemoteData
	{
		[DataMember]
		public Dictionary<string, double[]> doubleData;

		[DataMember]
		public Dictionary<string, bool[]> boolData;

		[DataMember]
		public Dictionary<string, string[]> stringData;

		[DataMember]
		public Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]> zentenor429Data;

		public RemoteData()
		{
		}

		public double[] getDoubleArray(string name)
		{
			return doubleData != null && doubleData.ContainsKey(name) ? doubleData[name] : null;
		}

		public bool[] getBoolArray(string name)
		{
			return boolData != null && boolData.ContainsKey(name) ? boolData[name] : null;
		}

		public string[] getStringArray(string name)
		{
			return stringData != null && stringData.ContainsKey(name) ? stringData[name] : null;
		}

		/// <summary>The words of one label as the frame holds them; a label the frame lacks gives eight NaN words
		/// flagged no computed data.</summary>
		internal Zentenor429.DataStruct[] getZENTENOR429Array(Zentenor429.DataLabelsEnum label)
		{
			Zentenor429.DataStruct[] words;
			if (zentenor429Data == null || !zentenor429Data.TryGetValue(label, out words))
				return System.Linq.Enumerable.Repeat(new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD), 8).ToArray();
			return words;
		}
	}
}
