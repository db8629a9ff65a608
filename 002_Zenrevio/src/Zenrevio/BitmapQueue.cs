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
