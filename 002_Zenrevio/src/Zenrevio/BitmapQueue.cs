using System.Collections.Generic;
using BeldaLor;
using FSUIPC;
using CyvoTor;

namespace ZenreVio
{
	public sealed class BitmapQueue<T> : CyvoTor.Switch 
	{
		/// <summary>
		/// Receives the offset and the new switch state so the callback can write the state into
		/// the simulator.
		/// </summary>
		public delegate void GroupScope(Offset<T> data, int value);

		private static Dictionary<int, object> offsetMap = new Dictionary<int, object>();

		private FSUIPC.Offset<T> data;
		
		private string group;
		

		public GroupScope setValueCallback {get; set;}

		/// <summary>
		/// A switch whose state goes to the simulator offset at address (read in group); switches
		/// at the same address share one offset.
		/// </summary>
		public BitmapQueue(string name, GlobalEntityId globalEntity, string group, Domain domain, int address, GroupScope setValueCallback, params string[] states)
			: base(name, globalEntity, domain, states)
		{
			object shared;
			if (!offsetMap.TryGetValue(address, out shared))
			{
				shared = new FSUIPC.Offset<T>(group, address);
				offsetMap[address] = shared;
			}
			data = (FSUIPC.Offset<T>)shared;
			this.group = group;
			this.setValueCallback = setValueCallback;
			callback += HandleStateChange;
		}
		
		

		/// <summary>
		/// The callback is optional; the group is handed on to GeneratePartition even when no
		/// callback is set.
		/// </summary>
		private void HandleStateChange(int oldState, int newState)
		{
			if (setValueCallback != null)
			{
				setValueCallback(data, newState);
			}
			PathTree.EditClient.GeneratePartition(group);
		}
		
	}
}
