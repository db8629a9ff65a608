/*
 * Registers each constructed entity in a shared static list, attaching the caller's action as an
 * event handler and keeping a readiness predicate beside it; a static method runs a parameterless
 * delegate fetched from Module1.Invoke.
 */
using System;
using System.Collections.Generic;

namespace FlightSimInterop
{
    class CallbackEntity : ModelEntity
    {
        public delegate bool ReadyPredicate();
        #region Delegates
        #region Delegate custom void ()
        private delegate void VoidCallback();
        #endregion
        #endregion
        public CallbackEntity(string name, BeldaLor.GlobalEntityId entityId, EntityContext context, ReadyPredicate readyPredicate, Action callback) : base(name, entityId, context)
        {
            _njsygvMYPYJXrWQa8YnCik0slmR += new EntityEventHandler(callback);
            _bbilL2J3umdVXkkKD1yGbjkR8L = true;
            _readyPredicate = readyPredicate;
            // The list is static and shared by every instance, so additions lock on the list
            // itself.
            lock (_instances)
            {
                _instances.Add(this);
            }
        }

        private static List<CallbackEntity> _instances = new List<CallbackEntity>();
        public static void ExecuteScheduledCallback()
        {
            try
            {
                ((VoidCallback)Module1.Invoke.Invoke(7504))();
            }
            catch
            {
                throw;
            }
        }

        ReadyPredicate _readyPredicate;
        EntityState _state;
    }
}
