/*
 * Models a left and a right radio altimeter, each drawing power from its own transfer bus and
 * producing an altitude word with a status flag. SearchConnection fills slot 0 with the left word
 * and slot 1 with the right. Every read of a value or flag recomputes the word from live aircraft
 * data, so separate reads can differ through the random noise term.
 */
using System;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    sealed class VectorLayout : CyvoTor.Subsystem
    {
        public PageDesigner[] lrra;

        PathTree aircraft;

        public VectorLayout(PathTree parentVersion) : base(NetworkConverter.AttachTemplate(34403))
        {
            aircraft = parentVersion;
            lrra = new PageDesigner[] { new PageDesigner(parentVersion, true), new PageDesigner(parentVersion, false) };
        }

        internal Zentenor429.DataStruct[] SearchConnection()
        {
            Zentenor429.DataStruct[] vals = ResourceInfo.DisableDisk(2);
            vals[0] = lrra[0].getValue_zentenor;
            vals[1] = lrra[1].getValue_zentenor;
            return vals;
        }

        public sealed class PageDesigner : Element
        {
            PathTree aircraft;
            bool left;
            CyvoTor.Element powerSource;

            /// <summary>One radio altimeter (LRRA); the left one is fed from transfer bus 1, the right one from 2.</summary>
            public PageDesigner(PathTree aircraft, bool left) : base("lrra" + (left ? 1 : 2))
            {
                this.aircraft = aircraft;
                this.left = left;
                powerSource = aircraft.electrical.transferBus[left ? 0 : 1];
                // Registers the bus as a demand dependency so processDemand can load it.
                processDemand_dependsOn(powerSource);
            }

            /// <summary>
            /// Failure takes precedence; otherwise the unit is on line exactly while its bus is
            /// active.
            /// </summary>
            [CyvoTor.DebugItem]
            public bool onLine => !failed ? powerSource.isActive() : false;
            public double getValue => getValue_zentenor.Value;
            [CyvoTor.DebugItem]
            public double zentenor_value => getValue_zentenor.Value;

            [CyvoTor.DebugItem]
            public Zentenor429.DataFlags zentenor_flag => getValue_zentenor.Flag;

            public BeldaLor.Zentenor429.DataStruct getValue_zentenor
            {
                get
                {
                    if (!onLine)
                    {
                        // When off line the word carries value 0 with the FW flag.
                        return new Zentenor429.DataStruct(0, Zentenor429.DataFlags.FW, null, null);
                    }
                    // Above 2500 the value is NaN flagged NCD.
                    if (aircraft.getRadioAlt > 2500)
                        return new Zentenor429.DataStruct(double.NaN, Zentenor429.DataFlags.NCD, null, null);
                    // Noise applies only above 5 knots. Example: 100 knots and a draw of 0.5 give
                    // (5 + 2) / 4 = 1.75.
                    double noise = aircraft.groundSpeedKTS > 5 ? (PathTree.parentVersion.NextDouble() * 10 + aircraft.groundSpeedKTS / 50) / 4 : 0;
                    // Adds a pitch term: at 10 degrees, 25 * sin(10°) is about 4.34, so the value
                    // equals radio altitude plus about 4.34 plus the noise.
                    return new Zentenor429.DataStruct(aircraft.getRadioAlt + 25 * Math.Sin(aircraft.pitch * Math.PI / 180) + noise, Zentenor429.DataFlags.NO, null, null);
                }
            }

            public override void processDemand()
            {
                base.processDemand();
                // Each altimeter adds a fixed demand of 0.5 to its bus after the base demand step.
                powerSource.incDemand(0.5);
            }

        }

    }
}
