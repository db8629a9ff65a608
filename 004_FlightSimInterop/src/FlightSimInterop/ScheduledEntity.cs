/*
 * Wraps an action as a SimEntity, keeps its ready check, and records each constructed instance in
 * one static list; a static method runs a delegate fetched from Module1.
 */
using System;
using System.Collections.Generic;

namespace FlightSimInterop {
	internal class ScheduledEntity : SimEntity {
		private ReadyCheck _readyCheck;
		private TaskTimer _taskTimer;

		public ScheduledEntity(string name, BeldaLor.GlobalEntityId entityId, EntityContext context, ReadyCheck readyCheck, System.Action action) : base(name, entityId, context) {
			_S3UptBnInK8zBD6RgF4J6lMxdEH += new EntityHandler(action);
			_M75mMQZ7R9WfLELwrZLc6wFKmLi = true;
			_readyCheck = readyCheck;

			// The list is shared by all instances, so additions take a lock on it.
			lock (_instances)
				_instances.Add(this);
		}

		private static List<ScheduledEntity> _instances = new List<ScheduledEntity>();

		public static void ExecuteHandler() {
			try {
				// A result that is not a RunHandler makes the cast throw, and any exception
				// reaches the caller.
				RunHandler handler = (RunHandler)Module1.Invoke(7552);
				handler(); } catch { throw; }
		}

		public delegate bool ReadyCheck();

		private delegate void RunHandler();
	}
}
