namespace ZenreVio
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using BeldaLor;
	using ObdeTro;

	/// <summary>
	/// Manages the navigation beacon audio and the ND outline.
	/// </summary>
	sealed class PackageOptions
	{
		#region Public Methods

		/// <summary>
		/// Initializes instance
		/// </summary>
		public PackageOptions(PathTree tree)
		{
			// Changes to a receiver's ident force that receiver to be reviewed on the next update
			// instead of waiting for its timer.
			tree.currentId[RadioIDEnum.VOR1].UpdateContext += OnVor1Changed;
			tree.currentId[RadioIDEnum.VOR2].UpdateContext += OnVor2Changed;
			tree.currentId[RadioIDEnum.ADF1].UpdateContext += OnAdf1Changed;
			tree.currentId[RadioIDEnum.ADF2].UpdateContext += OnAdf2Changed;
		}
		#endregion
		#region  private methods
		#region Chaining
		/// <summary>
		/// Forces all beacons to be reviewed.
		/// </summary>
		public void CheckActivator()
		{
			// Clearing every entry makes all receivers due on the next UpdateBeacons.
			lock (reviewTimes)
			{
                reviewTimes.Clear();
			}
		}
		#endregion Chaining
		#region Navaids

		/// <summary>
		/// Forces the beacon of a receiver to be reviewed.
		/// </summary>
		public void CheckActivator(RadioIDEnum radio)
		{
			lock (reviewTimes)
			{
				if (reviewTimes.ContainsKey(radio)) { reviewTimes.Remove(radio); }
			}
		}

		/// <summary>
		/// Updates the beacons and the marker position.
		/// </summary>
		public void InsertNode()
		{
			UpdateBeacons();

			// Runs after UpdateBeacons, so the marker beacon built in this pass still uses the
			// previous VOR1 source.
			SortDeployment();
		}

		/// <summary>
		/// Check if the VOR1 source has changed.
		/// </summary>
		public void SortDeployment()
		{
			// Just check the VOR1 source and if it has changed.
			int actualView = PathTree.EditClient.navigation.vorReceivers[0].Print(true);

			if (actualView != vor1Source)
			{
				// The marker position is set 0.2 nm ahead along the true track when the source
				// changes to a non-zero value. It is not updated afterwards.
				if (actualView != 0) { util.translate(PathTree.EditClient.latitude, PathTree.EditClient.longitude, PathTree.EditClient.trueTrack, 0.2, out markerLatitude, out markerLongitude); }

				vor1Source = actualView;
			}
		}
		#endregion Navaids

		#region Follow

		/// <summary>
		/// Define which target the ND should follows.
		/// </summary>
		public void ToggleProject()
		{
			// If not time to switch return.
			if (DateTime.Now.CompareTo(nextOutlineUpdate) < 0) { return; }

			// Limits the navaid pair search to once every 5 seconds.
			nextOutlineUpdate = DateTime.Now.AddSeconds(5);

			// Get the outline profile.
			double[] outlineProfile = PathTree.EditClient.navigation.fms.RemoveOutline();
			 
			// Array of idents to leave out.
			string[] excludedIdents = new[]
			{
				FunctionService.QuoteImage.DisableBuilder(NetworkConverter.AttachTemplate(79990)),
				FunctionService.QuoteImage.DisableBuilder(NetworkConverter.AttachTemplate(80015)),
				FunctionService.QuoteImage.DisableBuilder(NetworkConverter.AttachTemplate(80040)),
				FunctionService.QuoteImage.DisableBuilder(NetworkConverter.AttachTemplate(80065))
			};

			// Best 2 navaids calculation
			double latitude = PathTree.EditClient.latitude;
			double longitude = PathTree.EditClient.longitude;

			// Closest navaids (and exclude those further than 80 nm).
			var closestNavaids = CyvoTor.DataBase.instance.closestNavaid(latitude, longitude).Where(n => util.distance(latitude, longitude, n.lat, n.lon) < 80).ToList();

			// Leave out the excluded idents.
			closestNavaids.RemoveAll(n => excludedIdents.Contains(n.ident));

			// Keeps at most 10 navaids. ProcessDirectory shows indexes 0 to 9: 2 on the first row
			// and 4 on each of the next two.
			if (closestNavaids.Count > 10) { closestNavaids.RemoveRange(10, closestNavaids.Count - 10); }

			// Compute bearing from the outline point to each navaid.
			double[] headings = new double[closestNavaids.Count];

			// Previously selected navaids.
			CyvoTor.Navaid previousFirst = firstNavaid.HasValue ? navaids[firstNavaid.Value] : null;
			CyvoTor.Navaid previousSecond = secondNavaid.HasValue ? navaids[secondNavaid.Value] : null;

			// Bearings are taken from the FMS outline point, not from the aircraft position used
			// for the 80 nm filter.
			for (int i = 0; i < closestNavaids.Count; i++) { headings[i] = util.trueBearing(outlineProfile[0], outlineProfile[1], closestNavaids[i].lat, closestNavaids[i].lon); }

			// Find best navaids with the less heading delta.
			double? bestDelta = null;
			int? firstIndex = null;
			int? secondIndex = null;

			// With fewer than two navaids no pair exists, both indices stay null, and CopyImage
			// then returns false.
			if (closestNavaids.Count > 1)
			{
				for (int i = 0; i < closestNavaids.Count; i++)
				{
					for (int j = i + 1; j < closestNavaids.Count; j++)
					{
						// Taking 90 from the angle between both headings makes the smallest delta belong to the pair
						// whose bearings from the outline point are closest to 90 degrees apart.
						// With the 10-navaid cap this checks at most 45 pairs.
						var deltaValue = Math.Abs(Math.Abs(util.headingDelta(headings[i], headings[j])) - 90);

						if (bestDelta == null || deltaValue < bestDelta.Value)
						{
							bestDelta = deltaValue;
							firstIndex = i;
							secondIndex = j;
						}
					}
				}
			}

			firstNavaid = firstIndex;
			secondNavaid = secondIndex;
			navaids = closestNavaids;

			CyvoTor.Navaid first = firstNavaid.HasValue ? navaids[firstNavaid.Value] : null;
			CyvoTor.Navaid second = secondNavaid.HasValue ? navaids[secondNavaid.Value] : null;

			// Both previous selections must differ from the new ones before a new random bearing
			// is drawn.
			bool changed = !ReferenceEquals(previousFirst, first) && !ReferenceEquals(previousSecond, second);

			if (firstNavaid != null && secondNavaid != null)
			{
				// Angle between the bearings to both navaids.
				double firstBearing = util.trueBearing(latitude, longitude, navaids[firstNavaid.Value].lat,
													navaids[firstNavaid.Value].lon);
				double secondBearing = util.trueBearing(latitude, longitude, navaids[secondNavaid.Value].lat,
													navaids[secondNavaid.Value].lon);
				double angle = util.headingDelta(firstBearing, secondBearing);

				// Multiply by cos of angle and add minimum spacing.
				outlineDistance = Math.Cos(angle * Math.PI / 180) * 0.1 + 0.04;

				// The bearing only changes when the pair changes, so the ND centre does not move
				// about on every 5-second update.
				if (changed) { outlineBearing = new Random().NextDouble() * 360; }
			}
		}
		#endregion follow

		#region Audio
		/// <summary>
		/// Sends out sound messages when needed.
		/// </summary>
		private void UpdateBeacons()
		{
			UpdateReceiver(RadioIDEnum.ADF1);
			UpdateReceiver(RadioIDEnum.ADF2);
			UpdateReceiver(RadioIDEnum.VOR1);
			UpdateReceiver(RadioIDEnum.VOR2);
			UpdateReceiver(RadioIDEnum.identify);
		}
		/// <summary>
		/// Changes distance into an audio attenuation factor.
		/// </summary>
		/// <param name="distance"></param>
		/// <param name="power"></param>
		/// <returns></returns>
		private double ComputeAttenuation(double distance, int power)
		{
			// Dist in nm, power in W
			// http://en.wikipedia.org/wiki/Inverse-square_law
			// 1852 m is a nm, multiply by power.
			double linkBudget = distance * 1852 * power * 4 * Math.PI / 299792458;
			// For example, 1 nm at 1 W gives about 7.76e-5 inside the log, which is about -82 dB.
			double attenuation = 20 * Math.Log10(linkBudget);
			return attenuation;
		}

		/// <summary>
		/// Update specified navigation receiver and send information to the audio engine.
		/// </summary>
		private void UpdateReceiver(RadioIDEnum radio)
		{
			DateTime later;

            // A receiver is skipped until its review time has passed. A missing entry means it is
            // due now, which is why CheckActivator only has to remove or clear entries.
            lock (reviewTimes) { if (reviewTimes.ContainsKey(radio) && DateTime.Now.CompareTo(reviewTimes[radio]) < 0) { return; } }

			// Get a beacon.
			BeldaLor.BeaconDescriptor beacon1 = BuildBeacon(0, radio, out later);

			BeldaLor.BeaconDescriptor beacon2 = BuildBeacon(1, radio, out later);

			BeldaLor.BeaconDescriptor beacon3 = BuildBeacon(2, radio, out later);

			// Wait.
			lock (reviewTimes) { reviewTimes[radio] = later; }

			// Tell the audio provider to do his job.
			if (beacon1 != null && beacon2 != null)
			{
				// Sent only when the first two channels produced a descriptor. beacon3 may still
				// be null in the array.
				AudioService.Instance.SetBeacons(new[] { beacon1, beacon2, beacon3 });
			}
		}

		/// <summary>
		/// Sets the radio volume based on radio frequency and distance and 
		/// updates "later", the beacon needs reviewing.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="radio"></param>
		/// <param name="later"></param>
		/// <returns></returns>
		private BeldaLor.BeaconDescriptor BuildBeacon(int index, RadioIDEnum radio, out DateTime later)
		{
			BeldaLor.BeaconDescriptor beacon;

			if (radio == RadioIDEnum.identify)
			{
				beacon = BuildMarkerBeacon(index, radio, out later);
			}
			else
			{
				beacon = BuildStationBeacon(index, radio, out later);
			}

			if (beacon == null) { return null; }

			var panel = PathTree.EditClient.communication.ASPs[index];

			beacon.volume = panel.LoadDrive(radio);
			// The beacon stays in the descriptor but is muted when master power is off or the
			// panel reports the receiver as not selected.
			beacon.enabled = PathTree.EditClient.electrical.masterPower && panel.UpdateSymbol(radio);
			beacon.channel = index;
			beacon.filterType = panel.filterType;
			beacon.clockSync = DateTime.Now;

			return beacon;
		}

		/// <summary>
		/// Produces the marker beacon descriptor.
		/// </summary>
		/// <param name="arm"></param>
		/// <param name="radio"></param>
		/// <param name="later"></param>
		/// <returns></returns>
		private BeldaLor.BeaconDescriptor BuildMarkerBeacon(int arm, RadioIDEnum radio, out DateTime later)
		{
			int reception;

			if (vor1Source != 0)
			{
				// Need to compute attenuation based on distance, from 50 to 100.
				double distance = util.distance(markerLatitude, markerLongitude, PathTree.EditClient.latitude, PathTree.EditClient.longitude);
				// Falls 2 points per 0.01 nm from the marker position. 0.1 nm gives 80, and 0.25
				// nm or more is clipped to 50.
				reception = (int)Math.Round(100 - distance * 200);

				// Clip to 50.
				if (reception < 50) { reception = 50; }
			}
			else
			{
				reception = 100;
			}

			// Tell when this beacon needs to be reviewed.
			later = DateTime.Now.AddSeconds(vor1Source != 0 ? 0.1 : 0.5);

			// Compose the beacon descriptor.
			return new BeldaLor.BeaconDescriptor
			{
				ident = vor1Source == 0 ? MenuItemDesigner.parentVersion :
						vor1Source == 1 ? NetworkConverter.AttachTemplate(682) :
						vor1Source == 2 ? NetworkConverter.AttachTemplate(80093) : NetworkConverter.AttachTemplate(80090),
				radio = radio,
				reception = reception
			};
		}

		/// <summary>
		/// Computes attenuation and production from stations.
		/// </summary>
		/// <param name="arm"></param>
		/// <param name="radio"></param>
		/// <param name="later"></param>
		/// <returns></returns>
		private BeldaLor.BeaconDescriptor BuildStationBeacon(int arm, RadioIDEnum radio, out DateTime later)
		{
			double nextLat = PathTree.EditClient.latitude;
			double nextLon = PathTree.EditClient.longitude;

			// Ident set on the receiver, if any.
			string ident = PathTree.EditClient.RemoveStream(radio);

			// The beacon type to build.
			BeaconTypeEnum beaconType;

			// Distance to the beacon.
			double distance, separation;

			// Lat, lon and elevation (ft) for station.
			double navLat = 0.0F;
			double navLon = 0.0F;
			double navElev = 0.0F;

			// Production quality.
			double production;

			// Default repeat rate.
			double reset = 2;

			// Closest navaid on the tuned frequency.
			CyvoTor.Navaid beaconStation = CyvoTor.DataBase.instance.closestNavaid(float.Parse(PathTree.EditClient.SaveDirectory(radio)),
														nextLat, nextLon);

			// With no ident and no station there is nothing to play, but the receiver is still
			// reviewed again after the default 2 s.
			if (ident == null && beaconStation == null)
			{
				// Refresh regularly anyway.
				later = DateTime.Now.AddSeconds(reset);
				return null;
			}

			if (beaconStation != null)
			{
				navLat = beaconStation.lat;
				navLon = beaconStation.lon;
				navElev = beaconStation.elevation;
			}

			if (ident == null)
			{
				// beaconStation cannot be null here, because the case where both are null has
				// already returned.
				ident = beaconStation.ident;

				if (radio == RadioIDEnum.VOR1 || radio == RadioIDEnum.VOR2) { beaconType = BeaconTypeEnum.ils; }
				else { beaconType = BeaconTypeEnum.ndbIdent; }
			}
			else
			{
				if (radio == RadioIDEnum.ADF1 || radio == RadioIDEnum.ADF2) { beaconType = BeaconTypeEnum.ndbIdent; }
				else
				{
					bool[] state = PathTree.EditClient.AttachMenu(radio == RadioIDEnum.VOR1 ? 1 : 2);
					beaconType = state[2] == true ? BeaconTypeEnum.mlsIdent : BeaconTypeEnum.ils;
				}

				if (beaconType == BeaconTypeEnum.mlsIdent)
				{
					// The mlsIdent position comes from the GPS data array, elements 6 and 7, and
					// replaces any database station position.
					double[] dataGPS = PathTree.EditClient.SelectControl(radio == RadioIDEnum.VOR1 ? 0 : 1);
					navLat = dataGPS[6];
					navLon = dataGPS[7];
					navElev = 0;
				}
			}

			distance = util.distance(navLat, navLon, nextLat, nextLon);

			// Vertical distance in nm.
			double vertical = (PathTree.EditClient.altitude - navElev) * 0.000164579;

			separation = Math.Sqrt(distance * distance + vertical * vertical);

			// Angle above station.
			double elevation = Math.Atan2(vertical, distance) * 180 / Math.PI;

			switch (beaconType)
			{
				default:
					production = 100;
					break;

				case BeaconTypeEnum.ils:
					// Falls from 100 to 0 over about 91 nm of slant distance.
					production = 100 - 1.098901098901099 * separation;
					break;

				case BeaconTypeEnum.ndbIdent:
					// Stays at 100 up to 70 nm of slant distance after clamping. For example, 140
					// nm gives 50.
					production = 7000 / separation;
					break;
			}

			// Above 50 degrees of elevation, this overrides the distance value and falls to 0 at
			// 80 degrees. For example, 65 degrees gives 50.
			if (beaconType == BeaconTypeEnum.ils && elevation > 50)
			{
				double maxElevation = 30.0F;
				production = 100 - 100 * (elevation - 50) / maxElevation;
				reset = 0.1;
			}

			if (beaconType == BeaconTypeEnum.ils)
			{
				double alti = PathTree.EditClient.getRadioAlt;

				if (alti < 200)
				{
					reset = 0.1;
					// Scales from 0.2 at 0 ft to 1.0 at 200 ft radio altitude. For example, 100 ft
					// gives 0.6.
					production *= 0.2 + (alti / 200) * 0.8;
				}
			}

			// Clamps reception to 0 to 100 before the integer cast.
			if (production < 0) { production = 0; }
			else if (production > 100) { production = 100; }

			// Tell when this beacon needs to be reviewed.
			later = DateTime.Now.AddSeconds(reset);

			return new BeldaLor.BeaconDescriptor
			{
				ident = ident,
				radio = radio,
				reception = (int)production
			};
		}

		/// <summary>
		/// Produces the display line for a navigation receiver.
		/// </summary>
		/// <param name="arm"></param>
		/// <returns></returns>
		private displayOption BuildArmDisplay(int arm)
		{
			bool[] state = PathTree.EditClient.AttachMenu(arm + 1);

			string message = state[2] ? NetworkConverter.AttachTemplate(80105) : NetworkConverter.AttachTemplate(80096);

			message = ComponentInfo.DisableDisk(message, arm == 0 ? NetworkConverter.AttachTemplate(50152) : NetworkConverter.AttachTemplate(36848));

			if (arm == 0) { message = ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(80114), message); }
			else { message = ComponentInfo.DisableDisk(message, NetworkConverter.AttachTemplate(80114)); }

			string ident = PathTree.EditClient.HideDevice(arm);

			string runway = "";

			if (ident != null)
			{
				string[] strings = ident.Split();

				// The runway part is used only when the ident has exactly two words and the first
				// state flag is set. Otherwise it stays empty but is still padded to 4.
				if (strings.Length == 2 && state[0]) { runway = strings[1]; }

				runway = WindowFactory.DisableDisk(runway.PadRight(4), NetworkConverter.AttachTemplate(80119), strings[0]);
			}

			return new displayOption(runway, message, MenuItemDesigner.parentVersion);

		}

		/// <summary>
		/// Returns an ident or frequency for a given beacon.
		/// </summary>
		/// <param name="beacon"></param>
		/// <returns></returns>
		private string FormatNavaid(int beacon)
		{
			// Nothing to show.
			if (navaids == null || beacon >= navaids.Count) { return ""; }

			// Return the ident and frequency as a string.
			string value = ComponentInfo.DisableDisk(navaids[beacon].ident.PadRight(5), navaids[beacon].freqString);

			// Marks the two navaids picked by ToggleProject.
			if (beacon == firstNavaid || beacon == secondNavaid) { value = WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(72917), value, NetworkConverter.AttachTemplate(72924)); }

			return value;
		}
		#endregion audio

		#region Navaids

		/// <summary>
		/// Determines where the center of the ND points to.
		/// </summary>
		/// <param name="latitude"></param>
		/// <param name="longitude"></param>
		public void EditPane(out double? latitude, out double? longitude)
		{
			// Without a selected pair both outputs are null, so the ND centre is not offset.
			if (!CopyImage()) { latitude = longitude = null; return; }

			double lat = PathTree.EditClient.latitude;
			double lon = PathTree.EditClient.longitude;

			util.translate(lat, lon, outlineBearing, outlineDistance, out lat, out lon);

			latitude = lat;
			longitude = lon;
		}

		/// <summary>
		/// Determines if outline.
		/// </summary>
		public bool CopyImage() { return firstNavaid.HasValue && secondNavaid != null; }

		/// <summary>
		/// Returns the display lines for the navigation receivers.
		/// </summary>
		/// <param name="nav"></param>
		/// <param name="frequency"></param>
		public void ProcessDirectory(out displayOption[] nav, out displayOption[] frequency)
		{
			PathTree tree = PathTree.EditClient;

			nav = new displayOption[5];
			frequency = new displayOption[5];

			// Treat the arm displays.
			nav[0] = BuildArmDisplay(0);
			frequency[0] = BuildArmDisplay(1);

			// Number of working GPS receivers.
			int fmsPoints = tree.navigation.gps.Count(g => !g.failed);

			// Number of IRS units with a position.
			int irsPoints = tree.navigation.adirs.irs.Count(x => x.hasPosition);

			if (fmsPoints > 0) { nav[4] = new displayOption(ReferenceTable.DisableDisk(NetworkConverter.AttachTemplate(80136), fmsPoints, NetworkConverter.AttachTemplate(80151)), MenuItemDesigner.parentVersion); }

			if (irsPoints > 0) { frequency[4] = new displayOption(ReferenceTable.DisableDisk(NetworkConverter.AttachTemplate(80154), irsPoints, NetworkConverter.AttachTemplate(80165)), MenuItemDesigner.parentVersion); }

			// NAV1, NAV2 and ADF
			int index = 0;

			for (int i = 0; i < 3; i++)
			{
				// index advances in every FormatNavaid call, in order m1, m2, nav, frequency. Row
				// 0 uses two indexes and rows 1 and 2 use four each.
				string m1 = i == 0 ? NetworkConverter.AttachTemplate(80188) : WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(80172), FormatNavaid(index++), NetworkConverter.AttachTemplate(80179));
				string m2 = i == 0 ? NetworkConverter.AttachTemplate(80203) : WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(80172), FormatNavaid(index++), NetworkConverter.AttachTemplate(80179));

				nav[i + 1] = new displayOption(FormatNavaid(index++), m1, MenuItemDesigner.parentVersion);
				frequency[i + 1] = new displayOption(FormatNavaid(index++), m2, MenuItemDesigner.parentVersion);
			}
		}

		#endregion navaids
		#endregion

		#region Event Handlers

		private void OnVor1Changed()
		{
			CheckActivator(RadioIDEnum.VOR1);
		}

		private void OnVor2Changed()
		{
			CheckActivator(RadioIDEnum.VOR2);
		}

		private void OnAdf1Changed()
		{
			CheckActivator(RadioIDEnum.ADF1);
		}

		private void OnAdf2Changed()
		{
			CheckActivator(RadioIDEnum.ADF2);
		}

		#endregion

		#region Fields

		private DateTime nextOutlineUpdate = DateTime.Now;

		// Time at which each receiver's beacon is reviewed.
		private readonly Dictionary<RadioIDEnum, DateTime> reviewTimes = new Dictionary<RadioIDEnum, DateTime>();

		// Index of the first selected navaid.
		private int? firstNavaid;

		// Index of the second selected navaid.
		private int? secondNavaid;

		// Navaids considered for the outline.
		private List<CyvoTor.Navaid> navaids;

		// Offset of the ND center.
		private double outlineBearing;
		private double outlineDistance;

		// Last VOR1 source.
		private int vor1Source;

		// Marker position.
		private double markerLatitude;
		private double markerLongitude;

		#endregion

	}
}
