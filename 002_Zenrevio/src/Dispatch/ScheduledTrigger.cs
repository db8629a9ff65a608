/*
 * Defines an EngineAlarm that keeps a caller-supplied condition, hooks a supplied action into a
 * base-class delegate, and adds every constructed instance to a shared static list under a lock.
 */
namespace Dispatch
{
    public class ScheduledTrigger : EngineAlarm
	{
		private static System.Collections.Generic.List<ScheduledTrigger> _instances = new System.Collections.Generic.List<ScheduledTrigger>();

		public delegate bool EntityCondition();

		private delegate void ExecuteCallback();

		private ScheduledTrigger.EntityCondition _condition;

        private EntityMetadata _metadata;

		public ScheduledTrigger(string name, BeldaLor.GlobalEntityId entityId, AlarmCodeSet codes, ScheduledTrigger.EntityCondition condition, System.Action action)
		: base(name, entityId, codes, (string)null, (string)null, (string)null, System.Array.Empty<Sequencing>())
		{
			// Wraps the action as the base delegate type and subscribes it to
			// _YSjRrPodPxSbwyMMmEDIlx8uQFM.
			_YSjRrPodPxSbwyMMmEDIlx8uQFM += new EngineAlarm._8baluD4aqW94mNyxNuaKNS2bxoB(action.Invoke);
			_Zdm7m8P8W4vyy6h7OI8Gh2bzZOB = true;
			_condition = condition;
			// Locking the shared list serializes registration when instances are constructed
			// concurrently.
			lock (_instances)
			{
				_instances.Add(this);
			}
		}

		/// <summary>
		/// Resolves a callback through Module1.Invoke and runs it.
		/// </summary>
		public static void Execute()
		{
			try
			{
				((ScheduledTrigger.ExecuteCallback)(object)
					Module1.Invoke.Invoke(13703)).Invoke();
			}
			catch
			{
				throw;
			}
		}
	}
}
