/*
 * Channel type that stores a minimum and maximum along with the base link and id. Send passes the
 * channel and the value to a delegate fetched from Module1.Invoke by a numeric key.
 */
namespace AlteLin {
	internal sealed class RangeChannel : ChannelBase2 {
		private readonly uint minimum;
		private readonly uint maximum;

		internal RangeChannel(
			HostBridge link,
			uint id,
			uint minimum,
			uint maximum
		) : base(link, id) {
			this.minimum = minimum;
			this.maximum = maximum;
		}

		protected override void Send(uint value) {
			((InvokeHandler)Module1.Invoke.Invoke(11525))(this, value);
		}

		private delegate void InvokeHandler(RangeChannel channel, uint value);
	}
}
