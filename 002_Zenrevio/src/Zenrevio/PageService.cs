/*
 * Gathers hydraulic state for the rest of the program: brake values forwarded from the
 * accumulator, the pressures of systems A and B as ints, their pressurized flags and the
 * flight-control switches. The quantity properties are plain settable values with no logic of
 * their own.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class PageService : Subsystem
    {
        private PathTree aircraft;
        internal Switch FltCtrlA;
        internal Switch FltCtrlB;
        private Switch SpoilerA;
        private Switch SpoilerB;
        private ISwitch alternateFlaps;
        internal RegistryResolver alternateFlapsCtrl;
        private Element hyda;
        private Element hydb;
        private VectorLoader hydCheck;
        private ConfigService brakeAccumulator;
        public PathSet yawDamper;
        public EmulatorAttribute flaps;

        public bool brakeFail
        {
            get { return brakeAccumulator.brakeFail; }
        }


        public double[] brakeTemp
        {
            get { return brakeAccumulator.brakeTempValues; }
        }

        /// <summary>
        /// Forwards to the accumulator's reset of all four brake temperatures to 0.
        /// </summary>
        public void ConnectAddin()
        {
            brakeAccumulator.CleanLine();
        }

        /// <summary>
        /// Same value as GetBrakePressure: both read the accumulator's pressure field.
        /// </summary>
        public double brakePressure
        {
            get { return brakeAccumulator.AllocatePage(); }
        }

        public int pressureA
        {
            // The cast drops the fraction, so 2999.7 reads as 2999.
            get { return (int)hyda.pressure; }
        }

        public int pressureB
        {
            get { return (int)hydb.pressure; }
        }

        public int qtyA { get; set; }

        public int qtyB { get; set; }

        [DebugItem]
        public bool pressurizedA
        {
            get { return hyda.isActive(); }
        }

        [DebugItem]
        public bool pressurizedB
        {
            get { return hydb.isActive(); }
        }

        private IndicatorState StandbyRudderState()
        {
            // Bright when either flight-control switch is at position 1; other positions leave it
            // off.
            if (FltCtrlA.getState() == 1 || FltCtrlB.getState() == 1)
            {
                return IndicatorState.BRIGHT;
            }


            return IndicatorState.OFF;
        }

        private double GetBrakePressure()
        {
            return brakeAccumulator.brakePressure;
        }

        private bool IsAnySystemPressurized()
        {
            if(!pressurizedA)
                return pressurizedB;

            return true;
        }

        private bool IsSystemAPressurized()
        {
            return pressurizedA;
        }

        private bool IsSystemBPressurized()
        {
            return pressurizedB;
        }
    }
}
