/*
 * Defines a simulation entity that adds each new instance to a shared static list and runs a
 * caller-supplied action on changes, plus a static hook that looks up a callback and invokes it.
 */
using System;
using System.Collections.Generic;
using SharpDX.DirectInput;

namespace App.Diagnostics
{
    internal class ProxyEntity : SimulationEntity
    {
        public ProxyEntity(string name, BeldaLor.GlobalEntityId entityId, _8LFl9hENXTfePrnvaOp02TviSTd provider, ProxyEntity.ReadyCheck readyCheck, Action onChanged) : base(name, entityId, provider, null, null,
            null, Array.Empty<_mUDOzWyaSjoSumfaM0Av5INN2xm>())
        {
            // The caller's action is attached to the base handler, so it runs whenever that
            // handler fires; a null onChanged fails here, before registration.
            _G1tZ34d4G0K0saFjvJiAtdZuRdG += onChanged.Invoke;
            _YxdGPII6Ketcg6oA505ir5R5onb = true;
            _readyCheck = readyCheck;
            // The list is static and shared, so additions lock on it; nothing here removes
            // entries, so each instance stays referenced.
            lock (_instances)
            {
                _instances.Add(this);
            }
        }

        public static void TriggerHostCallback()
        {
            // The delegate fetched by number is cast to VoidCallback and called; a failed cast or
            // the callback's exception propagates unchanged.
            try
            {
                ((VoidCallback) Module1.Invoke(6708))();
            }
            catch
            {
                throw;
            }
        }

        private readonly ReadyCheck _readyCheck;

        private readonly ControlHandle _controlHandle;

        private static readonly List<ProxyEntity> _instances =

            new List<ProxyEntity>();

        public delegate bool ReadyCheck();

        private delegate void VoidCallback();
    }
}
