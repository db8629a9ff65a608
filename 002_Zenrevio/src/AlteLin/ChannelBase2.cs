/*
 * Abstract base for channels that keep a HostBridge link and a numeric id. Subclasses supply Send,
 * and Dispose passes the channel to a delegate that is fetched from Module1.Invoke by a numeric
 * key.
 */
using System;



namespace AlteLin {
	public abstract class ChannelBase2 : IDisposable {
		private readonly HostBridge link;
		private readonly uint id;
		private bool isDisposed;

		protected abstract void Send(uint value);

		protected HostBridge Link
		{ get { return link; } }

		public bool IsDisposed
		{
			get { return isDisposed; }
			private set { isDisposed = value; }
		}

		internal ChannelBase2(
			HostBridge link,
			uint id
		) {
			this.link = link;
			this.id = id;
		}

		public void Dispose() {
			((DisposeHandler)Module1.Invoke.Invoke(11526))(this);
		}

		private delegate void DisposeHandler(ChannelBase2 channel);
	}
}
