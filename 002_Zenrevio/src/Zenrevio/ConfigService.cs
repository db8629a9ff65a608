/*
 * Models the brake accumulator pressure and four brake temperatures, two per side. Each
 * processState recharges pressure by 5% up to 3000 while hydb is active. UpdateBrake then adds
 * heat and spends pressure per side, after which every brake cools toward a tank temperature at an
 * airspeed-scaled rate. Temperatures are stored at 100 times their display value, and the caution
 * flag sets at display 5.0 and clears only when all four are below 3.5. Nothing changes while
 * PathTree.EditClient.FormatTextFile is set.
 */
using CyvoTor;
using ObdeTro;
using System.Linq;

namespace ZenreVio
{
    internal sealed class ConfigService : Element
    {
        private const double brakeMaxNewton = 85491;

        private double[] brakeBias;
        private double pressure;
        private Element hyda;
        private Element hydb;
        private double[] brakeState;
        private double[] max;
        private double[] brakeTemp;
        private bool brakeTempIndicator;
        private Failure[] brakeTempFail;

        /// <summary>
        /// True at or below 100, the same level at which UpdateBrake stops adding heat and spending
        /// pressure.
        /// </summary>
        public bool brakeFail
        {
            get { return pressure <= 100.0; }
        }

        public double[] brakeTempValues
        {
            get
            {
                // Built fresh on each call in display units, so callers never hold the internal
                // array.
                var array = new double[4];
                array[0] = ToDisplayTemp(brakeTemp[0]);
                array[1] = ToDisplayTemp(brakeTemp[1]);
                array[2] = ToDisplayTemp(brakeTemp[2]);
                array[3] = ToDisplayTemp(brakeTemp[3]);
                return array;
            }
        }

        /// <summary>The instructor's cool-brakes action: all four brakes back to 0 at once.</summary>
        public void CleanLine()
        {
            for (int i = 0; i < brakeTemp.Length; i++)
                brakeTemp[i] = 0;
        }

        public double AllocatePage()
        {
            return pressure;
        }

        private double ToDisplayTemp(double value)
        {
            if (value < 0.0)
            {
                return 0.0;
            }

            return value / 100.0;
        }

        private double FromDisplayTemp(double value)
        {
            if (value < 0.0)
            {
                return 0.0;
            }

            return value * 100.0;
        }

        public override void processState()
        {
            PathTree hip = PathTree.EditClient;
            if (hip.FormatTextFile)
            {
                return;
            }
            // The 0.1 floor keeps the multiplicative recharge from stalling at zero; from 0.1 it
            // takes 212 ticks to reach the 3000 cap.
            if (pressure < 0.1)
            {
                pressure = 0.1;
            }
            if (pressure < 3000.0 && hydb.isActive())
            {
                pressure *= 1.05;
                if (pressure > 3000.0)
                {
                    pressure = 3000.0;
                }
            }
            UpdateBrake(0);
            UpdateBrake(1);
            double tankTemp = hip.TestPane - 273.0;
            //celsius
            double airSpd = hip.airspeed;
            // With the gear not down, or below 10, cooling uses 10 as the airspeed.
            if (airSpd < 10.0 || !hip.gearDown)
            {
                airSpd = 10.0;
            }
            for (int i = 0; i < 4; i++)
            {
                // Example: brake 500, tank 15 degrees, elapsed 1 and airspeed 100 remove (485 /
                // 3600) * 10, about 1.35.
                double airFlow = (brakeTemp[i] - tankTemp) * elapsed / 3600.0 * airSpd / 10.0;
                if (!double.IsNaN(airFlow) && airFlow > -50.0 && airFlow < 50.0)
                {
                    brakeTemp[i] -= airFlow;
                }
                else
                {
                    // A NaN or a step of 50 or more in either direction resets the brake to 0
                    // instead.
                    brakeTemp[i] = 0;
                }
            }
            // Between display 3.5 and 5.0 the flag keeps its previous value.
            bool allLower3p5 = brakeTemp.All(IsBelowClearThreshold);
            if (brakeTemp.Any(IsAboveCautionThreshold))
            {
                brakeTempIndicator = true;
            }
            else if (allLower3p5)
            {
                brakeTempIndicator = false;
            }
        }

        /// <summary>
        /// On the ground with pressure above 100, turns pedal percentage and clamped ground speed
        /// into heat for brakes side*2 and side*2+1, and spends pressure only when the pedal
        /// increases. Otherwise it zeroes the stored pedal state, so a pedal held through that time
        /// later counts as a fresh application.
        /// </summary>
        private void UpdateBrake(int side)
        {
            PathTree hip = PathTree.EditClient;
            if (hip.onGround)
            {
                if (pressure > 100.0)
                {
                    double retractedPerc = hip.CopyServer(side);
                    double speed = hip.GenerateTextFile();
                    if (retractedPerc > 100.0)
                    {
                        retractedPerc = 100.0;
                    }
                    if (retractedPerc > 0.0 && speed > 0.0)
                    {
                        if (speed < 1.0)
                        {
                            speed = 0.0;
                        }
                        else if (speed > 250.0)
                        {
                            speed = 250.0;
                        }
                        // Example: 50% pedal, speed 100 and elapsed 0.1 give 42745.5 newtons,
                        // energy 427455 and 2.14 internal (0.021 display) per brake at zero bias.
                        // A temperature failure triples that.
                        double pressureNewton = 85491.0 * retractedPerc / 100.0;
                        double brakingEnergy = speed * elapsed * pressureNewton;
                        double brakingBias = brakeBias[side];
                        int brakingMult = 1;
                        if (brakeTempFail != null && brakeTempFail[side].failed)
                        {
                            brakingMult = 3;
                        }
                        // Bias 0.2 gives the side's two brakes 0.8 and 1.2 of the share.
                        brakeTemp[side * 2] += brakingEnergy * 5E-06 * (1.0 - brakingBias) * (double)brakingMult;
                        brakeTemp[side * 2 + 1] += brakingEnergy * 5E-06 * (1.0 + brakingBias) * (double)brakingMult;
                        if (ToDisplayTemp(brakeTemp[side * 2]) > 9.9)
                        {
                            brakeTemp[side * 2] = FromDisplayTemp(9.9);
                        }
                        if (ToDisplayTemp(brakeTemp[side * 2 + 1]) > 9.9)
                        {
                            brakeTemp[side * 2 + 1] = FromDisplayTemp(9.9);
                        }
                    }
                    double diff = retractedPerc - brakeState[side];
                    if (diff > 0.0)
                    {
                        // A full 0-to-100 application costs about 166.7, so without recharge about
                        // 17 of them take 3000 down to 100.
                        pressure -= 166.66666666666666 * diff / 100.0;
                    }
                    if (pressure < 0.1)
                    {
                        pressure = 0.1;
                    }
                    brakeState[side] = retractedPerc;
                    return;
                }
            }
            max[side] = (brakeState[side] = 0.0);
        }

        public double brakePressure
        {
            get { return pressure; }
        }

        private IndicatorState BrakeTempState()
        {
            if (brakeTempIndicator)
            {
                return IndicatorState.BRIGHT;
            }


            return IndicatorState.OFF;
        }

        private bool IsBelowClearThreshold(double value)
        {
            return ToDisplayTemp(value) < 3.5;
        }

        private bool IsAboveCautionThreshold(double value)
        {
            return ToDisplayTemp(value) >= 5.0;
        }
    }
}
