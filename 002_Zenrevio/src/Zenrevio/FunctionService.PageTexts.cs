/*
 * Turns navaid, waypoint, airport, route, performance, wind and clock data into short display
 * strings, one method per field or family of fields. Data comes from the database singletons, the
 * keywordsMap field and PathTree.EditClient. Most methods return null when the data is missing, so
 * the caller can leave the field blank. Key-driven methods pick one field by exact string
 * comparison. The indexed methods parse the number from a key shaped like "...[n]". SortSymbol and
 * FormatTextFile are shared formatters behind the speed-mode and direct-to lines.
 */
using System;
using System.Linq;
using CyvoTor;
using BeldaLor;

namespace ZenreVio
{
	internal sealed partial class FunctionService : ObdeTro.ICDUGlobal, PaneEditor
	{
		/// <summary>
		/// The id must parse as an integer, or int.Parse throws before the lookup. An unknown
		/// navaid or an unrecognised key returns null.
		/// </summary>
		internal string RemoveLine(string key, string id)
		{
			CyvoTor.Navaid navaid = DataBase.instance.getNavaid(int.Parse(id));
			if (navaid == null)
			{
				return null;
			}
			if (key.Equals("DES-NAV"))
			{
				return navaid.ident;
			}
			if (key.Equals("DES-NAV-LAT"))
			{
				return navaid.lat.ToString();
			}
			if (key.Equals("DES-NAV-LONG"))
			{
				return "W" + navaid.lon;
			}
			if (key.Equals("DES-NAV-FREQ"))
			{
				// Three integer digits and two decimals: 113.9 gives "113.90" and 8.5 gives
				// "008.50".
				return string.Format("{0:000.00}", navaid.freq);
			}
			if (key.Equals("DES-NAV-ELEVATION"))
			{
				return navaid.elevation + "ft";
			}
			if (key.Equals("DES-NAV-VAR"))
			{
				// A positive variation is labelled W and anything else E, followed by the
				// magnitude: -3.5 gives "E3.5°" and 0 gives "E0°".
				float variation = MagDec.instance.magVar(navaid.lat, navaid.lon);
				return string.Format("{0}{1}°", (variation > 0f) ? "W" : "E", Math.Abs(variation));
			}
			return null;
		}

		/// <summary>
		/// Takes the first waypoint matching the ident. If none matches, it falls back to the
		/// syncObject field, so the fields may describe that object instead.
		/// </summary>
		internal string ToggleDevice(string key, string ident)
		{
			Waypoint waypoint = DataBase.instance.getWaypoint(ident, true).FirstOrDefault<Waypoint>();
			if (waypoint == null)
			{
				waypoint = this.syncObject;
			}
			if (waypoint == null)
			{
				return null;
			}
			if (key.Equals("WPT-LAT"))
			{
				// An unset (NaN) coordinate shows as blank rather than "NaN".
				if (!double.IsNaN(waypoint.lat))
				{
					return waypoint.lat.ToString();
				}
				return null;
			}
			else if (key.Equals("WPT-LONG"))
			{
				if (!double.IsNaN(waypoint.lon))
				{
					return waypoint.lon.ToString();
				}
				return null;
			}
			else if (key.Equals("WPT-VAR"))
			{
				float variation = MagDec.instance.magVar(waypoint.lat, waypoint.lon);
				return string.Format("{0}{1}°", (variation > 0f) ? "W" : "E", Math.Abs(variation));
			}
			else if (key.Equals("WPT-VIA"))
			{
				// VIA and RAD read syncObject directly, whichever waypoint was found above.
				if (this.syncObject == null || this.syncObject.refIdent == null)
				{
					return null;
				}
				return DataBase.instance.getWaypoint(this.syncObject.refIdent.Value).name;
			}
			else
			{
				if (!key.Equals("WPT-RAD"))
				{
					return null;
				}
				if (this.syncObject == null || this.syncObject.rad == null)
				{
					return null;
				}
				// A radial of 90 and a distance of 12 give "90° and 12nm".
				return string.Concat(new string[]
				{
					this.syncObject.rad.Value.ToString(),
					"° and ",
					this.syncObject.dist.ToString(),
					"nm"
				});
			}
		}

		internal string SplitPane(string key, string icao)
		{
			// An unknown ICAO code or an unrecognised key returns null.
			CyvoTor.Airport airport = CyvoTor.Airport.getByIcao(icao);
			if (airport == null)
			{
				return null;
			}
			if (key.Equals("ARPT-LAT"))
			{
				return airport.lat.ToString();
			}
			if (key.Equals("ARPT-LONG"))
			{
				return "W" + airport.lon.ToString();
			}
			if (key.Equals("ARPT-ELEVATION"))
			{
				// Elevation comes from the airport's first start position and is null when the
				// airport has none. Math.Round rounds halves to even, so 12.5 gives "12ft" and
				// 12.6 gives "13ft".
				StartPosition startPosition = airport.startPositions.FirstOrDefault<StartPosition>();
				if (startPosition == null)
				{
					return null;
				}
				return string.Format("{0}ft", Math.Round((double)startPosition.elevation));
			}
			else
			{
				if (!key.Equals("ARPT-VAR"))
				{
					return null;
				}
				float variation = MagDec.instance.magVar(airport.lat, airport.lon);
				return string.Format("{0}{1}°", (variation > 0f) ? "W" : "E", Math.Abs(variation));
			}
		}

		/// <summary>
		/// Both outputs must be present, otherwise null. A speed of 250 and Mach 0.78 give
		/// "250kts/M0.78". The leg index is passed straight through to the lookup.
		/// </summary>
		internal string PublishFunction(int? legIndex)
		{
			double? speed;
			double? mach;
			PathTree.EditClient.navigation.PrintDirectory(out speed, out mach, legIndex);
			if (speed != null)
			{
				if (mach != null)
				{
					return speed.Value + "kts/M" + mach.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Same as the overload above but without a leg index.
		/// </summary>
		internal string PublishFunction()
		{
			double? speed;
			double? mach;
			PathTree.EditClient.navigation.PrintDirectory(out speed, out mach);
			if (speed != null)
			{
				if (mach != null)
				{
					return speed.Value + "kts/M" + mach.Value;
				}
			}
			return null;
		}

		internal string EnableVector()
		{
			return Math.Round(PathTree.EditClient.groundSpeedKTS).ToString();
		}

		internal string CopyRegistry()
		{
			return this.EnableVector();
		}

		/// <summary>
		/// The starting value is also the result for keys that match no button. Each recognised key
		/// selects a thrust limit, and the default-climb key uses the current climb derate.
		/// </summary>
		internal string InsertToolbar(string key)
		{
			float[] value = BitmapAttribute.parentVersion;
			if (key.Equals("CLMB-BUTTON"))
			{
				value = this.keywordsMap.TestPane(ObdeTro.ThrustLimitEnum.CLIMB);
			}
			else if (key.Equals("CRUISE-BUTTON"))
			{
				value = this.keywordsMap.TestPane(ObdeTro.ThrustLimitEnum.CRUISE);
			}
			else if (key.Equals("DIRECT-BUTTON"))
			{
				value = this.keywordsMap.TestPane(ObdeTro.ThrustLimitEnum.DIRECT);
			}
			else if (key.Equals("DEFAULT-CLMB-1-BUTTON"))
			{
				value = this.keywordsMap.TestPane(this.keywordsMap.climbDerate);
			}
			else if (key.Equals("TOGA-BUTTON"))
			{
				value = this.keywordsMap.TestPane(ObdeTro.ThrustLimitEnum.TOGA);
			}
			if (value != null)
			{
				// value[0] and value[1] are joined with a slash and an "IAS/MACH" suffix when
				// PathTree.firstLine is set, and run together otherwise.
				return string.Format(PathTree.firstLine ? "{0}/{1} IAS/MACH" : "{0}{1}", value[0], value[1]);
			}
			return null;
		}

		internal string ExitForm(bool climb)
		{
			// Before cutback with a nonzero third V-speed, the line shows that speed plus 20 with
			// the restore altitude. A speed of 150 gives "170 / FL…", because the two integers add
			// before the string concatenation.
			if (this.keywordsMap.beforeCutback && this.keywordsMap.vSpeeds != null && this.keywordsMap.vSpeeds[2] != 0)
			{
				return this.keywordsMap.vSpeeds[2] + 20 + " / FL" + this.DisconnectMenu(this.keywordsMap.restoreAlt);
			}
			// Climb and descent read their selected speed from different sources. With no speed,
			// the text falls back to MenuItemDesigner.parentVersion.
			int? speed = climb ? this.keywordsMap.SortDevice() : this.keywordsMap.ShowCommand();
			string speedText = (speed != null) ? (speed.Value + "kts") : MenuItemDesigner.parentVersion;
			// Descent shows its own speed text whenever there is one, without looking at leg
			// constraints.
			if (!climb && speedText != null)
			{
				return speedText;
			}
			// Looks up the next leg with a speed constraint on the active route.
			int? legIndex = this.keywordsMap.vnavDesSpeed(1, this.keywordsMap.routes[0].ToggleProject, climb);
			if (legIndex != null)
			{
				Leg leg = this.keywordsMap.routes[0].ToggleProject.namesInitialized[legIndex.Value];
				// The leg's speed wins when no speed is selected or the selected one is not lower.
				// Selected 280 against a 250 constraint gives "250kts / FIX"; selected 240 gives
				// "240kts".
				if (speed == null || speed >= leg.speed.Value)
				{
					return leg.speed.Value + "kts / " + leg.displayString;
				}
				return speedText;
			}
			else
			{
				if (speedText != null)
				{
					return speedText;
				}
				// With no constraining leg, the default restriction is used, taking the modified
				// copy when its flag is set. Index 0 is the speed and index 1 the altitude.
				int[] restriction = climb ? (this.keywordsMap.defaultSpeedRestrictionClimbMod ? this.keywordsMap.modDefaultSpeedRestrictionClimb : this.keywordsMap.defaultSpeedRestrictionClimb) : (this.keywordsMap.defaultSpeedRestrictionDesMod ? this.keywordsMap.modDefaultSpeedRestrictionDes : this.keywordsMap.defaultSpeedRestrictionDes);
				if (restriction == null)
				{
					return null;
				}
				// In climb, once the current altitude is above the restriction altitude, the
				// restriction no longer applies and nothing is shown.
				if (climb && this.keywordsMap.ToggleAddin() > restriction[1])
				{
					return null;
				}
				return restriction[0] + "kts / " + this.DisconnectMenu(restriction[1]);
			}
		}

		/// <summary>
		/// Distance to the target leg is the straight distance from the current position to leg 1,
		/// plus the stored distance of every leg from 2 up to legIndex. Being 10nm from leg 1, with
		/// legs 2 and 3 at 20 and 30nm and legIndex 3, gives "DIST 60nm".
		/// </summary>
		private string FormatTextFile(int legIndex)
		{
			double[] position = this.keywordsMap.RemoveOutline();
			OptionsCollection.PluginEditor route = this.keywordsMap.routes[0].ToggleProject;
			// With one leg or none there is no leg 1 to measure to.
			if (route.namesInitialized.Count <= 1)
			{
				return null;
			}
			double distance = BeldaLor.util.distance(route.namesInitialized[1]._calc_Lat, route.namesInitialized[1]._calc_Lon, position[0], position[1]);
			Leg leg = route.namesInitialized[legIndex];
			for (int i = 2; i <= legIndex; i++)
			{
				distance += route.namesInitialized[i].distance;
			}
			return string.Concat(new string[]
			{
				"DIR ",
				leg.displayString,
				" / TIME ",
				leg.ETAStringLong,
				" / DIST ",
				Math.Round(distance).ToString(),
				"nm"
			});
		}

		internal string UpdateToolbar(bool climb)
		{
			// Shows the next altitude-constraint leg for the chosen phase and its VNAV constraint
			// text. It is null when there is none.
			int? legIndex = this.keywordsMap.nextAltConstraintLegIndex(this.keywordsMap.routes[0].ToggleProject, climb);
			if (legIndex == null)
			{
				return null;
			}
			Leg leg = this.keywordsMap.routes[0].ToggleProject.namesInitialized[legIndex.Value];
			bool flag;
			return "VIA " + leg.displayString + " CLB/DES TO " + leg.vnavString(false, new int?(0), out flag);
		}

		internal string CloseSelection(bool climb)
		{
			// In descent outside go-around, the line describes top of descent and needs both its
			// distance and its ETA.
			if (!climb && this.keywordsMap.vnavState != ObdeTro.FlightPhaseEnum.GO_AROUND)
			{
				if (this.keywordsMap.milesToTOD == null || this.keywordsMap.etaTOD == null)
				{
					return null;
				}
				return "CDU TOD / TIME " + Leg.FormatETAStringLong(this.keywordsMap.etaTOD.Value) + " / DIST " + Math.Round(this.keywordsMap.milesToTOD.Value) + "nm";
			}
			else
			{
				int? legIndex = this.keywordsMap.nextAltConstraintLegIndex(this.keywordsMap.routes[0].ToggleProject, climb);
				if (legIndex == null)
				{
					// If no constraint leg is left, only climb has a fallback: top of climb at the
					// cruise level held in viewPerfInit.dataAvailable. Go-around falls to null.
					if (!climb)
					{
						return null;
					}
					if (this.keywordsMap.milesToTOC != null && this.keywordsMap.etaTOC != null)
					{
						return "DIR " + this.DisconnectMenu(this.keywordsMap.viewPerfInit.dataAvailable) + " / TIME " + Leg.FormatETAStringLong(this.keywordsMap.etaTOC.Value) + " / DIST " + Math.Round(this.keywordsMap.milesToTOC.Value) + "nm";
					}
					return null;
				}
				else
				{
					return this.FormatTextFile(legIndex.Value);
				}
			}
		}

		/// <summary>
		/// Index 0 is the speed and index 1 the Mach part. A zero in either shows "MACH" in its
		/// place, and the first check wins when both are zero. Otherwise the second value is
		/// printed as is when speedInMach is set, and with an "M" prefix and two decimals when it
		/// is not.
		/// </summary>
		internal string SortSymbol(int[] speeds)
		{
			if (speeds == null)
			{
				return null;
			}
			if (speeds[0] == 0)
			{
				return "MACH / " + speeds[1];
			}
			if (speeds[1] == 0)
			{
				return speeds[0] + " / MACH";
			}
			return string.Format(this.keywordsMap.speedInMach ? "{0} / {1}" : "{0} / M{1:0.00}", speeds[0], speeds[1]);
		}

		/// <summary>
		/// Uses the stored descent-mode speeds, or computes them when none are set.
		/// </summary>
		internal string AllocateConnection()
		{
			int[] speeds = this.keywordsMap.getModeSpeeds(ObdeTro.FlightPhaseEnum.DESCENT);
			if (speeds == null)
			{
				speeds = this.keywordsMap.ResolveDescendMode(true);
			}
			return this.SortSymbol(speeds);
		}

		/// <summary>
		/// Uses the stored approach-mode speeds, falling back to the optimum cruise speeds.
		/// </summary>
		internal string ProcessToolbar()
		{
			int[] speeds = this.keywordsMap.getModeSpeeds(ObdeTro.FlightPhaseEnum.APPROACH);
			if (speeds == null)
			{
				speeds = this.keywordsMap.optimumCruiseSpeeds(true);
			}
			return this.SortSymbol(speeds);
		}

		/// <summary>
		/// Uses the stored go-around-mode speeds, falling back to the climb min/max calculation.
		/// </summary>
		internal string DeploySymbol()
		{
			int[] speeds = this.keywordsMap.getModeSpeeds(ObdeTro.FlightPhaseEnum.GO_AROUND);
			if (speeds == null)
			{
				speeds = this.keywordsMap.calcMinMaxClimb(true);
			}
			return this.SortSymbol(speeds);
		}

		internal string DeletePath()
		{
			// A zero cruise level means there is nothing to show.
			if (this.keywordsMap.viewPerfInit.dataAvailable == 0)
			{
				return null;
			}
			string text = this.DisconnectMenu(this.keywordsMap.viewPerfInit.dataAvailable);
			BeldaLor.Weight? weight = this.keywordsMap.ToggleStub();
			if (weight != null)
			{
				BeldaLor.Weight? currentWeight = this.keywordsMap.ToggleStub();
				// The selected value overrides the first limit, and both are shown in hundreds by
				// integer division: 35000 and 41000 give "/350/410".
				int[] limits = PackageDictionary.EnablePath(currentWeight.Value);
				int? selected = this.keywordsMap.EnableVector();
				int? value = (selected != null) ? selected : new int?(limits[0]);
				text = text + "/" + string.Format("{0}/{1}", value / 100, limits[1] / 100);
			}
			return text;
		}

		internal string TestTreeNode()
		{
			double? fuel = this.keywordsMap.QuoteCommand();
			if (fuel == null)
			{
				return null;
			}
			// The rounded fuel value picks the wording. Zero gives "HOLD", and -1200.4 gives
			// "1200lbs remaining at destination" with the sign dropped.
			double rounded = Math.Round(fuel.Value);
			if (rounded == 0.0)
			{
				return "HOLD";
			}
			if (rounded < 0.0)
			{
				return -rounded + "lbs remaining at destination";
			}
			return rounded + "lbs extra at destination";
		}

		internal string TestPartition()
		{
			double latitude;
			double longitude;
			int altitude;
			string fix = this.keywordsMap.getTargetWaypoint(out latitude, out longitude, out altitude);
			double wind = Math.Abs(PathTree.EditClient.FindDeployment);
			string windText;
			// An undefined wind leaves the wind part empty.
			if (!double.IsNaN(wind))
			{
				windText = string.Format("(WIND {0})", wind);
			}
			else
			{
				windText = "";
			}
			// Without a target fix, only the "TO" prefix and wind are shown.
			if (fix == null)
			{
				return string.Format("TO {0}", windText);
			}
			double[] position = this.keywordsMap.RemoveOutline();
			double distance = BeldaLor.util.distance(latitude, longitude, position[0], position[1]);
			// A positive difference means the current altitude is above the fix.
			double altitudeDifference = (double)(this.keywordsMap.ToggleAddin() - altitude);
			// nextLock cancels out of the rate, which reduces to ground speed × altitude
			// difference ÷ distance ÷ 60. At 300kts, 6000ft above a fix 20nm away, this gives
			// 1500.
			double gradient = altitudeDifference / (distance * PackageDictionary.nextLock);
			double angle = Math.Atan2(altitudeDifference, distance * PackageDictionary.nextLock) * 180.0 / 3.141592653589793;
			double rate = PathTree.EditClient.groundSpeedKTS * PackageDictionary.nextLock * gradient / 60.0;
			// Only the upper end is capped. A zero distance with a positive difference gives an
			// infinite rate that ends up at 9999.
			if (rate > 9999.0)
			{
				rate = 9999.0;
			}
			// Fixed widths of 4 and 5 characters keep the angle and rate columns aligned.
			string angleText = string.Format("{0}°", angle).PadLeft(4);
			string rateText = Math.Round(rate).ToString().PadLeft(5);
			return windText + angleText + rateText;
		}

		internal string SearchFile()
		{
			double latitude;
			double longitude;
			int altitude;
			string fix = this.keywordsMap.getTargetWaypoint(out latitude, out longitude, out altitude);
			if (fix == null)
			{
				return null;
			}
			return fix + "/ FL" + this.DisconnectMenu(altitude);
		}

		internal string ListBuilder()
		{
			// Returns an empty string rather than null when no efficiency is available. A value of
			// 97.26 gives "97.3% EFF".
			double? efficiency = PathTree.EditClient.navigation.ChangeStore();
			if (efficiency == null)
			{
				return "";
			}
			return string.Format("{0:0.0}% EFF", efficiency);
		}

		internal string CheckDatabase()
		{
			double[] position = this.keywordsMap.RemoveOutline();
			try
			{
				// Measures the current position against the track line through
				// PathTree.EditClient's latitude, longitude and true track. The value keeps its
				// sign after the letter: -1.24 gives "XTK L -1.2nm".
				double error = BeldaLor.util.crossTrackError(position[0], position[1], PathTree.EditClient.trueTrack, PathTree.EditClient.latitude, PathTree.EditClient.longitude);
				return string.Format("XTK {0} {1:0.0}nm", (error < 0.0) ? "L" : ((error > 0.0) ? "R" : string.Empty), error);
			}
			catch
			{
			}
			// Any exception from the calculation yields an empty string.
			return "";
		}

		internal string NavigateMethod()
		{
			int? result = this.keywordsMap.Vnav.EditRegistry();
			if (result != null)
			{
				return result.ToString();
			}
			return null;
		}

		internal string ConnectPackage()
		{
			WindVector windVector = PathTree.EditClient.DisconnectMenu();
			if (windVector == null)
			{
				return null;
			}
			// The component is taken against PathTree.EditClient.GenerateFile and rounded to whole
			// knots.
			return string.Format("HeadWind {0}kts", Math.Round(windVector.headWind(PathTree.EditClient.GenerateFile)));
		}

		internal string DeployServer()
		{
			WindVector windVector = PathTree.EditClient.DisconnectMenu();
			if (windVector == null)
			{
				return null;
			}
			double crossWind = Math.Round(windVector.crossWind(PathTree.EditClient.GenerateFile));
			// A negative crosswind is labelled R and a positive one L, with the magnitude after:
			// -7.6 gives "RCrossWind 8kts". Zero has no letter.
			return ((crossWind == 0.0) ? "" : ((crossWind < 0.0) ? "R" : "L")) + string.Format("CrossWind {0}kts", Math.Abs(crossWind));
		}

		internal string SplitBuilder()
		{
			WindVector windVector = PathTree.EditClient.DisconnectMenu();
			if (windVector == null)
			{
				return null;
			}
			return windVector.ToString() + "degreeT";
		}

		internal string ToggleStub()
		{
			double target = PathTree.EditClient.InsertDisk;
			// The optimum level is looked up at the current altitude truncated to an integer. A
			// target of 37000 against 35000 gives "37000ft Step +2000ft", and equal values give
			// "+0ft".
			double optimum = PackageDictionary.ConnectCommand((int)PathTree.EditClient.altitude);
			double difference = target - optimum;
			string sign = (difference < 0.0) ? "-" : "+";
			return string.Format("{0}ft Step {1}{2}ft", new object[]
			{
				target,
				sign,
				Math.Abs(difference)
			});
		}

		internal string DisableBuilder(string key)
		{
			// Forwards to the two-argument overload with null as the first argument.
			return this.DisableBuilder((string)null, key);
		}

		internal string ReplaceSolution()
		{
			if (this.keywordsMap.routes[0].ToggleProject == null)
			{
				return null;
			}
			// Uses the first leg flagged as vectors. The line is null without such a leg, its fuel
			// value, or a destination.
			Leg leg = this.keywordsMap.routes[0].ToggleProject.namesInitialized.FirstOrDefault((Leg x) => x.isVectors);
			string destination = this.keywordsMap.routes[0].NavigateConnection;
			if (leg == null || leg._fuel == null || destination == null)
			{
				return null;
			}
			// The converted fuel is divided by 1000: 4500 gives "DEST/EFOB 4.5kg".
			return string.Format("{0}/EFOB {1}kg", destination, OptionsOptions.DetachPciture.GenerateStream(leg._fuel.Value) / 1000.0);
		}

		internal string UnregisterPackage(string key)
		{
			// The key must contain '[' and end with ']'. "FIX[3]" leaves "3]", and dropping the
			// last character gives 3.
			key = key.Split(new char[]
			{
				'['
			})[1];
			int index = int.Parse(key.Substring(0, key.Length - 1));
			// The index is 1-based, so it may equal the count. Anything larger returns null.
			if (this.keywordsMap.CDUFixes == null || index > this.keywordsMap.CDUFixes.Count<SolutionSet>())
			{
				return null;
			}
			SolutionSet solutionSet = this.keywordsMap.CDUFixes[index - 1];
			if (solutionSet == null)
			{
				return null;
			}
			return solutionSet.SortDeployment();
		}

		internal string ToggleAddin(string key)
		{
			key = key.Split(new char[]
			{
				'['
			})[1];
			int index = int.Parse(key.Substring(0, key.Length - 1));
			// The index is 0-based and split into groups of three: 7 gives column 2, row 1.
			int column = index / 3;
			int row = index % 3;
			return this.keywordsMap.routes[0].FormatProject(column, row);
		}

		internal string CleanAction(string key)
		{
			key = key.Split(new char[]
			{
				'['
			})[1];
			int index = int.Parse(key.Substring(0, key.Length - 1));
			// Same split as above, 7 giving column 2, row 1.
			int column = index / 3;
			int row = index % 3;
			int? temperature;
			double? distance;
			this.keywordsMap.routes[0].SortMethod(column, row, out temperature, out distance);
			if (temperature == null)
			{
				return null;
			}
			string distanceText = BeldaLor.util.formatDistance(distance.Value);
			string temperatureText = this.DisconnectMenu(temperature.Value);
			// The distance is padded right to 3 and the temperature left to 6, forming two
			// columns.
			return distanceText.PadRight(3) + temperatureText.PadLeft(6);
		}

		internal string InsertDatabase(string key)
		{
			key = key.Split(new char[]
			{
				'['
			})[1];
			// The key's number is 1-based here and is shifted to a 0-based waypoint index.
			int waypoint = int.Parse(key.Substring(0, key.Length - 1)) - 1;
			int? temperature;
			double? distance;
			this.keywordsMap.routes[0].FormatAction(waypoint, out temperature, out distance);
			if (temperature == null)
			{
				return null;
			}
			string distanceText = BeldaLor.util.formatDistance(distance.Value);
			string temperatureText = this.DisconnectMenu(temperature.Value);
			return distanceText.PadRight(3) + temperatureText.PadLeft(6);
		}

		internal string CloneToolbox(string key)
		{
			key = key.Split(new char[]
			{
				'['
			})[1];
			// Converted from the key's 1-based number to a 0-based waypoint index, as above.
			int waypoint = int.Parse(key.Substring(0, key.Length - 1)) - 1;
			return this.keywordsMap.routes[0].LoadDatabase(waypoint);
		}

		internal string NavigateWindow()
		{
			DateTime dateTime = PathTree.EditClient.currentTime();
			// Hour, minute and second, two digits each: 14:32:45 gives "UTC 14.32.45".
			return "UTC " + string.Format("{0:00}.{1:00}.{2:00}", dateTime.Hour, dateTime.Minute, dateTime.Second);
		}

		internal string IncreaseDirectory()
		{
			DateTime dateTime = PathTree.EditClient.currentTime();
			// Hours, minutes and tenths of a minute, then month and day: 14:32:45 on 7 March gives
			// "UTC 1432.7  3/7".
			return string.Format("UTC {0:00}{1:00}.{2}  {3}/{4}", new object[]
			{
				dateTime.Hour,
				dateTime.Minute,
				dateTime.Second / 6,
				dateTime.Month,
				dateTime.Day
			});
		}

		internal string BuildProcess()
		{
			int? result = this.keywordsMap.Vnav.EditRegistry();
			// Needs a top-of-descent ETA, active performance init, an active route and a value
			// from the VNAV lookup.
			if (this.keywordsMap.etaTOD != null && this.keywordsMap.perfInitActive && this.keywordsMap.routes[0].active && result != null)
			{
				OptionsCollection.PluginEditor route = PathTree.EditClient.navigation.fms.routes[0].ToggleProject;
				// Takes the last leg that is not vectors, or the final leg if every leg is
				// vectors.
				Leg leg = route.namesInitialized.LastOrDefault((Leg x) => !x.isVectors) ?? route.namesInitialized[route.namesInitialized.Count - 1];
				if (leg.ETA == null)
				{
					return null;
				}
				double minutes = leg.ETA.Value.Subtract(this.keywordsMap.etaTOD.Value).TotalMinutes;
				// The interval is floored at one minute, so an arrival 30 seconds after top of
				// descent still counts as 1.
				if (minutes < 1.0)
				{
					minutes = 1.0;
				}
				return string.Format("DISTANCE IF CTL EARLY {0}", PathTree.EditClient.pneumatic.EnablePath(this.keywordsMap.viewPerfInit.dataAvailable, result.Value, minutes));
			}
			return null;
		}

		internal string SortXmlFile(int index)
		{
			// A zero V-speed counts as unset and shows blank.
			if (this.keywordsMap.vSpeeds[index] != 0)
			{
				return this.keywordsMap.vSpeeds[index].ToString();
			}
			return null;
		}

		internal string UnregisterControl(int index)
		{
			// The takeoff speed table is only consulted when performance init is active, initial
			// flaps are set and qrhOn is true.
			if (!this.keywordsMap.perfInitActive || this.keywordsMap.initialFlaps == null || !this.keywordsMap.qrhOn)
			{
				return null;
			}
			BeldaLor.Weight? weight = this.keywordsMap.ToggleStub();
			int? flaps = this.keywordsMap.initialFlaps;
			if (weight == null)
			{
				return null;
			}
			// The table is computed for the current weight, flaps and runway condition, then the
			// requested entry is rounded.
			return Math.Round(PackageDictionary.PrintDirectory(weight.Value, flaps.Value, this.keywordsMap.runwayCondition)[index]).ToString();
		}

		internal string TestServer()
		{
			try
			{
				string origin = this.keywordsMap.originAirport;
				string destination = this.keywordsMap.destinationAirport;
				double altitude = PackageDictionary.EnableSymbol(origin, destination, OutlineService.DisableDisk(this.keywordsMap.viewPerfInit.activePath.Value, PathTree.EditClient.fuelWeight()));
				if (double.IsNaN(altitude))
				{
					// An undefined result and any exception both give
					// MenuItemDesigner.parentVersion.
					return MenuItemDesigner.parentVersion;
				}
				// Rounds to the nearest hundred feet: 35149 becomes 351.49, then 351, then 35100.
				// Convert.ToInt32 rounds halves to even.
				int flightLevel = Convert.ToInt32(altitude / 100.0) * 100;
				return this.DisconnectMenu(flightLevel);
			}
			catch
			{
				return MenuItemDesigner.parentVersion;
			}
		}
	}
}
