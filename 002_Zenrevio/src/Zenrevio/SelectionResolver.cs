/*
 * A pump whose output is aircraft.ExitClient for its engine index, using the inherited switch and
 * low-pressure logic.
 */
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class SelectionResolver : IconConverter
    {
        private PathTree aircraft;
        private int engine;

        public SelectionResolver(string name, GlobalEntityEnum switchEntity, GlobalEntityEnum lightEntity, Element system, int pumpSide, Element dimSector, PathTree aircraft, int engine)
            : base(name, switchEntity, lightEntity, system, pumpSide, dimSector)
        {
            this.aircraft = aircraft;
            this.engine = engine;
        }

        protected override double CloseView()
        {
            // The switch is not checked here; processSupply applies it before using this value.
            if (!base.failed)
            {
                return this.aircraft.ExitClient(this.engine);
            }
            return 0.0;
        }
    }
}
