/*
 * Creates entities that pair a condition check with an update action and records each one in a
 * shared static list; Dispatch fetches a callback by numeric key and runs it.
 */
using System;
using System.Collections.Generic;

namespace App.Codec
{
	internal class ScheduledEntity : EntityBase
	{
		public delegate bool ConditionCheck();

		private delegate void Callback();

		private ScheduledEntity.ConditionCheck _conditionCheck;

		private EntityContext _context;

		public ScheduledEntity(string name, BeldaLor.GlobalEntityId entityId, EntityKind kind, ScheduledEntity.ConditionCheck condition, Action onUpdate) : base(name, entityId, kind, null, null, null, new SelectionMode[0])
		{
			// The supplied update action is subscribed to the base update event, so a null
			// onUpdate throws here.
			base._1S2ODFSLeXcAeYGuLZ3GXajrArBA += new EntityBase.UpdateHandler(onUpdate.Invoke);
			base._Y3pCgjx0U09lp5r8XC42UjcokjF = true;
			this._conditionCheck = condition;
			// The lock keeps concurrent constructors from adding to the shared list at the same
			// time.
			lock (ScheduledEntity._instances)
			{
				ScheduledEntity._instances.Add(this);
			}
		}

		private static List<ScheduledEntity> _instances = new List<ScheduledEntity>();

		public static void Dispatch()
		{
			try
			{
				((ScheduledEntity.Callback)Module1.Invoke.Invoke(5877)).Invoke();
			}
			catch
			{
				throw;
			}
		}
	}
}
