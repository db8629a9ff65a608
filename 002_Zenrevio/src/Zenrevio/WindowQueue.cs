/*
 * Element that reports itself active exactly when its power supply element is, and exposes a
 * readonly map from chime kinds to audio clips.
 */
using System.Collections.Generic;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class WindowQueue : Element 
    {
        public enum ChimesEnum { HI,LO, HILO }
        public readonly Dictionary<ChimesEnum, Audio> chimes;


        private Element powerSupply;
        private PathTree aircraft;





        private CircuitBreaker CB_P6_3_D18;

        public override bool isActive()
        {
            return powerSupply.isActive();
        } 
    }
}
