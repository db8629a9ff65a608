namespace ZenreVio
{
    /// <summary>
    /// Engine-driven pump; pressure comes from the given engine unless the pump has failed.
    /// </summary>
    internal sealed class SelectionResolver : IconConverter
    {
        private PathTree aircraft;
        private int engine;

        protected override double CloseView()
        {
            if (!base.failed)
            {
                return this.aircraft.ExitClient(this.engine);
            }
            return 0.0;
        }
    }
}
