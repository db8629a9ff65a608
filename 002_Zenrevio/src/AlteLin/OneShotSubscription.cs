/*
 * Wraps one named value on a HostBridge. Publish sends a value under the interned name and index.
 * Subscribe registers OnReceived as a listener and keeps the returned channel, which Detach
 * disposes. SubscribeOnce first listens in ONCE mode, then switches to ON_SET listening after the
 * first value.
 */
using System;

namespace AlteLin {
	internal class OneShotSubscription<T0> : IDisposable {
		private readonly string name;
		private readonly HostBridge bridge;
		private readonly int index;
		private ChannelBase2 channel;

		public string Name
		{ get { return name; } }

		/// <summary>
		/// A null channel gives null, which is not equal to false, so this is false until Subscribe
		/// has stored a channel.
		/// </summary>
		public bool
		IsActive => channel?.IsDisposed == false;

		public event Action<T0> Received;

		public OneShotSubscription(HostBridge bridge, string name) : this(bridge, name, 0) { }

		public OneShotSubscription(
			HostBridge bridge,
			string name,
			int index
		) {
			this.name = string.Intern(name);
			this.bridge = bridge;
			this.index = index;
		}

		public void Publish(T0 value) {
			bridge.SendArray<T0>(
				Name,
				value,
				index
			);
		}

		public void Subscribe(ClientEventId2 mode) {
			channel = bridge.RegisterNamedListener<T0>(
				Name,
				mode,
				OnReceived,
				index
			);
		}

		protected virtual void OnReceived(T0 value) {
			Received?.Invoke(value);
		}

		public void
		Detach() {
			if (!IsActive) {
				return;
			}
			channel?.Dispose();
			channel = null;
		}

		public void Dispose() {
			if (IsActive) {
				Detach();
			}
		}

		public void SubscribeOnce() {
			Received += HandleFirstValue;
			Subscribe(ClientEventId2.ONCE);
		}

		/// <summary>
		/// The handler removes itself before subscribing again, so it runs only for the first value
		/// received.
		/// </summary>
		private void HandleFirstValue(T0 value) {
			Received -= HandleFirstValue;
			Subscribe(ClientEventId2.ON_SET);
		}

	}
}
