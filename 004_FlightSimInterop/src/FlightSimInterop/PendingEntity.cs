/*
 * Holds entities that are not yet ready: each is created with no components, keeps a readiness
 * predicate, attaches the given action to an event, and joins a static list shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FlightSimInterop;
using _5DiOlgusncauF7Y6ndKqjc8XtME.Interop;

namespace FlightSimInterop
{
	internal class PendingEntity : Entity
	{
		public PendingEntity(string t, BeldaLor.GlobalEntityId u, WorldContext v, PendingEntity.ReadyCheck w, Action x) : base(t, u, v, null, null, null, Array.Empty<Component>())
		{
			this._jyYM7yvS2LOlEMngeICCZaNq7Ll += x.Invoke;
			this._zoEW2P9LN2sbqVFJ55uLowAq2MI = true;
			this.readyCheck = w;
			// The list is static, so adding to it under its lock keeps constructors on different
			// threads from corrupting it.
			lock (PendingEntity.pendingEntities)
			{
				PendingEntity.pendingEntities.Add(this);
			}
		}

		public static void InvokeRemote()
		{
			try
			{
				// The returned object must be an ActionCallback, or the cast throws
				// InvalidCastException.
				PendingEntity.ActionCallback callback = (PendingEntity.ActionCallback)Module1.Invoke.Invoke(7552);
				callback.Invoke();
			}
			catch
			{
				throw;
			}
		}

		private static List<PendingEntity> pendingEntities = new List<PendingEntity>();

		private PendingEntity.ReadyCheck readyCheck;

		private _8PPfUnFaixed37co3OruuYQsIJA handle;

		public delegate bool ReadyCheck();

		private delegate void ActionCallback();
	}
}
