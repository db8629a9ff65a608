/*
 * Integrates two fuel flow values into fuel-used totals on each processState tick, and runs the
 * reset and display timers driven by one switch. Position 2 arms a reset that zeroes the totals
 * one second later and keeps showUsed true for a further second. Position 1 keeps showUsed true
 * for ten seconds.
 */
using log4net;
using System;
namespace ZenreVio {
	internal sealed class ReferenceEventArgs : CyvoTor.Element {
		private int fuelResetMode;

		private DateTime fuelResetTimer;

		private DateTime usedTimer;

		private PathTree aircraft;

		public double[] fuelUsed {
			get;
			private set;
		}

		public bool showUsed {
			get {
				return (fuelResetMode != 0) || usedTimer != DateTime.MinValue;
			}
		}

		public ReferenceEventArgs(PathTree aircraft) {
			this.usedTimer = DateTime.MinValue;
			this.aircraft = aircraft;
			fuelUsed = new double[2]
			{
				0.0,
				0.0
			};
			new CyvoTor.Switch(P2L.ID746, ObdeTro.GlobalEntityEnum.S_FUEL_FLOW, BeldaLor.Domain.MIP, FormatPane, new string[3]
			{
				P2L.ID747,
				P2L.ID748,
				P2L.ID100
			});
		}

		public override void processState() {
			double[] fuelFlow = aircraft.EnablePath();
			if (aircraft.LoadDrive()) {
				// Flow is divided by 3600 and multiplied by elapsed; for example, flow 1800 with
				// elapsed 2 adds 1.0. Nothing accumulates while LoadDrive is false.
				fuelUsed[0] += fuelFlow[0] / 3600.0 * CyvoTor.Element.elapsed;
				fuelUsed[1] += fuelFlow[1] / 3600.0 * CyvoTor.Element.elapsed;
			}
			switch (fuelResetMode) {
			case 1:
				if (DateTime.Now.CompareTo(fuelResetTimer) > 0) {
					fuelResetMode = 2;
					fuelResetTimer = DateTime.Now.AddSeconds(1.0);
					// A new array is assigned here, so any reference taken from fuelUsed earlier
					// keeps the old totals.
					fuelUsed = new double[2]
					{
						0.0,
						0.0
					};
				}
				break;
			case 2:
				if (DateTime.Now.CompareTo(fuelResetTimer) > 0) {
					fuelResetMode = 0;
				}
				break;
			}
			if (usedTimer != DateTime.MinValue && DateTime.Now.CompareTo(usedTimer) > 0) {
				usedTimer = DateTime.MinValue;
			}
		}

		private void FormatPane(int from, int to) {
			if (to == 2) {
				fuelResetMode = 1;
				fuelResetTimer = DateTime.Now.AddSeconds(1.0);
			} else if (to == 1) {
				usedTimer = DateTime.Now.AddSeconds(10.0);
			}
		}
	}
}
