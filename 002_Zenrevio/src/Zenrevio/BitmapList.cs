/*
 * Simulates a fuel temperature that drifts toward an outside value each step, more slowly the more
 * fuel index 0 holds, and holds NaN while the aircraft conditions are inactive.
 */
using System;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class BitmapList : CyvoTor.Element
	{
		public double temperature;

		private double lastTemp;

		public override void processState()

		{
			// When both are false, temperature is parked as NaN with its previous value kept in
			// lastTemp. The next active step restarts from InsertDisk, not from lastTemp.
			if (!PathTree.EditClient.LoadDrive() && !PathTree.EditClient.FormatTextFile)
			{
				if (!double.IsNaN(temperature))
				{
					lastTemp = temperature;
					temperature = double.NaN;
				}
			}
			else
			{
				if (double.IsNaN(temperature))
				{
					temperature = PathTree.EditClient.InsertDisk;
				}
				// Subtracting 273.15 takes TestPane from kelvin to Celsius. The gap is clamped to
				// ±50.
				double num = PathTree.EditClient.TestPane - 273.15;
				double kg = PathTree.EditClient.ResolveMethod(0).kg;
				double num2 = num - temperature;
				if (num2 < -50.0)
				{
					num2 = -50.0;
				}
				else if (num2 > 50.0)
				{
					num2 = 50.0;
				}
				if (kg != 0.0)
				{
					// Rate per hour: with 3900 kg and a 12-degree gap it is 1 degree per hour,
					// divided by 3600 before scaling by elapsed.
					double num3 = 3900.0 / kg * num2 / 12.0;
					temperature += CyvoTor.Element.elapsed * num3 / 3600.0;
					if (temperature < -56.0)
					{
						temperature = -56.0;
					}
					if (temperature > 56.0)
					{
						temperature = 56.0;
					}
				}
			}
		}

		/// <summary>
		/// Returns the rounded temperature, or lastTemp (unrounded) while it is NaN.
		/// </summary>
		private double GetDisplayTemperature()
		{
			if (!double.IsNaN(temperature))
			{
				return Math.Round(temperature);
			}
			return lastTemp;
		}
	}
}
