/*
 * Snapshot of server state for a remote display. The constructor stores the value dictionaries in
 * fields inherited from BeldaLor.RemoteData, and stores nav modes, display status and EFIS
 * settings in its own fields. Lookups by name return element 0 of the stored array.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using BeldaLor;
using static BeldaLor.Zentenor429;

namespace ObdeTro
{
	[DataContract]
	public class RemoteData : BeldaLor.RemoteData
	{
		[DataMember]
		private NavModeEnum[] navModes;

		[DataMember]
		private int[] displayStatus;

		[DataMember]
		private EFIS[] efis;

		[DataMember]
		public TCASData tcasData;

		public RemoteData(int[] displayStatus, Dictionary<String, double[]> doubleData, Dictionary<String, bool[]> boolData, Dictionary<String, String[]> stringData, NavModeEnum[] navModes, EFIS[] efis, Dictionary<Zentenor429.DataLabelsEnum, DataStruct[]> zentenor429Data)
		{
			this.displayStatus = displayStatus;
			this.doubleData = doubleData;
			this.boolData = boolData;
			this.stringData = stringData;
			this.navModes = navModes;
			this.efis = efis;
			this.zentenor429Data = zentenor429Data;
		}

		public NavModeEnum[] getNavModes()
		{
			return this.navModes;
		}

		public int[] getDisplaystatus()
		{
			return displayStatus;
		}

		public EFIS[] getEfis()
		{
			return efis;
		}

		public double? getDouble(String name)
		{
			double[] v;
			// A missing key and an empty array both yield null, so callers can tell an absent
			// value from a real 0. getDoubleOrZero cannot make that distinction.
			if (doubleData.TryGetValue(name, out v) && v.Length > 0)
				return v[0];
			return null;
		}

		public double getDoubleOrZero(String name)
		{
			double[] v;
			if (doubleData.TryGetValue(name, out v) && v.Length > 0)
				return v[0];
			return 0;
		}

		public bool getBool(String name)
		{
			bool[] v;
			if (boolData.TryGetValue(name, out v))
				return v[0];
			return false;
		}

		public string getString(String name)
		{
			string[] v;
			// Returns null for a missing key or an empty array, the same result as a stored null
			// first element.
			if (stringData.TryGetValue(name, out v) && v.Length > 0)
				return v[0];
			return null;
		}
	}
}
