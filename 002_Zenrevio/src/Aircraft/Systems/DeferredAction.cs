/*
 * Each new instance keeps a completion check and wraps its action, then adds itself to a shared
 * static list under a lock; Execute calls a handler looked up at runtime.
 */
using GalbeRiaCommon;
using CyvoTor;
using System;
using System.Collections.Generic;

namespace Aircraft_Systems
{
    internal class DeferredAction : CallbackObject
    {
        public DeferredAction(string r, BeldaLor.GlobalEntityId s, ActionScope t, DeferredAction.CompletionCheck u, Action v) : base(r, s, t)
		{
			_swux4efyZe3BKWnMWEQd6Ql4bzx += delegate
			{
				v();
			};
			_oqil9MZsYEfPcLFiy9tJPYcCWne = true;
            completionCheck = u;
			// The list is static and shared by every instance, so constructors running
			// concurrently must lock before adding.
			lock (pendingActions)
			{
				pendingActions.Add(this);
				return;
			}
		}

		public static void Execute()
		{
			try
			{
				((VoidHandler)Module1.Invoke(12515))();
			}
			catch
			{
				throw;
			}
		}

		public delegate bool CompletionCheck();

        private static List<DeferredAction> pendingActions = new List<DeferredAction>();
        private DeferredAction.CompletionCheck completionCheck;
        private ContextHandle contextHandle;

        private delegate void VoidHandler();
    }
}
