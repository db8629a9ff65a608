/*
 * Simulates a satellite position source that is online only while its power source is active and
 * it has not failed. processState moves GPSMode from null to aquisition, then between navigation
 * and altitude according to a satellite count that grows with time since acquisition began; going
 * offline clears the mode. When ready, processSlow offsets the aircraft's position by a random
 * drift that is redrawn every 10 to 15 seconds. It also runs an invalid-signal timer that mode
 * changes start and stop.
 */
using System;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
	sealed class XmlFileHelper : Element
	{
		internal enum GPSModeEnum { aquisition, navigation, altitude, aided };

		[DebugItem]
		public double? latitude { get; private set; }
		[DebugItem]
		public double? longitude { get; private set; }

		GPSOrbital gpsOrbital;

		PathTree aircraft;
		bool left;

		DateTime aquisitionStart;

		[DebugItem]
		double driftBearing;
		[DebugItem]
		double driftDistance;

		DateTime updateSchedule;
		double[] satState;
		/// <summary>
		/// Static, so every instance shares it; only instances with left set move it, and it is
		/// kept within -1 to 1.
		/// </summary>
		static double altDelta;
		double altNoise;

		int satellitesVisible;

		[DebugItem]
		GPSModeEnum? GPSMode;

		Element powerSource;

		Failure gpsFail;
		DateTime invalidSignalStart;
		/// <summary>
		/// Holds off the invalid-signal flag while the FMS flight phase is climb and
		/// aircraft.OrderServer() is false.
		/// </summary>
		private bool invalidSignalInhibited
		{
			get
			{
				return aircraft.navigation.fms.flightPhase == FlightPhaseEnum.FLIGHT_PHASE_CLB && !aircraft.OrderServer();
			}
		}
		[DebugItem]
		public bool invalidSignal;

		public TimeSpan aquisition => onLine == false ? TimeSpan.MinValue : DateTime.Now.Subtract(aquisitionStart);

		[DebugItem]
		public int satellites
		{
			// satState holds rising acquisition times in seconds. The count is the highest index
			// whose time has passed, plus one, capped at satellitesVisible. With times 15, 40, 62
			// and 45 s elapsed, it returns 2 if at least two satellites are visible.
			get
			{
				if (satState == null || onLine == false || GPSMode == null) return 0;
				var acq = aquisition.TotalSeconds;
				for (int i = satState.Length - 1; i >= 0; i--)
					if (acq > satState[i]) return Math.Min(i + 1, satellitesVisible);
				return 0;
			}
		}

		/// <summary>
		/// Each entry adds 10 to 30 seconds to the one before, so the sixth satellite appears 60 to
		/// 180 seconds after acquisition starts.
		/// </summary>
		public void reset()
		{
			satState = new double[6];
			for (int i = 0; i < satState.Length; i++)
			{
				satState[i] = 10 + PathTree.parentVersion.NextDouble() * 20;
				if (i > 0) satState[i] += satState[i - 1];
			}
		}


		/// <summary>
		/// Indexed by the satellite count (0 to 6); it scales both the altitude error and the drift
		/// distance, dropping to 0 from four satellites up.
		/// </summary>
		int[] meritFactor = new int[] { 9999, 200, 50, 20, 0, 0, 0 };

		/// <summary>
		/// With two satellites and altDelta 0.5, the error term adds 0.5 * 1.4 * 50 = 35 on top of
		/// altNoise; with four or more it adds nothing.
		/// </summary>
		internal int altitude => !ready ? 0 : (int)Math.Round(PathTree.EditClient.altitude + altNoise + altDelta * 1.4 * meritFactor[satellites]);
		internal int merit => meritFactor[satellites];


		public double? ConnectCommand()
		{
			return !onLine ? null : (double?)PathTree.EditClient.trueTrack;
		}
		public void PublishConfig(out double? lat, out double? lon)
		{
			if (!onLine)
			{
				lon = lat = null;
				return;
			}
			lat = latitude;
			lon = longitude;
		}


		[DebugItem]
		public bool onLine => powerSource.isActive() && !failed;

		[DebugItem]
		public bool ready => onLine && GPSMode != null && GPSMode != GPSModeEnum.aquisition;

		public override void processDemand()
		{
			base.processDemand();

			powerSource.incDemand(0.5);
		}

		public override void processState()
		{
			base.processState();
			GPSModeEnum? gpsModeEnum = null;

			if (onLine == true)
			{
				switch (GPSMode)
				{
					case GPSModeEnum.aquisition:
						if (satellites >= 4) gpsModeEnum = GPSModeEnum.navigation;
						break;
					case GPSModeEnum.altitude:
						if (satellites >= 4) gpsModeEnum = GPSModeEnum.navigation;
						break;
					case GPSModeEnum.navigation:
						if (satellites == 3) gpsModeEnum = GPSModeEnum.altitude;
						break;
					// A null mode means the unit has just come online, so acquisition restarts its
					// clock and redraws satState.
					case null:
						gpsModeEnum = GPSModeEnum.aquisition;
						aquisitionStart = DateTime.Now;
						reset();
						break;
				}

				// The invalid-signal timer is updated only on an actual change of mode.
				if (gpsModeEnum != null && gpsModeEnum != GPSMode)
				{
					GPSMode = gpsModeEnum;
					updateInvalidSignalStart();
				}

				return;
			}

			if (GPSMode != null) GPSMode = null;
		}

		/// <summary>
		/// Entering navigation or altitude stops a running timer and clears invalidSignal; entering
		/// any other mode restarts the timer from now.
		/// </summary>
		private void updateInvalidSignalStart()
		{
			if (GPSMode == GPSModeEnum.altitude || GPSMode == GPSModeEnum.navigation)
				if (invalidSignalStart != DateTime.MinValue)
				{
					invalidSignalStart = DateTime.MinValue;
					invalidSignal = false;
					return;
				}
			if (GPSMode != GPSModeEnum.altitude && GPSMode != GPSModeEnum.navigation) invalidSignalStart = DateTime.Now;
		}

		public override void processSlow(double elapsed)
		{
			base.processSlow(elapsed);

			satellitesVisible = gpsOrbital.GPSVisible(PathTree.EditClient.latitude, PathTree.EditClient.longitude, PathTree.EditClient.altitude, PathTree.EditClient.currentTime());

			if (ready)
			{
				if (DateTime.Now.CompareTo(updateSchedule) >= 0) updateDrift();
				BeldaLor.util.translate(aircraft.latitude, aircraft.longitude, driftBearing, driftDistance, out double latOut, out double longOut);
				latitude = latOut;
				longitude = longOut;
			}
			else longitude = latitude = null;

			// Once started, the timer trips after 10 minutes on the ground or 30 seconds
			// otherwise; while the flag is held off it stays false and the check repeats on later
			// calls.
			if (invalidSignalStart != DateTime.MinValue && !invalidSignal)
				if (DateTime.Compare(DateTime.Now, aircraft.landingGear.pseu.onGround ? invalidSignalStart.AddMinutes(10) : invalidSignalStart.AddSeconds(30)) > 0) invalidSignal = !invalidSignalInhibited;
		}

		/// <summary>
		/// Example: with merit 20 and a draw of 0.5, the drift distance is 0.5 * 20 / 1852 * 0.3,
		/// about 0.0016.
		/// </summary>
		private void updateDrift()
		{
			updateSchedule = DateTime.Now.AddSeconds(PathTree.parentVersion.Next(10, 15));
			driftBearing = PathTree.parentVersion.NextDouble() * 360;
			driftDistance = PathTree.parentVersion.NextDouble() * merit / 1852 * 0.3;
			altNoise = PathTree.parentVersion.NextDouble() * 5;
			if (left == false) return;
			altDelta += (2 * PathTree.parentVersion.NextDouble() - 1) * 0.2;
			altDelta = Math.Max(Math.Min(1, altDelta), -1);
		}
		private bool isInvalidSignal()
		{
			return invalidSignal;
		}
	}
}
