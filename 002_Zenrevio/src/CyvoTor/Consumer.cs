namespace CyvoTor
{
    /// <summary>
    /// A load (heater, leak, valve coil...): while switched on it draws its demand from the
    /// elements it is connected to.
    /// </summary>
    public class Consumer : Element
    {
        private readonly double load;
        private bool on;

        public Consumer(string name, double load) : base(name)
        {
            this.load = load;
        }

        public void set(bool on)
        {
            this.on = on;
        }

        public void switchOff()
        {
            on = false;
        }

        public override bool isActive()
        {
            return on && base.isActive();
        }

        public override void processDemand()
        {
            if (on && !failed)
                incDemand(load);
        }
    }
}
