/*
 * Builds and queries a vertical flight profile for a flight plan. GenerateStream must run first.
 * It sums the plan length, builds a climb ramp forward from the start and a descent ramp from legs
 * walked backward from the landing leg, and builds a post-landing ramp. It also fills a speed
 * schedule and sets top of climb, top of descent and end of descent. The query methods take a
 * distance from the plan start, compare it with those three marks to pick the active ramp, and
 * return target altitudes, speeds, guidance data or warnings. The speed schedule list is also the
 * lock taken around its own edits.
 */
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace ZenreVio
{
	/// <summary>
	/// Profile comprising of climb and descent ramps.
	/// Climb and descent ramps are specified in increasing altitude.  Climb ramp info is native, descent ramp is reversed.
	/// </summary>
	internal sealed class IconAttribute
	{
		/// <summary>
		/// One entry of the descent speed schedule. parentVersion is its distance back from the end
		/// of descent and propStoreLength is the speed. keywordsMap holds the miles
		/// UpdateSpeedTransitions computes for reaching the next entry's speed, and dataAvailable
		/// marks a transition that runs past the next entry.
		/// </summary>
		public sealed class GroupSite
		{
			public double parentVersion;
			public int propStoreLength;
			public double keywordsMap;
			public bool dataAvailable;

			public GroupSite(double parentVersion, int propStoreLength)
			{
				this.parentVersion = parentVersion;
				this.propStoreLength = propStoreLength;
				keywordsMap = 0;
				dataAvailable = false;
			}
		}

		/// <summary>
		/// Pairs a leg's display string with its distance back from the end of descent, so warnings
		/// can name the leg at a schedule or segment distance.
		/// </summary>
		public struct Pane
		{
			public string parentVersion;
			public double propStoreLength;

			public Pane(string parentVersion, double propStoreLength)
			{
				this.parentVersion = parentVersion;
				this.propStoreLength = propStoreLength;
			}
		}

		/// <summary>
		/// A profile point handed out by CopyImage, with the distance in parentVersion and a label
		/// in propStoreLength.
		/// </summary>
		public struct ProcessInfo
		{
			public double parentVersion;
			public string propStoreLength;

			public ProcessInfo(string parentVersion, double propStoreLength)
			{
				// The constructor takes the label first and the distance second, so each argument
				// goes to the field of matching type.
				this.parentVersion = propStoreLength;
				this.propStoreLength = parentVersion;
			}
		}

		private ImageStack climbProfile;
		private ImageStack descentProfile;
		private ImageStack postLandingProfile;
		private double climbStart;

		private double planLength;
		/// <summary>
		/// Speed schedule, kept in increasing distance back from the end of descent. It is also the
		/// lock object taken around its edits.
		/// </summary>
		internal List<GroupSite> namesInitialized = new List<GroupSite>();
		/// <summary>
		/// Leg labels recorded during the backward descent walk, each at the distance back from the
		/// end of descent to where that leg ends.
		/// </summary>
		internal List<Pane> pathDisposed = new List<Pane>();
		private int cruiseAlt;
		private double? topOfClimb;
		private double? topOfDescent;
		private double? endOfDescent;
		internal bool generatorAvailable;
		/// <summary>
		/// Set by GenerateStream when the climb ramp is dropped because top of climb falls beyond
		/// top of descent.
		/// </summary>
		internal bool namesAvailable;

		public static float parentVersion = 3;

		public double? toc
		{
			get => topOfClimb;
			private set => topOfClimb = value;
		} // top of climb, in miles from start of profile
		public double? tod
		{
			get => topOfDescent;
			private set => topOfDescent = value;
		} // top of decent, in miles from start of profile
		public double? ed
		{
			get => endOfDescent;
			private set => endOfDescent = value;
		} // end of profile, in miles from start of profile

		public IconAttribute()
		{
		}

		/// <summary>
		/// Distances on the climb and post-landing ramps run forward, while the descent ramp, the
		/// schedule and the leg labels measure distance backward from the end of descent. An early
		/// return leaves namesAvailable and the previous ramps as they were, but toc, tod and ed
		/// are already null.
		/// </summary>
		internal void GenerateStream(
	MenuItemTree sim,
	OptionsCollection.PluginEditor flightPlan,
	double climbStart,
	int startAltitude,
	int? restrictionSpeed,
	int? restrictionAltitude,
	int? descentSpeed,
	int cruiseAltitude,
	int? approachSpeed,
	int? topOfDescentSpeed,
	bool skipClimbConstraints)
		{
			int? landingIndex = null;
			ed = tod = toc = null;

			var namesAvailable2 = false;

			this.climbStart = climbStart;

			if ((flightPlan == null) || !sim.SortDeployment)
				return;

			this.cruiseAlt = cruiseAltitude;

			planLength = 0;

			if (flightPlan.namesInitialized.Count < 2)
				return;
			// Plan length sums leg distances from index 1 through the first landing leg, or
			// through the last leg if none lands. For example, distances 10, 40 and 30 at indices
			// 1 to 3, with index 2 landing, give 50.
			for (var k = 1; k < flightPlan.namesInitialized.Count; k++)
			{
				this.planLength += flightPlan.namesInitialized[k].distance;
				if (flightPlan.namesInitialized[k].isLanding)
				{
					landingIndex = k;
					break;
				}
			}

			// Climb ramp
			climbProfile = ImageStack.CloseDisk(cruiseAltitude, startAltitude, climbStart);
			var distance = 0d;
			// toc starts as the length of the unconstrained climb ramp and is refreshed after each
			// constraint is added.
			toc = climbProfile.FormatContext();
			var iTOC = 0;

			if (!skipClimbConstraints)
			{
				for (var k = 1; k < flightPlan.namesInitialized.Count; k++)
				{
					var lName = flightPlan.namesInitialized[k].segmentKey;
					distance += flightPlan.namesInitialized[k].distance;
					// The climb scan stops at a leg whose key starts with the first prefix once
					// past toc, or at any leg with either of the other two prefixes whatever the
					// distance. iTOC then holds the last leg treated as climb and bounds both
					// descent walks.
					if (((distance > toc) && lName.StartsWith(NetworkConverter.AttachTemplate(66581))) || lName.StartsWith(NetworkConverter.AttachTemplate(68930)) || lName.StartsWith(NetworkConverter.AttachTemplate(68913)))
						break;

					iTOC = k;
					if (flightPlan.namesInitialized[k].altType != AlttypeEnum.NONE)
					{
						// A zero-length leg would sit at the previous leg's cumulative distance,
						// so it adds no constraint.
						if (flightPlan.namesInitialized[k].distance != 0)
						{
							this.climbProfile.SortDeployment(distance, flightPlan.namesInitialized[k].alt.Value,
								flightPlan.namesInitialized[k].altType);
							toc = this.climbProfile.FormatContext();
						}
					}
				}
			}

			// A climb ending at distance zero or gaining under 100 feet is dropped; for example,
			// starting at 34950 with cruise at 35000 gives no climb ramp.
			if ((toc == 0) || (cruiseAltitude - startAltitude < 100))
				this.climbProfile = null;

			// Descent ramp
			distance = 0;

			var phases = new List<ViewInfo>();

			// If no landing leg has an altitude, the backward search takes the last constrained
			// leg below cruise. The plan's final leg is then given that altitude and becomes the
			// descent anchor, which writes into the flight plan's own leg object.
			var havealts = flightPlan.namesInitialized.Any(x => x.isLanding && x.alt != null);
			var shouldhavealt = true;

			CyvoTor.Leg hdnKey = null;
			if (!havealts)
			{
				int? belowAlt = null;
				for (var k = flightPlan.namesInitialized.Count - 1; k > iTOC; k--)
				{
					if (flightPlan.namesInitialized[k].altType != AlttypeEnum.NONE)
					{
						var t = flightPlan.namesInitialized[k].alt;
						if ((t != null) && (t < cruiseAltitude))
						{
							belowAlt = flightPlan.namesInitialized[k].alt;
							hdnKey = flightPlan.namesInitialized[k];
							break;
						}
					}
				}

				// With no constrained altitude below cruise, no descent ramp is built and tod can
				// only come from the 3-degree estimate further down.
				if (belowAlt == null)
					shouldhavealt = false;
				else
				{
					hdnKey = flightPlan.namesInitialized[flightPlan.namesInitialized.Count - 1];
					hdnKey.alt = belowAlt.Value;
				}
			}
			// When a landing leg has an altitude, legs after it are skipped in the backward walk
			// until that landing leg is reached. Otherwise every leg from the end down to iTOC+1
			// is included.
			var keepGoing = havealts;

			lock (namesInitialized)
				namesInitialized.Clear();

			pathDisposed.Clear();

			if (shouldhavealt)
			{
				// The approach speed sits at distance zero, the end of descent, and
				// BatchBuildMethod later replaces whatever is there.
				if (approachSpeed != null)
				{
					lock (namesInitialized)
						this.namesInitialized.Add(new GroupSite(0, approachSpeed.Value));
				}
				for (var k = flightPlan.namesInitialized.Count - 1; k > iTOC; k--)
				{
					var lg = flightPlan.namesInitialized[k];
					if (lg.isLanding)
					{
						if (lg.alt != null)
						{
							hdnKey = lg;
							keepGoing = false;
						}
					}

					if (!keepGoing)
					{
						// Each included leg records its constraint, speed and label at the running
						// distance before its own length is added. The anchor leg therefore gives
						// no phase, since distance is still zero.
						if (lg.distance != 0)
						{
							if (lg.altType != AlttypeEnum.NONE && distance != 0)
								phases.Add(new ViewInfo(lg.alt.Value, distance, lg.altType, lg._calc_Lat, lg._calc_Lon, lg));
							if (lg.isHolding)
							{
								lock (namesInitialized)
									this.namesInitialized.Add(new GroupSite(distance, (int)lg.holdSpeed));
							}
							else if (lg.speed != null && lg.fixedSpeed)
							{
								lock (namesInitialized)
									this.namesInitialized.Add(new GroupSite(distance, lg.speed.Value)); // pass throughs are speed restrictions
							}
							this.pathDisposed.Add(new Pane(lg.displayString, distance));
							distance += lg.distance;
						}
					}
				}
				// reverse the destination profile 
				if (hdnKey == null)
					this.descentProfile = null;
				else
				{
                    this.descentProfile = ImageStack.ToggleProject(phases, cruiseAltitude, hdnKey);
				}
			}
			else
				this.descentProfile = null;

			if (this.climbProfile == null)
				toc = null;

			if (this.descentProfile != null)
			{
				if ((restrictionAltitude != null) && (restrictionSpeed != null) && (descentSpeed != null))
				{
					this.descentProfile.BatchBuildStub(restrictionAltitude.Value, restrictionSpeed.Value, descentSpeed.Value, cruiseAltitude);
					this.descentProfile.CheckActivator(restrictionAltitude.Value, out var d);
					if (d > 0)
						EditPane(new GroupSite(d, restrictionSpeed.Value));
					if (topOfDescentSpeed != null)
					{
						var descentLength = this.descentProfile.FormatContext();
						// The top-of-descent speed is added at the ramp's far end only when no
						// schedule entry already lies beyond it.
						if (!this.namesInitialized.Any(x => x.parentVersion > descentLength))
							EditPane(new GroupSite(descentLength, topOfDescentSpeed.Value));
					}
				}
				UpdateSpeedTransitions();
				// Converts the ramp length to a distance from the start; a 120-mile plan with a
				// 95-mile ramp gives a tod of 25.
				tod = planLength - descentProfile.FormatContext();

				if (toc != null)
				{
					// Overlapping ramps leave no cruise segment, so the climb ramp is discarded
					// and namesAvailable records it.
					if ((toc.Value > tod.Value))
					{
						climbProfile = null;
						toc = null;
						namesAvailable2 = true;
					}
				}

				ed = planLength;
			}
			else
			{
				var origin = flightPlan.propStoreLength != null
					? CyvoTor.Airport.getByIcao(flightPlan.propStoreLength)
					: null;
				var destination = flightPlan.namesInitialized.Last(x => !x.isDiscontinuity);

				if ((origin != null) && (destination != null))
				{
					// b is the run needed from cruise down to the origin elevation on a 3-degree
					// path: the altitude gap scaled by PackageDictionary.nextLock, divided by tan
					// 3°. c is the direct origin-to-destination distance, and tod is set to
					// planLength - (b - c) only when b exceeds c.
					var b = (cruiseAltitude -
							origin.alt) /
						PackageDictionary.nextLock /
						Math.Tan(3 * Math.PI / 180);

					var c = BeldaLor.util.distance(origin.lat, origin.lon, destination._calc_Lat,
						destination._calc_Lon);
					if (b > c)
						tod = planLength + c - b;
				}

			}

			// The post-landing ramp is built like the climb ramp, from the anchor's altitude
			// toward cruise, with distance restarting at zero after the landing leg.
			if (landingIndex != null && hdnKey != null)
			{
				distance = 0;
				this.postLandingProfile = ImageStack.CloseDisk(cruiseAltitude, hdnKey.alt.Value, 0);
				for (var k = landingIndex.Value + 1; k < flightPlan.namesInitialized.Count; k++)
				{
					distance += flightPlan.namesInitialized[k].distance;
					if (flightPlan.namesInitialized[k].altType != AlttypeEnum.NONE)
					{
						if (flightPlan.namesInitialized[k].distance != 0)
						{
							this.postLandingProfile.SortDeployment(distance, flightPlan.namesInitialized[k].alt.Value,
								flightPlan.namesInitialized[k].altType);
						}
					}
				}
			}

			namesAvailable = namesAvailable2;
		}

		/// <summary>
		/// Replaces the schedule entry at distance zero with a new speed and recomputes transition
		/// lengths. The nested lock in EditPane is re-entrant for the same thread.
		/// </summary>
		public void BatchBuildMethod(int speed)
		{
			lock (namesInitialized)
			{
				namesInitialized.RemoveAll(x => x.parentVersion == 0);
				EditPane(new GroupSite(0, speed));
			}

			UpdateSpeedTransitions();
		}

		/// <summary>
		/// Returns the target speed inside the descent window and null outside it. The position
		/// becomes miles back from the end, and the first entry at or beyond it is found. Example:
		/// entries (0, speed 140, length 10) and (20, speed 250); at 5 back, r is 0.5, so
		/// interpolation gives 140 + 55 = 195, while without it 140 holds until r reaches 1.
		/// </summary>
		public int? NavigateConnection(double theDistanceInMilesFromThePlanStart, bool interpolate)
		{
			int? navAlt = null;
			if (!IncreaseQueue(theDistanceInMilesFromThePlanStart))
			{
				return null;
			}

			theDistanceInMilesFromThePlanStart = planLength - theDistanceInMilesFromThePlanStart;
			lock (namesInitialized)
			{
				for (var i = 0; i < namesInitialized.Count; i++)
				{
					if (namesInitialized[i].parentVersion >= theDistanceInMilesFromThePlanStart)
					{
						if (i > 0)
						{
							var deltaAltFeet = namesInitialized[i].propStoreLength - namesInitialized[i - 1].propStoreLength;
							// A lower speed farther back is returned at once, with no easing.
							if (deltaAltFeet < 0)
							{
								navAlt = namesInitialized[i].propStoreLength;
							}

							else
							{
								var deltaMiles = namesInitialized[i - 1].keywordsMap;
								var distMiles = theDistanceInMilesFromThePlanStart - namesInitialized[i - 1].parentVersion;
								if (deltaMiles == 0)
								{
									navAlt = namesInitialized[i - 1].propStoreLength;
								}

								else
								{
									var r = Math.Min(1, distMiles / deltaMiles);
									var alt = namesInitialized[i - 1].propStoreLength;

									if (interpolate)
										alt += (int)Math.Round(deltaAltFeet * r);
									else if (r == 1.0)
										alt = namesInitialized[i].propStoreLength;

									navAlt = alt;
								}
							}
						}
						else
						{
							navAlt = namesInitialized[0].propStoreLength;
						}

						break;
					}
				}
			}

			return navAlt;
		}

		/// <summary>
		/// Speed change per mile on a segment with path value pathValue. The base is 5.5 up to
		/// speed 200, 4.5 up to 220 and 3.5 above; pathValue is subtracted and the result is times
		/// 3.5. For example, 2.5 at speed 180 gives 3.5 × 3 = 10.5.
		/// </summary>
		public static double OrderMenuItem(double pathValue, int speed)
		{
			var rate = speed <= 200 ? 5.5 : speed <= 220 ? 4.5 : 3.5;
			return 3.5 * (rate - pathValue);
		}

		/// <summary>
		/// For each adjacent pair of entries, walks the descent ramp's segments from the nearer
		/// entry, spending each segment's rate until the speed difference is covered, then stores
		/// the miles used.
		/// </summary>
		private void UpdateSpeedTransitions()
		{
			lock (namesInitialized)
			{
				double? lastDistance = null;
				var i = 0;
				while (i < namesInitialized.Count)
				{
					// Drops an entry at the same distance as the one kept before it. Only
					// neighbours are compared, so this relies on the distance ordering that
					// EditPane's sort and the backward walk provide.
					if (lastDistance == namesInitialized[i].parentVersion)
						namesInitialized.RemoveAt(i);
					else
						lastDistance = namesInitialized[i++].parentVersion;
				}

				for (i = 0; i < namesInitialized.Count - 1; i++)
				{
					var speed = namesInitialized[i].propStoreLength;
					double speedChange = namesInitialized[i + 1].propStoreLength - speed;
					var distance = namesInitialized[i].parentVersion;
					var done = false;
					var length = 0d;
					do
					{
						// InsertNode gives the path value at this distance and the next
						// breakpoint; a null value ends the walk with the length so far.
						var pathValue = descentProfile.InsertNode(distance, out double? next);
						if (pathValue != null)
						{
							var rate = OrderMenuItem(pathValue.Value, speed);
							var needed = speedChange / rate;
							// The change completes here when there is no further breakpoint or a
							// positive rate covers it before the next one. Otherwise the whole
							// segment is used and its share removed. Example: a change of 70 at
							// rate 10.5 needs 6.7 miles, so a 4-mile segment uses 42 and leaves
							// 28.
							if ((next == null) || ((rate > 0) && (next - distance >= needed)))
							{
								length += needed;
								done = true;
							}
							else
							{
								var step = next.Value - distance;
								length += step;
								speedChange -= step * rate;
								distance = next.Value;
							}
						}
						else
							done = true;
					} while (!done);

					namesInitialized[i].keywordsMap = length;
					// Flags a transition that reaches past the following entry; the pair ending at
					// the last entry is never flagged.
					namesInitialized[i].dataAvailable = i < namesInitialized.Count - 2
						&& namesInitialized[i].parentVersion + length > namesInitialized[i + 1].parentVersion;
				}
			}
		}

		/// <summary>
		/// In cruise, gives cruise altitude and whether the aircraft is over 100 feet above it
		/// outside the descent window. On the descent ramp with two or more legs it gives AddMenu's
		/// path data; otherwise it gives the active ramp's altitude.
		/// </summary>
		internal ObdeTro.VNAVOP GenerateAssistant(double theDistanceInMilesFromThePlanStart,
			OptionsCollection.PluginEditor flightPlan, double currentAltitudeInFeet)
		{
			var ret = new ObdeTro.VNAVOP();

			var profile = GetActiveProfile(theDistanceInMilesFromThePlanStart);
			if (profile == null)
			{
				ret.alt = this.cruiseAlt;
				ret.cruiseDescent = CloseView(theDistanceInMilesFromThePlanStart, currentAltitudeInFeet);
			}
			else
			{
				if (profile == this.descentProfile)
				{
					if (flightPlan.namesInitialized.Count > 1)
					{
						// Sums leg distances from index 2 through the landing leg, staying zero
						// when leg 1 lands; the first AddMenu output is subtracted afterward.
						double vnavPathMilesAdd = 0;
						if (!flightPlan.namesInitialized[1].isLanding)
						{
							for (var k = 2; k < flightPlan.namesInitialized.Count; k++)
							{
								vnavPathMilesAdd += flightPlan.namesInitialized[k].distance;
								if (flightPlan.namesInitialized[k].isLanding)
									break;
							}
						}

						profile.AddMenu(planLength - theDistanceInMilesFromThePlanStart,
							out double vnavAlt,
							out ret.alt,
							out var vnavPathAngle,
							out ret.levelOff,
							out ret.idleDescendLeg);
						ret.vnavPathMilesAdd = vnavPathMilesAdd - vnavAlt;
						ret.descendPathAngle = vnavPathAngle;
						ret.descending = true;
						ret.vnavTargetLat = flightPlan.namesInitialized[1]._calc_Lat;
						ret.vnavTargetLon = flightPlan.namesInitialized[1]._calc_Lon;
					}
					else
						ret.alt = profile.SearchConnection(theDistanceInMilesFromThePlanStart);
				}
				else
					ret.alt = profile.SearchConnection(theDistanceInMilesFromThePlanStart);
			}

			ret.earlyDescent = generatorAvailable;
			return ret;
		}

		/// <summary>
		/// Builds a text report of cruise altitude, plan length, tod, toc, ed, a navigation value,
		/// each ramp's own text and the schedule rows. Null marks and missing ramps print fixed
		/// placeholder strings.
		/// </summary>
		internal string QuoteWindow()
		{
			var sb = new StringBuilder();

			sb.Append(NetworkConverter.AttachTemplate(193696)).Append(cruiseAlt).Append(NetworkConverter.AttachTemplate(193711));
			sb.Append(NetworkConverter.AttachTemplate(193722)).Append(planLength).Append(NetworkConverter.AttachTemplate(193711));
			sb.Append(NetworkConverter.AttachTemplate(193749)).Append(tod == null ? NetworkConverter.AttachTemplate(193758) : tod.Value.ToString()).Append(NetworkConverter.AttachTemplate(193711));
			sb.Append(NetworkConverter.AttachTemplate(193767)).Append(toc == null ? NetworkConverter.AttachTemplate(193758) : toc.Value.ToString()).Append(NetworkConverter.AttachTemplate(193711));
			sb.Append(NetworkConverter.AttachTemplate(193776)).Append(ed == null ? NetworkConverter.AttachTemplate(193758) : ed.Value.ToString()).Append(NetworkConverter.AttachTemplate(193711));
			sb.Append(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(193785), PathTree.EditClient.navigation.fms.ToggleDevice())).Append(NetworkConverter.AttachTemplate(193711));

			sb.Append(NetworkConverter.AttachTemplate(193828)).Append(climbProfile == null ? NetworkConverter.AttachTemplate(31419) : climbProfile.GenerateStream()).Append(NetworkConverter.AttachTemplate(193711));
			sb.Append(NetworkConverter.AttachTemplate(193851)).Append(descentProfile == null ? NetworkConverter.AttachTemplate(31419) : descentProfile.GenerateStream()).Append(NetworkConverter.AttachTemplate(193711));

			sb.Append(NetworkConverter.AttachTemplate(193878));

			sb.Append(NetworkConverter.AttachTemplate(193901));
			sb.AppendLine(NetworkConverter.AttachTemplate(193916));
			lock (namesInitialized)
			{
				foreach (var p in namesInitialized)
					sb.Append(NetworkConverter.AttachTemplate(194037)).Append(p.parentVersion).Append(NetworkConverter.AttachTemplate(194054)).Append(p.propStoreLength).Append(NetworkConverter.AttachTemplate(194054)).Append(p.keywordsMap).Append(NetworkConverter.AttachTemplate(194073)).AppendLine();
			}

			sb.Append(NetworkConverter.AttachTemplate(194094));

			return sb.ToString();
		}
		/// <summary>
		/// Turns a descent point's distance back from the end into distance from the start, keeping
		/// its label; plan 100 and 30 back gives 70.
		/// </summary>
		private ProcessInfo ToDistanceFromStart(ProcessInfo info)
		{
			return new ProcessInfo(info.propStoreLength, planLength - info.parentVersion);
		}

		/// <summary>
		/// A descent constraint from a leg, in constructor order: altitude, distance back from the
		/// end of descent, altitude type, latitude, longitude and the leg itself.
		/// </summary>
		internal struct ViewInfo
		{
			public int parentVersion;
			public double propStoreLength;
			public AlttypeEnum keywordsMap;
			public double dataAvailable;
			public double activePath;
			public global::CyvoTor.Leg managerLength;

			internal ViewInfo(int parentVersion, double propStoreLength, AlttypeEnum keywordsMap, double dataAvailable, double activePath, global::CyvoTor.Leg managerLength)
			{
				this.parentVersion = parentVersion;
				this.propStoreLength = propStoreLength;
				this.keywordsMap = keywordsMap;
				this.dataAvailable = dataAvailable;
				this.activePath = activePath;
				this.managerLength = managerLength;
			}
		}

		/// <summary>
		/// True within the 5 miles before tod, not at tod itself, and false when tod is unknown.
		/// </summary>
		internal bool ProcessDirectory(double theDistanceInMilesFromThePlanStart)
		{
			return (tod != null)
				&& (theDistanceInMilesFromThePlanStart < tod.Value
					&& theDistanceInMilesFromThePlanStart >= tod.Value - 5);
		}

		internal bool CloseView(double theDistanceInMilesFromThePlanStart, double currentAltitudeInFeet)
		{
			return (currentAltitudeInFeet > cruiseAlt + 100) && !IncreaseQueue(theDistanceInMilesFromThePlanStart);
		}

		/// <summary>
		/// Descent window runs from tod minus 0.3 through ed inclusive, with no end when ed is
		/// null.
		/// </summary>
		internal bool IncreaseQueue(double theDistanceInMilesFromThePlanStart)
		{
			return (tod != null)
				&& (theDistanceInMilesFromThePlanStart + 0.3 >= tod.Value)
				&& ((ed == null) || (theDistanceInMilesFromThePlanStart <= ed));
			// 0.3 epsilon for TOD-like events (set alt and expect alt at TOD) to be envoked early
		}

		/// <summary>
		/// Climb phase means before toc and not already in the descent window, so an overlap counts
		/// as descent.
		/// </summary>
		internal bool HideNetwork(double theDistanceInMilesFromThePlanStart)
		{
			return !IncreaseQueue(theDistanceInMilesFromThePlanStart)
				&& (toc != null) && (theDistanceInMilesFromThePlanStart < toc);
		}

		/// <summary>
		/// True only past ed, and ed is set only when a descent ramp exists.
		/// </summary>
		internal bool FreeNode(double theDistanceInMilesFromThePlanStart)
		{
			return (ed != null) && (theDistanceInMilesFromThePlanStart > ed)
				&& (ed != null);
		}
		/// <summary>
		/// Descent ramp altitude at zero miles back from the end, truncated to an integer.
		/// </summary>
		internal int? EditRegistry()
		{
			if (descentProfile == null)
				return null;
			var n = descentProfile.FindSelection(0);
			if (n == null)
				return null;
			return (int)n;
		}
		/// <summary>
		/// Checks run climb, descent, then post-landing; null means cruise or no ramp applies.
		/// </summary>
		private ImageStack GetActiveProfile(double theDistanceInMilesFromThePlanStart)
		{
			if (HideNetwork(theDistanceInMilesFromThePlanStart))
				return climbProfile;
			else if (IncreaseQueue(theDistanceInMilesFromThePlanStart))
				return descentProfile;
			else if (FreeNode(theDistanceInMilesFromThePlanStart))
				return postLandingProfile;

			return null;
		}
		/// <summary>
		/// determine the target altitude based on current position along flight plan
		/// </summary>
		/// <param name="theDistanceInMilesFromThePlanStart"></param>
		/// <returns></returns>
		internal int? QuoteImage(double theDistanceInMilesFromThePlanStart)
		{
			var profile = GetActiveProfile(theDistanceInMilesFromThePlanStart);

			if (profile == null)
				return cruiseAlt; // outside of profile above ToC

			if (profile == descentProfile)
			{
				// Descent points are measured back from the end. A small negative that rounds to
				// 0, such as -0.4, is clamped, while -0.6 is passed on.
				theDistanceInMilesFromThePlanStart = planLength - theDistanceInMilesFromThePlanStart;
				if (theDistanceInMilesFromThePlanStart < 0)
				{
					if (Math.Round(theDistanceInMilesFromThePlanStart) == 0)
						theDistanceInMilesFromThePlanStart = 0; // ugly floating point errors
				}
			}
			else if (profile == postLandingProfile)
				theDistanceInMilesFromThePlanStart = theDistanceInMilesFromThePlanStart - ed.Value;
				
			// By here a post-landing distance has been shifted to miles past ed; the ramp's answer
			// is rounded to the nearest whole number.
			var n = profile.FindSelection(theDistanceInMilesFromThePlanStart);
			if (n != null)
				return (int)Math.Round(n.Value);
			return null;
		}

		/// <summary>
		/// Unlike QuoteImage, the distance reaches the descent ramp unconverted. A null answer
		/// falls back to cruise altitude, and others are truncated.
		/// </summary>
		internal double? AttachRegistry(double theDistanceInMilesFromThePlanStart)
		{
			if (descentProfile == null)
				return null;
			var n = descentProfile.FindSelection(theDistanceInMilesFromThePlanStart);
			return n == null ? cruiseAlt : (int)n;
		}

		/// <summary>
		/// List.Sort is unstable, so entries at equal distance may land in any order, and
		/// UpdateSpeedTransitions keeps whichever comes first.
		/// </summary>
		internal void EditPane(GroupSite site)
		{
			lock (namesInitialized)
			{
				namesInitialized.Add(site);
				namesInitialized.Sort((x, y) => x.parentVersion.CompareTo(y.parentVersion));
			}
		}

		/// <summary>
		/// Speed conflicts come first, starting from the farthest entry back, followed by
		/// steep-segment warnings.
		/// </summary>
		public BookmarkToken[] EditStream()
		{
			var ret = new List<BookmarkToken>();

			ret.AddRange(GetSpeedConflictWarnings());
			ret.AddRange(GetSteepSegmentWarnings());

			return ret.ToArray();
		}

		private IEnumerable<BookmarkToken> GetSteepSegmentWarnings()
		{
			if (descentProfile == null)
				yield break;

			var previousSteep = false;
			// Warns on the segment after each one whose CheckActivator exceeds 3.5, named by the
			// leg label at that segment's distance; with no match, the default Pane gives a null
			// label.
			foreach (var segment in descentProfile.BatchBuildMethod())
			{
				if (previousSteep)
				{
					var p = pathDisposed.Where(x => x.propStoreLength == segment.parentVersion).FirstOrDefault();
					yield return new BookmarkToken(
						string.Format(NetworkConverter.AttachTemplate(231448), p.parentVersion), false);
				}

				previousSteep = segment.CheckActivator > 3.5;
			}
		}

		private IEnumerable<BookmarkToken> GetSpeedConflictWarnings()
		{
			for (var i = namesInitialized.Count - 1; i >= 0; i--)
			{
				if (!namesInitialized[i].dataAvailable) continue;

				// Only entries flagged by UpdateSpeedTransitions warn; the message carries the
				// entry's speed and the label of the leg at its distance.
				var p = pathDisposed.Where(x => x.propStoreLength == namesInitialized[i].parentVersion).FirstOrDefault();
				yield return new BookmarkToken(
					string.Format(NetworkConverter.AttachTemplate(231487), namesInitialized[i].propStoreLength, p.parentVersion), true);
			}
		}

		/// <summary>
		/// Yields climb points as given, then descent points converted to distance from start,
		/// dropping those at or before zero. With no descent ramp but an estimated tod, it yields
		/// one labelled point at tod.
		/// </summary>
		internal IEnumerable<ProcessInfo> CopyImage()
		{
			// climb

			if (climbProfile != null)
			{
				foreach (var fp in climbProfile.DetachPciture())
				{
					yield return fp;
				}
			}

			// descent

			if (descentProfile != null)
			{
				foreach (var fp in descentProfile.DetachPciture().Select(ToDistanceFromStart)
					.Where(x => x.parentVersion > 0))
				{
					yield return fp;
				}
			}
			else
			{
				if (tod != null)
					yield return new ProcessInfo(NetworkConverter.AttachTemplate(194136), tod.Value);
			}
		}
	}
}
