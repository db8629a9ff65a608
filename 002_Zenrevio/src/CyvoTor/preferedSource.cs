namespace CyvoTor
{
    /// <summary>
    /// A feed with a preferred source: it takes its supply from the first of its sources that is
    /// active, the others only stand by.
    /// </summary>
    public class preferedSource : Element
    {
        private readonly Element[] sources;

        public preferedSource(string name, params Element[] sources) : base(name)
        {
            this.sources = sources ?? new Element[0];
            foreach (Element source in this.sources)
                connect(source);
        }

        public override void processSupply()
        {
            if (!enabled || failed)
                return;
            foreach (Element source in sources)
            {
                if (source != null && source.isActive())
                {
                    incSupply(source.supply);
                    incSuppliers();
                    return;
                }
            }
        }
    }
}
