/*
 * Holds a unit's id, client and public state flags, and records every constructed unit in a static
 * table keyed by its id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AlteLin
{
	public class CduUnit
	{
		private CduUnit(int id, ObdeTro.ICDUClient client)
		{
			this.Id = id;
			this.client = client;
			// Indexer assignment replaces any unit already stored under the same id instead of
			// throwing, so the table keeps only the latest unit for each id.
			CduUnit.instances[id] = this;
		}

		public int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.idValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.idValue = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string PassThrough(string text)
		{
			return text;
		}

		public bool isEnabled;

		public bool isSelected;

		public bool isLocked;

		public bool isVisible;

		public string[] aliasList;

		private int idValue;

		private string labelText;

		private ObdeTro.ICDUClient client;

		private static Dictionary<int, CduUnit> instances = new Dictionary<int, CduUnit>();

		private DateTime createdAt = DateTime.Now;
	}
}
