/*
 * Builds alerts that carry a caller-supplied action and condition check, and registers every
 * constructed instance in one shared static list.
 */
using System;
using System.Collections.Generic;
using BeldaLor;

namespace FlightSimBridge
{
    public class DeferredTask : FailureAlert
    {
        public static void Dispatch()
        {
            // Fetches a delegate by numeric key and calls it at once; the catch rethrows
            // unchanged.
            try
            {
                ((DeferredTask.Callback)Module1.Invoke.Invoke(13766))();
            }
            catch
            {
                throw;
            }
        }

        public DeferredTask(string t, GlobalEntityId u, AlertCode v, ConditionCheck w, Action x) : base(t, u, v, null, null, null, new AlertAction[0])
        {
            // A null x throws here, before the task is registered.
            this._MJHa4MwTFe1jE3QWzP7yc33uABY += x.Invoke;
            this._SYJjEk1VrPiTSVbSm7pAaIHxBNH = true;
            this._condition = w;
            // List<T> is not thread-safe, so every add goes through this lock.
            lock (_instances)
            {
                _instances.Add(this);
            }
        }

        private ConditionCheck _condition;

        private _CB9RQd5aPFqFI91vuNeA33Ye2XS _tracker;

        private static readonly List<DeferredTask> _instances = new List<DeferredTask>();

        public delegate bool ConditionCheck();

        private delegate void Callback();
    }
}
