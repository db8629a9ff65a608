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

		/// <summary>The words of one label, converted by label and flag number; a label the frame lacks gives
		/// eight NaN words flagged no computed data.</summary>
		internal ZENTENOR429[] getZENTENOR429Array(ZENTENOR429DataLabelsEnum label)
		{
			Zentenor429.DataStruct[] words;
			if (zentenor429Data == null || !zentenor429Data.TryGetValue((Zentenor429.DataLabelsEnum)(int)label, out words))
				return System.Linq.Enumerable.Repeat(new ZENTENOR429(double.NaN, ZENTENOR429flags.NCD), 8).ToArray();
			return System.Array.ConvertAll(words, w => new ZENTENOR429(w.Value, (ZENTENOR429flags)(int)w.Flag));
		}
	}
}
