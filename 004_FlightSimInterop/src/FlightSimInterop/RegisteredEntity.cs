/*
 * Registers named entities, each derived from Alarm, in one shared list, and runs a callback
 * obtained from Module1. The constructor subscribes the given action, sets a base flag, keeps the
 * ready predicate and adds the instance to the list under a lock.
 */
namespace FlightSimInterop
{
    internal class RegisteredEntity : Alarm
    {
        delegate void ActionCallback();
        public delegate bool ReadyPredicate();

        /// <summary>
        /// Static and shared by every instance; the constructor adds each new entity exactly once.
        /// </summary>
        static System.Collections.Generic.List<RegisteredEntity> registeredEntities = new System.Collections.Generic.List<RegisteredEntity>();

        RegisteredEntity.ReadyPredicate readyPredicate;
        EntityContext entityContext;

        public RegisteredEntity(string name, BeldaLor.GlobalEntityId entityId, EntityCode code, RegisteredEntity.ReadyPredicate ready, System.Action action) : base(name, entityId, code, null, null, null)
        {
            // The action is wrapped in the base delegate type before subscribing, since the event
            // expects that type.
            _C2I4FmvaI649dtVDYWAkADOPTy8 += new _7aF6Hjpp1T1O4dFyoX9u5iXxohH(action);
            _9dRkRUOPVrHdtbfzFT6cRzHlBzD = true;

            readyPredicate = ready;

            // Locking the list itself keeps concurrent constructors from corrupting it.
            lock (registeredEntities)
            {
                registeredEntities.Add(this);
            }
        }

        public static void RunCallback()
        {
            try
            {
                ((ActionCallback)Module1.Invoke(7507))();
            }
            catch
            {
                throw;
            }
        }
    }
}
