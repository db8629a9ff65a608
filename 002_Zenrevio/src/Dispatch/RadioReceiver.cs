/*
 * Base for radio receivers. It stores the channel and panel host given at construction, starts the
 * last-test time at DateTime.MinValue, and exposes a read-only powered flag.
 */
namespace Dispatch
{
    using System;
    using System.Windows.Forms;

    internal class RadioReceiver : IPanelHost
    {
        protected RadioChannel channel;
        private IPanelHost panel;
        protected DateTime lastTestTime;
        private bool isPowered;

        internal RadioReceiver(RadioChannel v, IPanelHost w)
        {
            this.lastTestTime = DateTime.MinValue;
            this.channel = v;
            this.panel = w;
        }

        internal bool IsPowered
        {
            get => 
                this.isPowered;
        }
    }
}
