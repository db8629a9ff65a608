/*
 * Keeps a flight-management route as two plans, an active PluginEditor and a pending copy.
 * GetModifiedPlan creates the copy on the first edit, and CheckActivator reads whichever plan is
 * current. The procedure, runway and leg setters write into the pending copy. QuoteImage swaps it
 * in as active and refreshes the shared DomainContext, and AttachRegistry discards it. Departure,
 * arrival and approach legs come from DataBase, get a segment key and are spliced into the leg
 * list through InsertProcedure and the five-argument SetLegs. Many other members parse CDU-style
 * text into legs, holds, offsets, fixes and constraints, and return an error or selection text, or
 * null on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using RouteItem = BeldaLor.RouteItem;
using TermProc = CyvoTor.TermProc;

namespace ZenreVio
{
	using Route = CyvoTor.RoutePlanner.Route;

	internal sealed partial class OptionsCollection
	{
		/// <summary>
		/// One route plan: origin and destination strings, procedure ids with their transitions,
		/// the leg list, and the offset and armed state. The copy constructor gives the new plan a
		/// leg list rebuilt by DataBase.instance.copyLegs. Every other field is assigned directly,
		/// so the struct fields are copied by value and messageHandle refers to the same array.
		/// </summary>
		public sealed class PluginEditor
		{
			/// <summary>
			/// A three-state flag holder: disarmed, armed, or armed and toggled. AddMenu arms it
			/// with a label, SearchConnection and CheckActivator move the toggle, and LoadMethod
			/// resets it.
			/// </summary>
			public struct NetworkLoader
			{
				private string label;

				private bool isArmed;

				private bool isToggled;

				public string DetachPciture => label;

				public bool CloseDisk => isArmed;

				/// <summary>
				/// True only while armed and toggled; FindSelection is the armed, untoggled
				/// counterpart, so at most one of the two is true.
				/// </summary>
				public bool BatchBuildStub => isArmed && isToggled;

				public bool FindSelection => isArmed && !isToggled;

				public void AddMenu(string value)
				{
					// Clears any earlier label and toggle first, so re-arming always starts
					// untoggled.
					LoadMethod();
					isArmed = true;
					label = value;
				}

				public void SearchConnection()
				{
					// Sets the toggle only from the armed, untoggled state; when already toggled
					// or disarmed nothing changes.
					if (isArmed && FindSelection)
					{
						isToggled = true;
					}
				}

				public void LoadMethod()
				{
					// Only an armed loader is reset; label, arm flag and toggle all return to
					// their defaults.
					if (isArmed)
					{
						label = null;
						isArmed = false;
						isToggled = false;
					}
				}

				/// <summary>
				/// With reset true this disarms; with reset false it flips the toggle, so two calls
				/// with false return to the armed, untoggled state. A disarmed loader ignores both.
				/// </summary>
				public void CheckActivator(bool reset)
				{
					if (isArmed)
					{
						if (reset)
						{
							LoadMethod();
						}
						else if (isArmed)
						{
							isToggled = !isToggled;
						}
					}
				}
			}

			/// <summary>
			/// A lateral route offset: distance and side (0 means right, any other value left),
			/// start and end waypoint names, and the offset legs built for it. The constructor sets
			/// the two nullable fields together and LoadMethod clears them together, which is what
			/// SearchConnection and ToString test.
			/// </summary>
			public struct PartitionList
			{
				private double? offsetDistance;

				private int? offsetSide;

				private string startWaypoint;

				private string endWaypoint;

				private List<Leg> offsetLegs;

				private DomainContext fms;

				public string FindSelection => startWaypoint;

				public string AddMenu => endWaypoint;

				/// <summary>
				/// True only when both distance and side are null, so a default struct also reports
				/// that no offset is set.
				/// </summary>
				public bool SearchConnection
				{
					get
					{
						if (!offsetDistance.HasValue)
						{
							return !offsetSide.HasValue;
						}
						return false;
					}
				}

				/// <summary>
				/// Captures the shared DomainContext and lights both CDU offset lamps, which
				/// LoadMethod turns off again; start and end waypoints begin unset.
				/// </summary>
				public PartitionList(double distance, int side)
				{
					offsetDistance = distance;
					offsetSide = side;
					startWaypoint = null;
					endWaypoint = null;
					fms = PathTree.EditClient.navigation.fms;
					offsetLegs = new List<Leg>();
					PathTree.EditClient.navigation.fms.cduOffsetLights = new bool[2]
					{
						true,
						true
					};
				}

				public override string ToString()
				{
					if (offsetDistance.HasValue && offsetSide.HasValue)
					{
						// Side 0 gives R, anything else L, followed by the distance with one
						// decimal, so side 0 and 2.5 give R2.5.
						return string.Concat(offsetSide == 0 ? "R" : "L", string.Format("{0:n1}", offsetDistance));
					}
					return null;
				}

				/// <summary>
				/// Clears the offset: turns the lamps off, makes route 0 create its pending plan,
				/// and removes every leg flagged isOffset from that route's CheckActivator list. It
				/// then registers the No Offset prompt, whose action calls QuoteImage on route 0.
				/// </summary>
				public void LoadMethod()
				{
					offsetDistance = null;
					offsetSide = null;
					startWaypoint = null;
					endWaypoint = null;
					PathTree.EditClient.navigation.fms.cduOffsetLights = new bool[2];
					// A default struct has no captured context, so it falls back to the shared one
					// before use.
					fms = fms ?? PathTree.EditClient.navigation.fms;
					fms.routes[0].GetModifiedPlan();
					int index = 0;
					// The index advances only when nothing was removed, so consecutive offset legs
					// are all caught.
					while (index < fms.routes[0].CheckActivator.namesInitialized.Count)
					{
						if (fms.routes[0].CheckActivator.namesInitialized[index].isOffset)
						{
							fms.routes[0].CheckActivator.namesInitialized.RemoveAt(index);
						}
						else
						{
							index++;
						}
					}
					FunctionService.QuoteImage.CheckComponent("No Offset", delegate
					{
						PathTree.EditClient.navigation.fms.routes[0].QuoteImage();
					});
				}

				/// <summary>
				/// Builds offset legs starting at the named waypoint of route 0's active plan: an
				/// FM leg on the start leg's course, a CF intercept turned 45 degrees toward the
				/// offset side, then one FA leg for each following TF leg. The legs go into this
				/// struct's own offsetLegs list. A name not found returns with nothing changed.
				/// </summary>
				public void CheckActivator(string waypointName)
				{
					List<Leg> activeLegs = fms.routes[0].activePlan.namesInitialized;
					// The start is looked up by display string in route 0's activePlan, and only
					// the first match is used.
					Leg startLeg = activeLegs.Where(leg => leg.displayString == waypointName).FirstOrDefault();
					if (startLeg == null)
					{
						return;
					}
					int startIndex = activeLegs.IndexOf(startLeg);
					// Makes sure route 0 has a pending plan before the offset legs are built.
					fms.routes[0].GetModifiedPlan();
					offsetLegs.Add(new Leg
					{
						isOffset = true,
						trackCode = "FM",
						magneticCourse = startLeg.magneticCourse
					});
					Leg interceptLeg = new Leg
					{
						isOffset = true,
						trackCode = "CF"
					};
					interceptLeg.turnDirection = offsetSide == 0 ? "R" : "L";
					// Side 0 adds 45 and any other side subtracts it: a 090 course gives a 135
					// intercept to the right, or 045 to the left.
					interceptLeg.magneticCourse = startLeg.magneticCourse + (offsetSide == 0 ? 45 : -45);
					offsetLegs.Add(interceptLeg);
					// Walks consecutive TF legs after the start, up to the end waypoint, and moves
					// each one sideways by the offset distance. It stops at a non-TF leg, the end
					// name or the end of the list.
					for (int i = 0; i + startIndex + 1 < activeLegs.Count && activeLegs[i + startIndex + 1].displayString != endWaypoint && activeLegs[i + startIndex + 1].trackCode == "TF"; i++)
					{
						Leg routeLeg = activeLegs[startIndex + 1 + i];
						// Each route leg's magnetic course is converted to true at its own
						// waypoint, so the perpendicular is taken on a true bearing: +90 for side
						// 0, −90 otherwise.
						float trueCourse = MagDec.instance.magneticToTrue((double)routeLeg.magneticCourse, routeLeg.wptLat, routeLeg.wptLon);
						double bearing = trueCourse + (offsetSide == 0 ? 90 : -90);
						// Moves the waypoint sideways by offsetDistance. The new FA leg keeps the
						// magnetic course of the route leg it follows and gets an unnamed generic
						// waypoint at the moved position.
						util.translate(routeLeg.wptLat, routeLeg.wptLon, bearing, offsetDistance.Value, out double offsetLat, out double offsetLon);
						offsetLegs.Add(new Leg
						{
							isOffset = true,
							trackCode = "FA",
							wptLat = offsetLat,
							wptLon = offsetLon,
							waypoint = new Waypoint("", 0, offsetLat, offsetLon, null, Waypoint.wpTypeEnum.wptGeneric),
							magneticCourse = routeLeg.magneticCourse
						});
					}
					// startWaypoint is set only after the legs are built, so the ARPT6 field in
					// FreeNode shows a start only once an offset has been placed.
					startWaypoint = waypointName;
					FunctionService.QuoteImage.CheckComponent("No Offset", delegate
					{
						PathTree.EditClient.navigation.fms.routes[0].QuoteImage();
					});
				}

				/// <summary>
				/// Only records the end name. CheckActivator uses it as the stop point, so it must
				/// be set before CheckActivator to limit the offset.
				/// </summary>
				public void InsertNode(string waypointName)
				{
					endWaypoint = waypointName;
				}
			}

			/// <summary>
			/// Set through BatchBuildMethod, which clears parentNames, activePath and keywordsMap
			/// at the same time; OrderMenuItem writes it as the callsign element.
			/// </summary>
			public string parentVersion;

			/// <summary>
			/// Set through NavigateConnection, which clears dataAvailable, generatorAvailable and
			/// managerLength; OrderMenuItem writes it as fl_alt.
			/// </summary>
			public string propStoreLength;

			/// <summary>
			/// Runway id used by SetDeparture for the procedure lookup and the leading runway leg,
			/// and by OrderMenuItem for the origin label.
			/// </summary>
			public string keywordsMap;

			/// <summary>
			/// Procedure id that SetApproach inserts under the DP key; also looked up as a runway
			/// for the destination label and for pathDisposed.
			/// </summary>
			public string dataAvailable;

			/// <summary>
			/// Procedure id that SetDeparture inserts under the STAR key; NavigateConnection uses
			/// it to label the entry row.
			/// </summary>
			public string activePath;

			/// <summary>
			/// Procedure id that SetArrival inserts under the APPR key; whenever it is set,
			/// SetApproach re-runs SetArrival.
			/// </summary>
			public string managerLength;

			/// <summary>
			/// Transition passed with activePath to SetDeparture.
			/// </summary>
			public string parentNames;

			/// <summary>
			/// Transition passed with managerLength to SetArrival.
			/// </summary>
			public string generatorAvailable;

			/// <summary>
			/// Transition passed with dataAvailable to SetApproach.
			/// </summary>
			public string namesAvailable;

			/// <summary>
			/// Arrival runway elevation, truncated to int, stored by the FormatXmlFile setter.
			/// </summary>
			public int pathDisposed;

			public Weight? childSession;

			public int? activeMessage;

			public RouteItem[] messageHandle;

			/// <summary>
			/// Lateral offset state. It is a struct, so assigning it copies it, and edits only
			/// stick when made through this field.
			/// </summary>
			public PartitionList keywordsCount;

			public NetworkLoader syncObject;

			/// <summary>
			/// Ordered legs of the plan. Index 0 serves as the from or present-position leg, so
			/// several loops here start at 1.
			/// </summary>
			public List<Leg> namesInitialized = new List<Leg>();

			public PluginEditor(PluginEditor source)
			{
				parentVersion = source.parentVersion;
				propStoreLength = source.propStoreLength;
				keywordsMap = source.keywordsMap;
				dataAvailable = source.dataAvailable;
				activePath = source.activePath;
				managerLength = source.managerLength;
				messageHandle = source.messageHandle;
				namesInitialized = new List<Leg>(DataBase.instance.copyLegs(source.namesInitialized));
				childSession = source.childSession;
				keywordsCount = source.keywordsCount;
				parentNames = source.parentNames;
				generatorAvailable = source.generatorAvailable;
				namesAvailable = source.namesAvailable;
				pathDisposed = source.pathDisposed;
				activeMessage = source.activeMessage;
				syncObject = source.syncObject;
			}

			public PluginEditor()
			{
			}

			/// <summary>
			/// Turns the leg list into route-page rows, lazily. A first pass blanks out legs that
			/// get no row of their own and records discontinuities by index. A second pass yields
			/// an optional STAR entry row, then a discontinuity row where one was recorded, an
			/// approach row in place of a landing leg, and one row for each other leg that is left.
			/// </summary>
			public IEnumerable<SolutionLoader> NavigateConnection()
			{
				TermProc departureProc = null;
				TermProc approachProc = null;
				if (activePath != null)
				{
					departureProc = DataBase.instance.getTermProcById(activePath);
				}
				if (dataAvailable != null)
				{
					approachProc = DataBase.instance.getTermProcById(dataAvailable);
				}
				// Works on a copy, so blanking entries to null leaves the plan intact. segments is
				// captured before any blanking, so the lookahead at i+1 still sees the keys.
				List<Leg> legs = new List<Leg>(namesInitialized);
				string[] segments = legs.Select(leg => leg.segmentKey).ToArray();
				bool procedureSeen = false;
				Leg procedureEntryLeg = null;
				Leg firstApproachLeg = null;
				Dictionary<int, string> discontinuities = new Dictionary<int, string>();
				for (int i = 0; i < legs.Count; i++)
				{
					bool isLast = i == legs.Count - 1;
					if (legs[i].isDiscontinuity)
					{
						legs[i] = null;
						// Records the name of the leg after the gap, or an empty string when the
						// gap is last; for example, legs [A, disc, B] record index 1 → B.
						discontinuities[i] = legs.Count > i + 1 ? legs[i + 1].displayString : "";
					}
					else if (legs[i].trackCode == "FM")
					{
						legs[i] = null;
					}
					else if (segments[i] == "APPR" || segments[i] == "DP")
					{
						// Among APPR or DP legs, the first non-landing one is kept aside as
						// firstApproachLeg, and later non-landing ones are blanked unless they are
						// the last leg. Landing legs stay. procedureSeen becomes true after the
						// first APPR or DP leg of either kind.
						if (!legs[i].isLanding)
						{
							if (procedureSeen)
							{
								if (!isLast)
								{
									legs[i] = null;
								}
							}
							else
							{
								firstApproachLeg = legs[i];
								legs[i] = null;
							}
						}
						procedureSeen = true;
					}
					else if (segments[i] == "STAR")
					{
						// Every STAR leg is blanked, and the last one seen becomes
						// procedureEntryLeg, which feeds the single entry row.
						procedureEntryLeg = legs[i];
						legs[i] = null;
					}
					else if (!isLast && i > 0 && segments[i] != null && segments[i + 1] == segments[i] && i != 1)
					{
						legs[i] = null;
					}
				}
				if (procedureEntryLeg != null)
				{
					// The entry row is labelled with the activePath procedure name plus, when
					// known, the entry leg's waypoint name after a degree sign.
					SolutionLoader entryItem = new SolutionLoader(null, procedureEntryLeg.waypoint, "STAR");
					if (departureProc != null)
					{
						entryItem.propStoreLength = departureProc.name;
						if (procedureEntryLeg.waypoint != null)
						{
							entryItem.propStoreLength = string.Concat(entryItem.propStoreLength, "°", procedureEntryLeg.waypoint.name);
						}
					}
					yield return entryItem;
				}
				bool afterApproach = false;
				for (int index = 0; index < legs.Count; index++)
				{
					Leg leg = legs[index];
					// Discontinuities are checked before the null test because the first pass
					// nulled them; the row carries the recorded next name and the index.
					if (discontinuities.ContainsKey(index))
					{
						yield return SolutionLoader.LoadMethod(discontinuities[index], index);
						continue;
					}
					if (leg == null)
					{
						continue;
					}
					// A landing leg becomes the approach row only when an APPR or DP leg was set
					// aside; otherwise it falls through to an ordinary row.
					if (leg.isLanding && firstApproachLeg != null)
					{
						SolutionLoader approachItem = new SolutionLoader(null, null, leg.segmentKey);
						if (approachProc != null)
						{
							approachItem.propStoreLength = approachProc.name;
							if (firstApproachLeg.waypoint != null)
							{
								approachItem.propStoreLength = string.Concat(approachItem.propStoreLength, "°", firstApproachLeg.waypoint.name);
							}
						}
						approachItem.activePath = leg.displayString;
						approachItem.managerLength = index;
						// From here on, APPR and DP rows come after the landing leg and are
						// labelled (RWY).
						afterApproach = true;
						yield return approachItem;
						continue;
					}
					SolutionLoader item = new SolutionLoader(leg.airway, leg.waypoint, leg.segmentKey)
					{
						managerLength = index
					};
					if (afterApproach && (leg.segmentKey == "DP" || leg.segmentKey == "APPR"))
					{
						item.propStoreLength = "(RWY)";
					}
					// Legs without a database waypoint show their display string instead.
					if (leg.waypoint == null)
					{
						item.activePath = leg.displayString;
					}
					yield return item;
				}
			}

			/// <summary>
			/// Builds a Route element. keywordsMap and dataAvailable are both looked up as runways,
			/// with null replaced by an empty string, and only their labels are written; a runway
			/// not found gives an empty element.
			/// </summary>
			public XElement OrderMenuItem()
			{
				MapRunway runwayArr = DataBase.instance.getRunway(keywordsMap ?? "");
				MapRunway mapRunway = DataBase.instance.getRunway(dataAvailable ?? "");
				return new XElement("Route", new object[5]
				{
					new XElement("callsign", parentVersion),
					new XElement("origin", (runwayArr != null) ? runwayArr.label : null),
					new XElement("fl_alt", propStoreLength),
					new XElement("destination", (mapRunway != null) ? mapRunway.label : null),
					new XElement("waypoints", namesInitialized.Select(LegToXml))
				});
			}

			/// <summary>
			/// Returns the distance from the given position to leg 1's computed position, plus the
			/// stored distance of every later leg that is not a discontinuity. With stopAtLanding
			/// the sum ends after the first landing leg, counting its distance. For example, 10 to
			/// leg 1 plus legs of 20 and 30 gives 60. Leg 1 is read directly, so the plan needs at
			/// least two legs.
			/// </summary>
			public double FormatXmlFile(double lat, double lon, bool stopAtLanding)
			{
				double num = util.distance(lat, lon, namesInitialized[1]._calc_Lat, namesInitialized[1]._calc_Lon);
				for (int i = 2; i < namesInitialized.Count; i++)
				{
					if (!namesInitialized[i].isDiscontinuity)
					{
						num += namesInitialized[i].distance;
						if (namesInitialized[i].isLanding && stopAtLanding)
						{
							break;
						}
					}
				}
				return num;
			}

			/// <summary>
			/// Distance to go up to and including the landing leg.
			/// </summary>
			public double EditStream(double lat, double lon)
			{
				return FormatXmlFile(lat, lon, true);
			}

			/// <summary>
			/// Distance to the end of the list, past any landing leg.
			/// </summary>
			public double DisconnectTextFile(double lat, double lon)
			{
				return FormatXmlFile(lat, lon, false);
			}

			/// <summary>
			/// The phase is the first of landing, VNAV climb or VNAV descent whose flag matches,
			/// else cruise. A missing altitude is written as 0, a missing ETA as DateTime.MinValue,
			/// and a missing wind as an empty string; otherwise the wind is heading/speed.
			/// </summary>
			private static XElement LegToXml(Leg leg)
			{
				string phase;
				if (leg.isLanding)
				{
					phase = "landing";
				}
				else if (leg._vnavClimb == true)
				{
					phase = "climb";
				}
				else if (leg._vnavDescend == true)
				{
					phase = "descent";
				}
				else
				{
					phase = "cruise";
				}
				return new XElement("waypoint", new object[9]
				{
					new XElement("ident", leg.displayString),
					new XElement("distance", leg.distance),
					new XElement("course", util.roundHeading((double)leg.magneticCourse)),
					new XElement("altitude", leg.alt ?? 0),
					new XElement("eta", leg.ETA ?? DateTime.MinValue),
					new XElement("phase", phase),
					new XElement("lat", leg._calc_Lat),
					new XElement("lon", leg._calc_Lon),
					new XElement("wind", (leg.wind == null) ? "" : string.Concat(leg.wind.heading, "/", leg.wind.speed))
				});
			}
		}

		/// <summary>
		/// Shared flight-management context; activation, intercept display, VNAV and the fix slots
		/// all go through it.
		/// </summary>
		private readonly DomainContext fms;

		private int routeIndex;

		private bool isActive;

		/// <summary>
		/// Pending plan. Null means there have been no edits since the last activation or cancel;
		/// GetModifiedPlan creates it lazily.
		/// </summary>
		private PluginEditor modifiedPlan;

		/// <summary>
		/// Abeam legs waiting for CloneDeployment to insert them after leg 0. SaveBookmark's
		/// direct-to path fills this; activation, cancel and every SaveBookmark call clear it.
		/// </summary>
		internal List<Leg> managerLength;

		private RouteItem[] interceptItems;

		/// <summary>
		/// Airways typed on VIA rows, keyed by row index, kept until EditClient receives a waypoint
		/// for that row.
		/// </summary>
		internal Dictionary<int, Airway> parentNames = new Dictionary<int, Airway>();

		/// <summary>
		/// The plan being flown. It starts empty, and QuoteImage replaces it wholesale.
		/// </summary>
		private PluginEditor activePlan = new PluginEditor();

		public bool active
		{
			get
			{
				return isActive;
			}
			private set
			{
				isActive = value;
			}
		}

		/// <summary>
		/// True when an activated route has pending edits.
		/// </summary>
		public bool SearchConnection => active && modifiedPlan != null;

		/// <summary>A pending plan exists, which QuoteImage activates (the CDU's ACTIVATE prompt).</summary>
		public bool LoadMethod => modifiedPlan != null;

		/// <summary>
		/// The plan that edits should show: the pending one if it exists, else the active one. Most
		/// getters read through this.
		/// </summary>
		internal PluginEditor CheckActivator => modifiedPlan ?? activePlan;

		internal PluginEditor InsertNode => activePlan;

		/// <summary>
		/// Returns the pending plan if there is one. Before the first activation it returns the
		/// active plan, and after activation with no edits it returns null, so CloneView then
		/// writes no OTHER route.
		/// </summary>
		internal PluginEditor SortDeployment
		{
			get
			{
				if (modifiedPlan == null)
				{
					if (!active)
					{
						return activePlan;
					}
					return null;
				}
				return modifiedPlan;
			}
		}

		/// <summary>
		/// Returns the active plan only once a route has been activated.
		/// </summary>
		internal PluginEditor ToggleProject
		{
			get
			{
				if (!active)
				{
					return null;
				}
				return activePlan;
			}
		}

		internal RouteItem[] interceptData
		{
			get
			{
				return interceptItems;
			}
			set
			{
				interceptItems = value;
			}
		}

		/// <summary>
		/// Starts inactive, with an empty active plan and no pending plan.
		/// </summary>
		public OptionsCollection(DomainContext fms, int routeIndex)
		{
			this.fms = fms;
			this.routeIndex = routeIndex;
			active = false;
		}

		/// <summary>
		/// The first call after an activation copies the active plan. Later calls return the same
		/// copy until QuoteImage or AttachRegistry clears it.
		/// </summary>
		private PluginEditor GetModifiedPlan()
		{
			if (modifiedPlan == null)
			{
				modifiedPlan = new PluginEditor(activePlan);
			}
			return modifiedPlan;
		}

		/// <summary>
		/// Writing also clears the departure procedure, its transition and the departure runway in
		/// the pending plan.
		/// </summary>
		public string BatchBuildMethod
		{
			get
			{
				return CheckActivator.parentVersion;
			}
			set
			{
				GetModifiedPlan().parentVersion = value;
				GetModifiedPlan().parentNames = null;
				GetModifiedPlan().activePath = null;
				GetModifiedPlan().keywordsMap = null;
			}
		}

		/// <summary>
		/// Writing also clears the approach, the arrival and the arrival transition, and sets two
		/// DomainContext flags.
		/// </summary>
		public string NavigateConnection
		{
			get
			{
				return CheckActivator.propStoreLength;
			}
			set
			{
				GetModifiedPlan().propStoreLength = value;
				GetModifiedPlan().dataAvailable = null;
				GetModifiedPlan().generatorAvailable = null;
				GetModifiedPlan().managerLength = null;
				fms.inhibitUnableCrz = false;
				fms.landAltIsOrigin = true;
			}
		}

		/// <summary>
		/// Writing stores the runway, then calls AllocateImage on the shared context; the departure
		/// legs are not rebuilt here.
		/// </summary>
		public string OrderMenuItem
		{
			get
			{
				return CheckActivator.keywordsMap;
			}
			set
			{
				GetModifiedPlan().keywordsMap = value;
				PathTree.EditClient.navigation.fms.AllocateImage();
			}
		}

		/// <summary>
		/// Writing re-applies the approach with the current transition through SetApproach, then
		/// stores the runway elevation when the value also names a runway.
		/// </summary>
		public string FormatXmlFile
		{
			get
			{
				return CheckActivator.dataAvailable;
			}
			set
			{
				SetApproach(value, CheckActivator.namesAvailable);
				MapRunway arrivalRunway = DataBase.instance.getRunway(value);
				if (arrivalRunway != null)
				{
					GetModifiedPlan().pathDisposed = (int)arrivalRunway.elevation;
				}
			}
		}

		/// <summary>
		/// Each procedure and transition setter re-runs the matching Set method, taking the other
		/// half from the current plan, so changing either one rebuilds that segment's legs.
		/// </summary>
		public string EditStream
		{
			get
			{
				return CheckActivator.activePath;
			}
			set
			{
				SetDeparture(value, CheckActivator.parentNames);
			}
		}

		public string DisconnectTextFile
		{
			get
			{
				return CheckActivator.managerLength;
			}
			set
			{
				SetArrival(value, CheckActivator.generatorAvailable);
			}
		}

		public string RegisterReference
		{
			get
			{
				return CheckActivator.parentNames;
			}
			set
			{
				SetDeparture(CheckActivator.activePath, value);
			}
		}

		public string EditPane
		{
			get
			{
				return CheckActivator.generatorAvailable;
			}
			set
			{
				SetArrival(CheckActivator.managerLength, value);
			}
		}

		public string CopyImage
		{
			get
			{
				return CheckActivator.namesAvailable;
			}
			set
			{
				SetApproach(CheckActivator.dataAvailable, value);
			}
		}

		/// <summary>
		/// Reading returns the current plan's live list. Writing goes through SetLegs, which
		/// empties the list given and stores a cleaned copy in the pending plan.
		/// </summary>
		public List<Leg> ProcessDirectory
		{
			get
			{
				return CheckActivator.namesInitialized;
			}
			set
			{
				SetLegs(value);
			}
		}

		/// <summary>
		/// Builds an FPL element with the flight number, the activated route typed VOR/LOC with a
		/// NAME, and the SortDeployment plan typed OTHER. The NAME comes from ClearContext, which
		/// reads CheckActivator, so with pending edits it describes the pending plan.
		/// </summary>
		public XElement CloseView()
		{
			XElement flightPlan = new XElement("FPL");
			flightPlan.Add(new XElement("CALLSIGN", PathTree.EditClient.navigation.fms.flightNumber));
			if (ToggleProject != null)
			{
				XElement activeRoute = ToggleProject.OrderMenuItem();
				activeRoute.SetAttributeValue("TYPE", "VOR/LOC");
				activeRoute.Add(new XElement("NAME", ClearContext()));
				flightPlan.Add(activeRoute);
			}
			if (SortDeployment != null)
			{
				XElement otherRoute = SortDeployment.OrderMenuItem();
				otherRoute.SetAttributeValue("TYPE", "OTHER");
				flightPlan.Add(otherRoute);
			}
			return flightPlan;
		}

		/// <summary>
		/// True when a departure runway is set and the route is active with at least two legs. Leg
		/// 1's magnetic course must also be within 5 degrees of the runway heading converted to
		/// magnetic. For example, runway 270 with leg 1 at 273 gives true, and 276 gives false.
		/// </summary>
		public bool IncreaseQueue
		{
			get
			{
				if (OrderMenuItem == null || ProcessDirectory.Count < 2 || !active)
				{
					return false;
				}
				MapRunway mapRunway = DataBase.instance.getRunway(OrderMenuItem);
				return Math.Abs(util.headingDelta(ProcessDirectory[1].magneticCourse, (double)MagDec.instance.trueToMagnetic((double)mapRunway.trueHeading, mapRunway.lat, mapRunway.lon))) < 5.0;
			}
		}

		/// <summary>
		/// Passes the same items array to every non-null fix slot; does nothing when there is no
		/// fix array.
		/// </summary>
		public void HideNetwork(RouteItem[] items)
		{
			if (fms.CDUFixes == null)
			{
				return;
			}
			SolutionSet[] cDUFixes = fms.CDUFixes;
			for (int i = 0; i < cDUFixes.Length; i++)
			{
				SolutionSet fix = cDUFixes[i];
				if (fix != null)
				{
					fix.InsertNode(items);
				}
			}
		}

		/// <summary>
		/// The second space-separated word of line names the field. OTHER returns an empty string
		/// when no offset is set and null otherwise. ARPT5 returns the offset text such as R2.5,
		/// ARPT6 its start waypoint and ARPT4 its end; any other word returns null.
		/// </summary>
		public string FreeNode(string line)
		{
			string text = line.Split(' ')[1];
			if (text == "OTHER")
			{
				if (!CheckActivator.keywordsCount.SearchConnection)
				{
					return "";
				}
				return null;
			}
			if (text == "ARPT5")
			{
				return CheckActivator.keywordsCount.ToString();
			}
			if (text == "ARPT6")
			{
				return CheckActivator.keywordsCount.FindSelection;
			}
			if (text == "ARPT4")
			{
				return CheckActivator.keywordsCount.AddMenu;
			}
			return null;
		}

		/// <summary>
		/// Clears the offset in place on the current plan's field, which also strips the offset
		/// legs from route 0.
		/// </summary>
		public void EditRegistry()
		{
			CheckActivator.keywordsCount.LoadMethod();
		}

		/// <summary>
		/// Replaces the current plan's offset. values[0] is the distance and values[1] the side,
		/// truncated to int, where 0 means right.
		/// </summary>
		public void ViewResource(double[] values)
		{
			CheckActivator.keywordsCount = new PluginEditor.PartitionList(values[0], (int)values[1]);
			PathTree.EditClient.navigation.fms.cduOffsetLights = new bool[2] { true, true };
		}

		/// <summary>
		/// Activates the pending plan, and does nothing without one. Each leg loses its descent
		/// angle and missed-approach mark, and holds lose their modified flag. The context is then
		/// refreshed in this order: RegisterLine, PublishFunction(true), then setIntercept.
		/// </summary>
		public void QuoteImage()
		{
			if (modifiedPlan == null)
			{
				return;
			}
			// Runs only on the change from inactive to active, and only when not on the ground.
			if (!active && !PathTree.EditClient.onGround)
			{
				fms.selectActiveWpt.BatchBuildMethod();
			}
			active = true;
			activePlan = modifiedPlan;
			// Clearing modifiedPlan here means the next edit copies the newly active plan.
			modifiedPlan = null;
			managerLength = null;
			interceptData = null;
			foreach (Leg item in activePlan.namesInitialized)
			{
				item._descendPathDegree = null;
				item._missedApproach = null;
				if (item.holding != null)
				{
					item.holding.hasMod = false;
				}
			}
			fms.showFMSIntercept = false;
			fms.showNDInterceptCourse = null;
			fms.RegisterLine();
			fms.PublishFunction(true);
			// If setIntercept returns false after activation, ActivatorList.QuoteImage.DisposeStream
			// is called.
			if (!fms.setIntercept(out bool _, false, false))
			{
				ActivatorList.QuoteImage.DisposeStream();
			}
		}

		/// <summary>
		/// Discards the pending edits without touching the active plan, and clears the intercept
		/// display and the waiting abeam legs.
		/// </summary>
		internal void AttachRegistry()
		{
			modifiedPlan = null;
			fms.showFMSIntercept = false;
			fms.showNDInterceptCourse = null;
			managerLength = null;
		}

		/// <summary>
		/// Applies a new altitude to the current plan. It drops the first conflicting constraint
		/// from leg 1 on, skipping CI legs and unconstrained legs, then compares the altitude with
		/// viewPerfInit.dataAvailable. PublishFunction(false) runs only when something changed.
		/// </summary>
		internal void GenerateAssistant(int altitude)
		{
			bool changed = false;
			PluginEditor plan = CheckActivator;
			for (int i = 1; i < plan.namesInitialized.Count; i++)
			{
				Leg leg = plan.namesInitialized[i];
				if (leg.trackCode.EndsWith("CI") || leg.altType == AlttypeEnum.none)
				{
					continue;
				}
				// A leg is cleared when the altitude is above its constraint and _vnavDescend is
				// not true. Outside cruise, it is also cleared when the altitude is below the
				// constraint and _vnavDescend is not false. For example, 35000 against a 10000
				// constraint with no descend flag clears it.
				if (!(altitude > leg.alt) || leg._vnavDescend == true)
				{
					if (fms.flightPhase == FlightPhaseEnum.fp_cruise || !(altitude < leg.alt) || leg._vnavDescend == false)
					{
						continue;
					}
				}
				leg.altType = AlttypeEnum.none;
				changed = true;
				// Only the first conflicting constraint is removed per call.
				break;
			}
			// A higher value calls TestTreeNode and counts as a change. A lower one during a VNAV
			// climb calls ProcessToolbar and publishes nothing by itself.
			if (altitude > fms.viewPerfInit.dataAvailable)
			{
				fms.TestTreeNode(altitude, true);
				changed = true;
			}
			else if (altitude < fms.viewPerfInit.dataAvailable && fms.vnavState == FlightPhaseEnum.fp_climb)
			{
				fms.ProcessToolbar();
			}
			if (changed)
			{
				fms.PublishFunction(false);
			}
		}

		/// <summary>
		/// Empties the given list while building a cleaned one. A discontinuity at the start or
		/// right after another is dropped, and trailing ones are trimmed, so [disc, A, disc, disc,
		/// B, disc] becomes [A, disc, B]. The result replaces the pending plan's legs.
		/// </summary>
		private void SetLegs(List<Leg> legs)
		{
			List<Leg> cleaned = new List<Leg>();
			bool previousWasDiscontinuity = true;
			while (legs.Count > 0)
			{
				Leg leg = legs.First();
				legs.RemoveAt(0);
				if (!(leg.isDiscontinuity && previousWasDiscontinuity))
				{
					previousWasDiscontinuity = leg.isDiscontinuity;
					cleaned.Add(leg);
				}
			}
			while (cleaned.Count > 0 && cleaned.Last().isDiscontinuity)
			{
				cleaned.RemoveAt(cleaned.Count - 1);
			}
			GetModifiedPlan().namesInitialized = cleaned;
		}

		/// <summary>
		/// Copies legs and splices procedure in right after index anchor, where −1 means before the
		/// first leg. A waypoint shared at a boundary is merged rather than doubled. With
		/// addDiscontinuities, a discontinuity marks any boundary whose waypoints differ. An empty
		/// procedure leaves the plan unchanged.
		/// </summary>
		private void SetLegs(Leg[] legs, Leg[] procedure, int anchor, bool isDeparture, bool addDiscontinuities)
		{
			if (procedure.Length == 0)
			{
				return;
			}
			List<Leg> result = new List<Leg>();
			// If the anchor leg is itself a discontinuity, it is removed and the splice moves to
			// the leg before it, which can bring anchor down to −1.
			if (anchor >= 0 && legs[anchor].isDiscontinuity)
			{
				int position = 0;
				legs = legs.Where(leg => position++ != anchor).ToArray();
				anchor--;
			}
			// Starts at −1 so that anchor −1 gets a splice point before the first leg.
			for (int i = -1; i < legs.Length; i++)
			{
				Leg current = (i < 0 || i >= legs.Length) ? null : legs[i];
				Leg next = (i + 1 < 0 || i + 1 >= legs.Length) ? null : legs[i + 1];
				// A splice at the very front that is not STAR gets a Leg.fromHere leg as its
				// current leg, so the procedure follows it.
				if (i == -1 && anchor == -1 && !isDeparture)
				{
					current = Leg.fromHere();
				}
				if (current != null)
				{
					result.Add(current);
				}
				if (anchor != i)
				{
					continue;
				}
				bool leadingGap = false;
				bool trailingGap = false;
				Leg first = procedure.First();
				int start = 0;
				int end = procedure.Length - 1;
				// If the current leg and the procedure's first leg share a waypoint id, the
				// procedure's copy is skipped; a different id marks a leading gap.
				if (current != null && first != null)
				{
					if (current.waypoint != null && first.waypoint != null && first.waypoint.id == current.waypoint.id)
					{
						start++;
					}
					else
					{
						leadingGap = true;
					}
				}
				else if (current != null && current.trackCode == "FM")
				{
					leadingGap = true;
				}
				Leg last = procedure.Last();
				// If the next leg and the procedure's last leg share an id, the next leg is
				// skipped (i++) and its segment key passes to the procedure leg; a different id
				// marks a trailing gap. For example, legs [A, B], anchor 0 and procedure [A, X, B]
				// yield [A, X, B] with no gaps.
				if (next != null && last.waypoint != null)
				{
					if (next.waypoint != null && last.waypoint.id == next.waypoint.id)
					{
						i++;
						last.segmentKey = next.segmentKey;
					}
					else
					{
						trailingGap = true;
					}
				}
				if (leadingGap && addDiscontinuities)
				{
					result.Add(Leg.discontinuity());
				}
				for (int k = start; k <= end; k++)
				{
					result.Add(procedure[k]);
				}
				if (trailingGap && addDiscontinuities)
				{
					result.Add(Leg.discontinuity());
				}
			}
			GetModifiedPlan().namesInitialized = DataBase.instance.cleanupLegs(result);
		}

		/// <summary>
		/// Tags every procedure leg with segment, then finds where it goes. An existing segment
		/// with that key is replaced from its first position. Otherwise STAR goes to the front,
		/// APPR before the first DP leg or at the end, and DP at the end.
		/// </summary>
		private void InsertProcedure(string segment, Leg[] procedure, bool addDiscontinuities = true)
		{
			int approachIndex = -1;
			int index = 0;
			bool isDeparture = segment == "STAR";
			IEnumerable<Leg> remaining;
			foreach (Leg leg in procedure)
			{
				leg.segmentKey = segment;
			}
			while (index < ProcessDirectory.Count)
			{
				string key = ProcessDirectory[index].segmentKey;
				// Remembers the first DP leg, so that a new APPR can be put in front of it.
				if (approachIndex == -1 && key == "DP")
				{
					approachIndex = index;
				}
				if (key == segment)
				{
					break;
				}
				index++;
			}
			if (index == ProcessDirectory.Count)
			{
				if (segment == "STAR")
				{
					index = 0;
				}
				else if (segment == "APPR")
				{
					index = approachIndex == -1 ? ProcessDirectory.Count : approachIndex;
				}
				else if (segment == "DP")
				{
					index = ProcessDirectory.Count;
				}
				remaining = ProcessDirectory;
			}
			else
			{
				// When the segment already exists, its old legs are filtered out, and the new legs
				// go in where the first old leg stood.
				remaining = ProcessDirectory.Where(leg => leg.segmentKey != segment);
			}
			// Turns the position into the anchor that SetLegs expects; for example, an existing DP
			// starting at index 5 gives anchor 4.
			index--;
			SetLegs(remaining.ToArray(), procedure, index, isDeparture, addDiscontinuities);
		}

		/// <summary>
		/// Stores the procedure and transition in the pending plan and fetches the procedure legs
		/// for the departure runway. When a runway is set, it puts a runway leg first, with
		/// elevation, magnetic heading, a Baro altitude type and the RW track code; otherwise a
		/// from-here leg goes first. The copied legs are inserted under STAR.
		/// </summary>
		private void SetDeparture(string procedureId, string transition)
		{
			GetModifiedPlan().activePath = procedureId;
			GetModifiedPlan().parentNames = transition;
			TermProc procedure = DataBase.instance.getTermProcById(procedureId);
			List<Leg> legs = new List<Leg>(DataBase.instance.getProcedureLegs(procedure, transition, GetModifiedPlan().keywordsMap));
			string runwayId = GetModifiedPlan().keywordsMap;
			if (runwayId != null)
			{
				MapRunway runway = DataBase.instance.getRunway(runwayId);
				Leg runwayLeg = new Leg();
				runwayLeg.alt = (int)runway.elevation;
				runwayLeg.magneticCourse = MagDec.instance.trueToMagnetic((double)runway.trueHeading, runway.lat, runway.lon);
				runwayLeg.altType = AlttypeEnum.Baro;
				runwayLeg.runway = runway.label;
				runwayLeg.wptLat = (runwayLeg._calc_Lat = runway.lat);
				runwayLeg.wptLon = (runwayLeg._calc_Lon = runway.lon);
				runwayLeg.trackCode = "RW";
				legs.Insert(0, runwayLeg);
			}
			else
			{
				legs.Insert(0, Leg.fromHere());
			}
			InsertProcedure("STAR", DataBase.instance.copyLegs(legs).ToArray(), true);
		}

		/// <summary>
		/// A null or unknown procedure id gives an empty leg array. SetLegs returns early on an
		/// empty array, so clearing the arrival stores the ids but leaves the old APPR legs in the
		/// list.
		/// </summary>
		private void SetArrival(string procedureId, string transition)
		{
			GetModifiedPlan().managerLength = procedureId;
			GetModifiedPlan().generatorAvailable = transition;
			TermProc procedure = DataBase.instance.getTermProcById(procedureId);
			// The approach id (FormatXmlFile) is passed as the third argument of the procedure leg
			// lookup.
			Leg[] legs = (procedure == null) ? new Leg[0] : DataBase.instance.copyLegs(DataBase.instance.getProcedureLegs(procedure, transition, FormatXmlFile)).ToArray();
			InsertProcedure("APPR", legs, true);
		}

		/// <summary>
		/// Stores the approach and transition, re-runs SetArrival when an arrival is set, then
		/// inserts the approach legs under DP. For a runway procedure, the first leg naming a
		/// runway is marked as landing. Otherwise a new landing runway leg is built from the
		/// procedure's runway entry and placed relative to the missed-approach point.
		/// </summary>
		private void SetApproach(string procedureId, string transition)
		{
			GetModifiedPlan().dataAvailable = procedureId;
			GetModifiedPlan().namesAvailable = transition;
			if (GetModifiedPlan().managerLength != null)
			{
				SetArrival(GetModifiedPlan().managerLength, GetModifiedPlan().generatorAvailable);
			}
			TermProc procedure = DataBase.instance.getTermProcById(procedureId);
			IEnumerable<Leg> procedureLegs = (procedure == null) ? (IEnumerable<Leg>)new Leg[0] : DataBase.instance.getProcedureLegs(procedure, transition, null);
			List<Leg> legs = new List<Leg>(DataBase.instance.copyLegs(procedureLegs));
			if (procedure != null)
			{
				if (procedure.isRunway)
				{
					Leg landingLeg = legs.FirstOrDefault(IsRunwayLeg);
					if (landingLeg != null)
					{
						landingLeg.isLanding = true;
					}
				}
				else
				{
					TermProc runwayProc = DataBase.instance.getTermProcById(procedure.rwyID);
					if (runwayProc != null)
					{
						MapRunway runway = DataBase.instance.getRunway(runwayProc.rwyID);
						// With no MAP leg, the runway leg goes at the end. A MAP leg without a
						// waypoint is removed and its path angle passed on to the runway leg that
						// takes its place. A MAP leg with a waypoint gets the runway leg right
						// after it, so a MAP at 3 puts it at 4.
						int missedIndex = legs.FindIndex(leg => leg.isMAP);
						float? pathAngle = null;
						if (missedIndex < 0)
						{
							missedIndex = legs.Count;
						}
						else if (legs[missedIndex].waypoint == null)
						{
							if (legs[missedIndex].fpa.HasValue)
							{
								pathAngle = legs[missedIndex].fpa;
							}
							legs.RemoveAt(missedIndex);
						}
						else
						{
							missedIndex++;
						}
						Leg runwayLeg = new Leg();
						runwayLeg.wptLat = runway.lat;
						runwayLeg.wptLon = runway.lon;
						runwayLeg.magneticCourse = MagDec.instance.trueToMagnetic((double)runway.trueHeading, runway.lat, runway.lon);
						runwayLeg.isLanding = true;
						runwayLeg.trackCode = "RW";
						runwayLeg.runway = runwayProc.rwy;
						runwayLeg.alt = runwayProc.elevation + 50;
						runwayLeg.altType = AlttypeEnum.Baro;
						if (pathAngle.HasValue)
						{
							runwayLeg.fpa = pathAngle;
						}
						DataBase.instance.registerRunway(runwayLeg);
						legs.Insert(missedIndex, runwayLeg);
					}
				}
			}
			InsertProcedure("DP", legs.ToArray(), true);
		}

		/// <summary>
		/// Builds a one-line route string from the origin, the route rows, then the destination.
		/// APPR and DP rows and rows whose parentNames flag is set are skipped. Each row after the
		/// first adds its via (airway name, else propStoreLength, else DIRECT) before its name, so
		/// origin X, rows A and B via J1, and destination Y give X A J1 B Y.
		/// </summary>
		internal string ClearContext()
		{
			StringBuilder text = new StringBuilder();
			bool isFirst = true;
			if (BatchBuildMethod != null)
			{
				text.Append(BatchBuildMethod);
			}
			foreach (SolutionLoader item in CheckActivator.NavigateConnection().Where(entry => entry.parentVersion != "APPR" && entry.parentVersion != "DP" && !entry.parentNames))
			{
				if (text.Length > 0)
				{
					text.Append(" ");
				}
				string via = (item.keywordsMap != null) ? item.keywordsMap.name : (item.propStoreLength ?? "DIRECT");
				string to = item.activePath ?? ((item.dataAvailable == null) ? null : item.dataAvailable.name);
				if (!isFirst)
				{
					text.Append(via).Append(" ");
				}
				else
				{
					isFirst = false;
				}
				text.Append(to);
			}
			if (NavigateConnection != null)
			{
				text.Append(" ").Append(NavigateConnection);
			}
			return text.ToString();
		}

		/// <summary>
		/// Loads a planner route and activates it. Origin and destination are set first because
		/// their setters clear the procedure fields filled in afterwards. Setting the three
		/// transitions to null re-runs SetDeparture, SetArrival and SetApproach, so the departure
		/// is rebuilt once the runway set just above is known. QuoteImage then makes the result
		/// active.
		/// </summary>
		internal void EnableEditor(Route route)
		{
			BatchBuildMethod = route.startIcao;
			NavigateConnection = route.endIcao;
			List<Leg> legs = new List<Leg>();
			foreach (Route.Leg routeLeg in route.getLegs(true))
			{
				Leg leg = Leg.fromWaypoint(routeLeg.airway, DataBase.instance.getWaypoint(routeLeg.waypoint));
				leg.airway = DataBase.instance.getAirway(routeLeg.airway);
				legs.Add(leg);
			}
			SetLegs(legs);
			EditStream = (route.departure != null) ? route.departure.id : null;
			DisconnectTextFile = (route.arrival != null) ? route.arrival.id : null;
			if (route.departureRunwayID != null)
			{
				OrderMenuItem = route.departureRunwayID;
			}
			RegisterReference = null;
			EditPane = null;
			CopyImage = null;
			QuoteImage();
		}

		/// <summary>
		/// Splices a company route into the enroute part of the pending plan. STAR, APPR and DP
		/// legs are filtered out and dropped from the rebuilt list. The company legs get TF codes
		/// and positions from their own waypoints. Origin and destination are then set, which
		/// clears the procedure ids.
		/// </summary>
		internal void JoinEditor(CompanyRoute companyRoute)
		{
			List<Leg> enrouteLegs = GetModifiedPlan().namesInitialized.Where(leg => leg.segmentKey != "APPR" && leg.segmentKey != "DP" && leg.segmentKey != "STAR").ToList();
			int insertIndex = -1;
			foreach (Leg leg in enrouteLegs)
			{
				if (leg.segmentKey == "APPR" || leg.segmentKey == "DP")
				{
					break;
				}
				// The filtered list holds no APPR or DP legs, so this ends at the last enroute
				// index. With no enroute legs it stays at −1, and SetLegs then starts the list
				// with a from-here leg.
				insertIndex++;
			}
			foreach (Leg leg in companyRoute.legs)
			{
				leg.wptLat = leg.waypoint.lat;
				leg.wptLon = leg.waypoint.lon;
				leg.trackCode = "TF";
			}
			SetLegs(enrouteLegs.ToArray(), companyRoute.legs.ToArray(), insertIndex, false, false);
			if (companyRoute.origin != null)
			{
				BatchBuildMethod = companyRoute.origin.icao;
			}
			if (companyRoute.destination != null)
			{
				NavigateConnection = companyRoute.destination.icao;
			}
		}

		/// <summary>
		/// Puts the route row's waypoint after the leg at previousIndex, direct or on the row's airway through
		/// the airway's fixes between the previous waypoint and it.
		/// </summary>
		private void EditFunction(SolutionLoader entry, Waypoint previous, int previousIndex)
		{
			Airway airway = entry.keywordsMap;
			List<Leg> legs = new List<Leg>();
			if (airway != null && previous != null)
			{
				int from = airway.waypoints.FindIndex(w => w.id == previous.id);
				int to = airway.waypoints.FindIndex(w => w.id == entry.dataAvailable.id);
				if (from >= 0 && to >= 0 && from != to)
				{
					// The fixes strictly between the two are added in airway order, forward or
					// backward; previous at 2 and entry at 5 adds fixes 3 and 4, while 5 to 2 adds
					// 4 then 3.
					int step = Math.Sign(to - from);
					for (int i = from + step; i != to; i += step)
					{
						legs.Add(Leg.fromWaypoint(airway.name, airway.waypoints[i]));
					}
				}
			}
			legs.Add(Leg.fromWaypoint(airway == null ? null : airway.name, entry.dataAvailable));
			foreach (Leg leg in legs)
			{
				leg.airway = airway;
				leg.segmentKey = entry.parentVersion;
			}
			// Spliced after previousIndex without discontinuities; SetLegs merges a matching
			// waypoint at either end.
			SetLegs(GetModifiedPlan().namesInitialized.ToArray(), legs.ToArray(), previousIndex, false, false);
		}

		/// <summary>A procedure's leg to the runway.</summary>
		private static bool IsRunwayLeg(Leg leg)
		{
			return leg.runway != null;
		}

		/// <summary>
		/// Handles an edit on a key of the form NAME[n], where n is read from between the brackets.
		/// A null value deletes. A VIA value must name an airway that contains the previous leg's
		/// waypoint, and is parked in parentNames. Any other value is treated as a waypoint,
		/// filtered by a parked airway; a single match is spliced in, and several return a
		/// selection list.
		/// </summary>
		internal string EditClient(string key, string value)
		{
			string[] parts = key.Split('[');
			int index = int.Parse(parts[1].Split(']')[0]);
			bool isAirway = parts[0] == "VIA";
			int previousIndex = index - 1;
			if (value == null)
			{
				List<Leg> legs = GetModifiedPlan().namesInitialized;
				string segment = legs[index].segmentKey;
				// Walks back, removing legs of the same segment. For example, keys [x, J, J, J]
				// with index 3 remove legs 3 and 2, then leg 1 becomes the discontinuity.
				while (index > 0 && legs[index - 1].segmentKey == segment)
				{
					legs.RemoveAt(index--);
				}
				legs[index] = Leg.discontinuity();
				GetModifiedPlan().namesInitialized = DataBase.instance.cleanupLegs(legs);
				return null;
			}
			Waypoint previous = (previousIndex < 0 || previousIndex >= ProcessDirectory.Count) ? null : ProcessDirectory[previousIndex].waypoint;
			if (isAirway)
			{
				Airway airway = DataBase.instance.getAirway(value);
				if (airway == null)
				{
					return "Invalid Input";
				}
				if (previous == null || !airway.contains(previous))
				{
					return "Invalid Input";
				}
				// The plan is not changed yet; the airway only filters the next waypoint entry for
				// this row.
				parentNames[index] = airway;
				return null;
			}
			Waypoint[] candidates = DataBase.instance.getWaypoint(value);
			if (candidates.Length == 0)
			{
				return "Invalid Input";
			}
			Airway viaAirway = null;
			if (parentNames.ContainsKey(index))
			{
				viaAirway = parentNames[index];
				if (viaAirway != null)
				{
					candidates = candidates.Where(candidate => viaAirway.contains(candidate)).ToArray();
				}
				if (candidates.Length == 0)
				{
					return "Invalid Input";
				}
			}
			if (candidates.Length == 1)
			{
				string segmentName = (viaAirway == null) ? null : viaAirway.name;
				SolutionLoader entry = new SolutionLoader(viaAirway, candidates[0], segmentName);
				// The parked airway is used up once the waypoint is placed.
				parentNames.Remove(index);
				EditFunction(entry, previous, previousIndex);
				return null;
			}
			double lat;
			double lon;
			if (previous != null)
			{
				lat = previous.lat;
				lon = previous.lon;
			}
			else
			{
				// Without a previous waypoint, candidates are ranked from the first two values of
				// RemoveOutline.
				lat = PathTree.EditClient.navigation.fms.RemoveOutline()[0];
				lon = PathTree.EditClient.navigation.fms.RemoveOutline()[1];
			}
			return ChangeStore(key, "PLACE2", value, candidates, lat, lon);
		}

		/// <summary>
		/// Makes leg 1 a TF leg on the context's intercept course and shows that course on the ND.
		/// Leg 0 is replaced by a virtual from-here leg placed at −640 along that true course from
		/// leg 1, carrying the current ground speed. Needs interceptCourse to have a value.
		/// </summary>
		internal void SearchBuilder()
		{
			if (GetModifiedPlan().namesInitialized.Count <= 1)
			{
				return;
			}
			Leg target = GetModifiedPlan().namesInitialized[1];
			target.magneticCourse = fms.interceptCourse.Value;
			fms.showNDInterceptCourse = (double)target.magneticCourse;
			target.trackCode = "TF";
			target._isDirectTo = false;
			double trueCourse = MagDec.instance.magneticToTrue((double)fms.interceptCourse.Value, target._calc_Lat, target._calc_Lon);
			Leg start = Leg.fromHere();
			util.translate(target._calc_Lat, target._calc_Lon, trueCourse, -640.0, out start._calc_Lat, out start._calc_Lon);
			start._isVirtual = true;
			start._actGroundSpeed = PathTree.EditClient.groundSpeedKTS;
			GetModifiedPlan().namesInitialized.RemoveAt(0);
			GetModifiedPlan().namesInitialized.Insert(0, start);
		}

		/// <summary>
		/// Rebuilds leg 0 as the start of a direct path to leg 1. Near wings level (bank under 10),
		/// the start moves ahead along track for bankChange/3 seconds at ground speed, where
		/// bankChange runs from the current bank to +25 (right turn) or −25. For example, bank 0, a
		/// right turn and 360 kt give 25/3 × 0.1 ≈ 0.83.
		/// </summary>
		internal void SaveSymbol(List<Leg> legs)
		{
			if (legs.Count < 2)
			{
				return;
			}
			double[] position = fms.RemoveOutline();
			double track = PathTree.EditClient.trueTrack;
			double groundSpeed = PathTree.EditClient.groundSpeedKTS;
			double bearing = util.trueBearing(position[0], position[1], legs[1].wptLat, legs[1].wptLon);
			double bankChange = Math.Abs((((track - bearing + 360.0) % 360.0 > 180.0) ? 25 : -25) - PathTree.EditClient.bank);
			if (Math.Abs(PathTree.EditClient.bank) < 10.0)
			{
				util.translate(position[0], position[1], track, bankChange / 3.0 * groundSpeed / 3600.0, out position[0], out position[1]);
			}
			legs[0]._calc_Lat = position[0];
			legs[0]._calc_Lon = position[1];
			legs[0]._history = null;
			// If the bearing to leg 1 differs from track by more than 3 degrees and calcTurn finds
			// a turn, leg 0 moves to the turn end with a straight-then-turn history, and leg 1 is
			// flagged as direct-to.
			if (Math.Abs(util.headingDelta(track, bearing)) > 3.0 && util.calcTurn(position[0], position[1], track, groundSpeed, 25.0, null, legs[1].wptLat, legs[1].wptLon, out double turnLat, out double turnLon, out string turnDirection, out double arcStart, out double arcEnd))
			{
				legs[0]._calc_Lat = turnLat;
				legs[0]._calc_Lon = turnLon;
				legs[0]._history = new List<RouteItem>();
				legs[0]._history.Add(new RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, position[0], position[1]));
				legs[0]._history.Add(new RouteItem(RouteItem.ItemTypeEnum.TurnTo, turnLat, turnLon, (string)null, (float)track, (float)arcStart, (float)arcEnd, turnDirection, (DateTime?)null, 0, legs[0]._missedApproach == true));
				legs[1]._isDirectTo = true;
			}
			legs[1].trackCode = "TF";
		}

		/// <summary>
		/// Inserts the waiting abeam legs right after leg 0 of the current list and recomputes leg
		/// 0; managerLength must be non-null here.
		/// </summary>
		internal void CloneDeployment()
		{
			ProcessDirectory.InsertRange(1, managerLength);
			SaveSymbol(ProcessDirectory);
			managerLength = null;
		}

		/// <summary>
		/// For each leg with a fixed position from startIndex up to, but not including, endIndex,
		/// adds a copy placed at its abeam point on the line from `from` toward `to`. Each copy is
		/// TF, carries the original wind and a private-waypoint label, and has no database
		/// waypoint. Returns null instead of an empty list.
		/// </summary>
		private List<Leg> BuildAbeamLegs(Leg from, Leg to, List<Leg> legs, int endIndex, int startIndex)
		{
			List<Leg> list = new List<Leg>();
			double bearing = util.trueBearing(from._calc_Lat, from._calc_Lon, to._calc_Lat, to._calc_Lon);
			double abeamLat = 0.0;
			double abeamLon = 0.0;
			for (int i = startIndex; i < endIndex; i++)
			{
				Leg leg = legs[i];
				if (!leg.hasFixedPosition)
				{
					continue;
				}
				util.calcAbeam(from._calc_Lat, from._calc_Lon, bearing, leg._calc_Lat, leg._calc_Lon, out abeamLat, out abeamLon);
				Leg abeamLeg = new Leg(leg);
				abeamLeg.wptLat = (abeamLeg._calc_Lat = abeamLat);
				abeamLeg.wptLon = (abeamLeg._calc_Lon = abeamLon);
				abeamLeg.trackCode = "TF";
				abeamLeg.specialLabel = CreatePrivateWaypoint(leg.displayString, abeamLat, abeamLon);
				abeamLeg.wind = leg.wind;
				abeamLeg.waypoint = null;
				list.Add(abeamLeg);
			}
			if (list.Count <= 0)
			{
				return null;
			}
			return list;
		}

		/// <summary>
		/// Replaces leg 0 with a labelled from-here leg, then adds a hold after it through
		/// ConnectAddin(0) and returns its text.
		/// </summary>
		internal string UpdateEmulator()
		{
			Leg here = Leg.fromHere();
			here.specialLabel = CreatePrivateWaypoint(null, here._calc_Lat, here._calc_Lon);
			if (GetModifiedPlan().namesInitialized.Count > 0)
			{
				GetModifiedPlan().namesInitialized.RemoveAt(0);
			}
			GetModifiedPlan().namesInitialized.Insert(0, here);
			return ConnectAddin(0);
		}

		/// <summary>
		/// Picks the leg to hold at, either by identifier (first match from leg 1 on) or by row,
		/// where row r means leg r+1. Ambiguous identifiers return a selection list ranked around
		/// RemoveOutline's position, and a unique name not in the plan returns a message. The
		/// chosen leg must exist and have a fixed position.
		/// </summary>
		internal string ChangeLine(string key, string header, string ident, string lineIndex)
		{
			int? legIndex = null;
			if (lineIndex == null)
			{
				Waypoint[] waypoints = DataBase.instance.getWaypoint(ident);
				if (waypoints.Length == 0)
				{
					return "Invalid Input";
				}
				if (waypoints.Length > 1)
				{
					double[] position = fms.RemoveOutline();
					return ChangeStore(key, "PLACE2", ident, waypoints, position[0], position[1]);
				}
				Waypoint waypoint = waypoints[0];
				for (int i = 1; i < ProcessDirectory.Count; i++)
				{
					if (ProcessDirectory[i].displayString == waypoint.name)
					{
						legIndex = i;
						break;
					}
				}
				if (!legIndex.HasValue)
				{
					return string.Concat(new object[4] { "'", waypoint.id, "' not in the FMS waypoint list, use <- ", waypoint.name });
				}
			}
			else
			{
				legIndex = int.Parse(lineIndex) + 1;
			}
			if (legIndex.Value >= ProcessDirectory.Count || !ProcessDirectory[legIndex.Value].hasFixedPosition)
			{
				return "Invalid Input";
			}
			return ConnectAddin(legIndex.Value);
		}

		/// <summary>
		/// Inserts a hold copy of the leg right after it, using the context's hold speed or 220
		/// when there is none. It returns the number of holds from leg 1 up to, but not including,
		/// the leg: holds at 2 and 4 with legIndex 5 give Nb Holdings :2. SaveBookmark recognises
		/// this text when it comes back as an entry.
		/// </summary>
		internal string ConnectAddin(int legIndex)
		{
			Leg leg = ProcessDirectory[legIndex];
			int holdSpeed = fms.RebuildDockingPane() ?? 220;
			Leg holding = leg.toHolding(holdSpeed);
			GetModifiedPlan().namesInitialized.Insert(legIndex + 1, holding);
			int count = 0;
			for (int i = 1; i < legIndex; i++)
			{
				if (GetModifiedPlan().namesInitialized[i].isHolding)
				{
					count++;
				}
			}
			return string.Concat("Nb Holdings :", count);
		}

		/// <summary>
		/// Returns the next hold index, or −1 when holdIndex is the last hold or there are none;
		/// with 3 holds, 0 → 1, 1 → 2 and 2 → −1.
		/// </summary>
		internal int RebuildContext(int holdIndex)
		{
			int count = 0;
			for (int i = 1; i < CheckActivator.namesInitialized.Count; i++)
			{
				if (CheckActivator.namesInitialized[i].isHolding)
				{
					count++;
				}
			}
			if (holdIndex + 1 >= count || count <= 0)
			{
				return -1;
			}
			return holdIndex + 1;
		}

		internal void DetachDatabase(int holdIndex)
		{
			// Creating the pending plan first makes BuildStub, which reads CheckActivator, return
			// a leg from the pending plan.
			GetModifiedPlan();
			Leg holdLeg = BuildStub(holdIndex, out bool _);
			if (holdLeg == null)
			{
				return;
			}
			holdLeg.holding.exiting = true;
		}

		/// <summary>
		/// Edits the chosen hold on the pending plan, according to key, after marking it modified.
		/// 'EFC ' stores the entered course plus 180 mod 360 as inbound (090 → 270) and is refused
		/// for holds with a pdbRadial. HOLD takes course/turn; LEG and DIST each set one length and
		/// clear the other; LSPD sets or clears EFC; SPD goes to PublishMenuItem.
		/// </summary>
		internal string CleanDockingPane(string key, string value, int holdIndex)
		{
			bool? isRightTurn = null;
			GetModifiedPlan();
			Leg holdLeg = BuildStub(holdIndex, out bool _, out int legIndex);
			if (holdLeg == null)
			{
				return null;
			}
			if (holdLeg.pdbRadial.HasValue && key == "EFC ")
			{
				return "Invalid Input";
			}
			holdLeg.holding.hasMod = true;
			if (key == "EFC ")
			{
				if (!int.TryParse(value, out var course))
				{
					return "Invalid Input";
				}
				holdLeg.holding.inboundCourse = (course + 180) % 360;
				holdLeg.holding.autoInbound = false;
				holdLeg.magneticCourse = (float)holdLeg.holding.inboundCourse;
				return null;
			}
			if (key == "HOLD")
			{
				string[] parts = value.Split('/');
				if (parts.Length > 1)
				{
					if (parts[1] == "L")
					{
						isRightTurn = false;
					}
					else
					{
						if (parts[1] != "R")
						{
							return "Invalid Input";
						}
						isRightTurn = true;
					}
				}
				// The course part is parsed when it is the only part or non-empty, so "/R" changes
				// only the turn, and 400/L gives course 40 with a left turn.
				if (parts.Length == 1 || parts[0].Length > 0)
				{
					if (!int.TryParse(parts[0], out var inbound))
					{
						return "Invalid Input";
					}
					holdLeg.holding.inboundCourse = (holdLeg.magneticCourse = inbound % 360);
				}
				if (isRightTurn.HasValue)
				{
					holdLeg.holding.isRightTurn = isRightTurn.Value;
				}
				holdLeg.holding.autoInbound = false;
				return null;
			}
			if (key == "LEG")
			{
				if (!float.TryParse(value, out var legTime))
				{
					return "Invalid Input";
				}
				holdLeg.holding.legTime = legTime;
				holdLeg.holding.autoLegTime = false;
				holdLeg.holding.distance = null;
				return null;
			}
			if (key == "LSPD")
			{
				if (value == null)
				{
					holdLeg.holding.EFC = null;
					return null;
				}
				if (!util.parseTime(value, PathTree.EditClient.currentTime(), out DateTime expectedClearance))
				{
					return "Invalid Input";
				}
				holdLeg.holding.EFC = expectedClearance;
				return null;
			}
			if (key == "DIST")
			{
				if (!float.TryParse(value, out var distance))
				{
					return "Invalid Input";
				}
				holdLeg.holding.distance = (double)distance;
				holdLeg.holding.autoLegTime = false;
				holdLeg.holding.legTime = null;
				return null;
			}
			if (key == "SPD")
			{
				return PublishMenuItem(key, legIndex, value);
			}
			return null;
		}

		internal Leg BuildStub(int holdIndex, out bool isActiveHold)
		{
			return BuildStub(holdIndex, out isActiveHold, out int _);
		}

		/// <summary>
		/// Finds the holdIndex-th hold, counting from 0, from leg 1 on in the current plan, and
		/// also returns its leg index. isActiveHold becomes true when the current plan is the
		/// active one and leg 1 is a hold. When nothing matches it returns null, with legIndex at
		/// the last hold seen, or 0.
		/// </summary>
		internal Leg BuildStub(int holdIndex, out bool isActiveHold, out int legIndex)
		{
			isActiveHold = false;
			legIndex = 0;
			for (int i = 1; i < CheckActivator.namesInitialized.Count; i++)
			{
				if (CheckActivator.namesInitialized[i].isHolding)
				{
					legIndex = i;
					if (CheckActivator == ToggleProject && i == 1)
					{
						isActiveHold = true;
					}
					if (holdIndex == 0)
					{
						return CheckActivator.namesInitialized[i];
					}
					holdIndex--;
				}
			}
			return null;
		}

		/// <summary>
		/// Handles an entry on row lineIndex, which is leg lineIndex+1. Null deletes: a
		/// discontinuity is removed, and any other leg becomes a discontinuity that keeps its
		/// segment key. A deleteIndex with an entry that has no slash cuts out the legs in between.
		/// Otherwise the entry is parsed into a leg and inserted at the row.
		/// </summary>
		internal string SaveBookmark(string key, int lineIndex, string entry, string deleteIndex)
		{
			int index = lineIndex + 1;
			List<Leg> list = new List<Leg>();
			managerLength = null;
			if (entry == null)
			{
				list.AddRange(ProcessDirectory);
				if (index >= ProcessDirectory.Count)
				{
					return "Cannot delete last waypoint";
				}
				if (ProcessDirectory[index].isDiscontinuity)
				{
					list.RemoveAt(index);
				}
				else
				{
					string segmentKey = list[index].segmentKey;
					list[index] = Leg.discontinuity();
					list[index].segmentKey = segmentKey;
				}
				ProcessDirectory = list;
				fms.showFMSIntercept = false;
				return null;
			}
			if (entry.StartsWith("Nb Holdings :"))
			{
				// Text returned by ConnectAddin is rewritten around its number and entered again,
				// then a hold is put at the row.
				int holdNumber = int.Parse(entry.Split(':')[1]);
				SaveBookmark(key, lineIndex, string.Concat("/o", holdNumber, "/o"), null);
				return ConnectAddin(index);
			}
			if (deleteIndex != null && !entry.Contains("/"))
			{
				// The target row is offset by one as well. Only targets at or after the row are
				// cut here; for example, row 0 and target row 2 keep leg 0 plus legs 3 onwards.
				int target = int.Parse(deleteIndex) + 1;
				if (target >= index)
				{
					for (int i = 0; i < index; i++)
					{
						list.Add(ProcessDirectory[i]);
					}
					for (int j = target; j < ProcessDirectory.Count; j++)
					{
						list.Add(ProcessDirectory[j]);
					}
					// When the cut starts at leg 1, leg 0 becomes a fresh from-here leg and the
					// path to the new leg 1 is recomputed. The skipped fixed legs become abeam
					// candidates for CloneDeployment, and interceptCourse is set to the negated
					// course of the new leg 1.
					if (index == 1)
					{
						list.RemoveAt(0);
						list.Insert(0, Leg.fromHere());
						SaveSymbol(list);
						if (list[1].waypoint == null)
						{
							list[1].specialLabel = CreatePrivateWaypoint(null, list[1].wptLat, list[1].wptLon);
						}
						managerLength = BuildAbeamLegs(Leg.fromHere(), ProcessDirectory[target], ProcessDirectory, target, index);
						fms.interceptCourse = -(int)list[1].magneticCourse;
					}
					fms.showFMSIntercept = index == 1;
					ProcessDirectory = list;
					return null;
				}
			}
			// Beyond row 1, a new leg cannot follow a leg with one of these track codes.
			if (index > 1 && new string[]
			{
				"CF",
				"FC",
				"FD",
				"DF",
				"CR",
				"FA"
			}.Contains(ProcessDirectory[index - 1].trackCode))
			{
				return "Invalid Input";
			}
			string error = ParseWaypointEntry(entry, key, ref index, ProcessDirectory, out Leg leg, out bool addDiscontinuity);
			if (error != null)
			{
				return error;
			}
			// Entering the waypoint the row already holds replaces that leg instead of inserting a
			// duplicate.
			bool sameWaypoint = index < ProcessDirectory.Count && ProcessDirectory[index].waypoint != null && leg.waypoint != null && ProcessDirectory[index].waypoint.id == leg.waypoint.id;
			if (sameWaypoint && index == 1)
			{
				fms.interceptCourse = -(int)ProcessDirectory[1].magneticCourse;
			}
			list.AddRange(ProcessDirectory);
			if (index < list.Count && !sameWaypoint)
			{
				// A displaced leg that was on an airway loses its airway and segment; otherwise
				// the new leg joins its segment.
				if (list[index].airway != null)
				{
					list[index].airway = null;
					list[index].segmentKey = null;
				}
				else
				{
					leg.segmentKey = list[index].segmentKey;
				}
				if (addDiscontinuity)
				{
					list.Insert(index, Leg.discontinuity());
				}
			}
			if (sameWaypoint)
			{
				list.RemoveAt(index);
			}
			// Inserting at row 1 rebuilds leg 0 from the present position and recomputes the turn
			// to the new leg.
			if (index == 1)
			{
				if (list.Count > 0)
				{
					list.RemoveAt(0);
				}
				list.Insert(0, Leg.fromHere());
				if (!sameWaypoint)
				{
					fms.interceptCourse = null;
				}
				list.Insert(index, leg);
				SaveSymbol(list);
			}
			else
			{
				list.Insert(index, leg);
			}
			fms.showFMSIntercept = index == 1;
			ProcessDirectory = list;
			return null;
		}

		/// <summary>
		/// Adds an extended runway point before the last landing leg. The landing leg gets the path
		/// angle, and any earlier extension is removed along with the discontinuities around it.
		/// The new point lies distance back along the runway heading, with altitude raised by
		/// sin(angle) × 6076.11549 × distance; 3 degrees at 5 gives about 1590.
		/// </summary>
		internal void ResolveMethod(float distance, float pathAngle)
		{
			List<Leg> list = new List<Leg>();
			Leg landingLeg = ProcessDirectory.LastOrDefault(leg => leg.isLanding);
			if (landingLeg == null)
			{
				return;
			}
			landingLeg.fpa = pathAngle;
			list.AddRange(ProcessDirectory);
			MapRunway mapRunway = DataBase.instance.getRunway(FormatXmlFile);
			// Scans from the end and stops after the first extension removed.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				if (!ProcessDirectory[i]._isRunwayExt)
				{
					continue;
				}
				list.RemoveAt(i);
				if (i < list.Count && list[i].isDiscontinuity)
				{
					list.RemoveAt(i);
				}
				if (i > 0 && list[i - 1].isDiscontinuity)
				{
					list.RemoveAt(i - 1);
				}
				break;
			}
			int landingIndex = list.IndexOf(landingLeg);
			Leg extension = new Leg();
			extension._isRunwayExt = true;
			extension.trackCode = "TF";
			util.translate(landingLeg._calc_Lat, landingLeg._calc_Lon, (double)mapRunway.trueHeading, (double)(-distance), out extension.wptLat, out extension.wptLon);
			extension._calc_Lat = extension.wptLat;
			extension._calc_Lon = extension.wptLon;
			extension.altType = AlttypeEnum.Baro;
			int climb = (int)Math.Round(Math.Sin(pathAngle * Math.PI / 180.0) * 6076.11549 * distance);
			extension.alt = landingLeg.alt + climb;
			PrivateWaypoint privateWaypoint = DataBase.instance.createPrivateWaypoint(string.Concat("RWY", mapRunway.label));
			((Waypoint)privateWaypoint).lat = extension.wptLat;
			((Waypoint)privateWaypoint).lon = extension.wptLon;
			extension.specialLabel = ((Waypoint)privateWaypoint).getName();
			// Inserting three times at the same index leaves discontinuity, extension,
			// discontinuity in front of the landing leg.
			list.Insert(landingIndex, Leg.discontinuity());
			list.Insert(landingIndex, extension);
			list.Insert(landingIndex, Leg.discontinuity());
			ProcessDirectory = list;
		}

		/// <summary>
		/// Splits an entry into an identifier and its last three characters read as a number, so
		/// ABC270 gives ABC and 270. With a degree sign present, the three characters before the
		/// first dot are used instead. Entries of three characters or fewer fail.
		/// </summary>
		private bool SplitPlaceBearing(string entry, out string place, out double bearing)
		{
			if (entry.Length > 3)
			{
				int end = entry.Length;
				if (entry.Contains("°"))
				{
					end = entry.IndexOf('.');
				}
				string text = entry.Substring(end - 3);
				place = entry.Substring(0, end - 3);
				return double.TryParse(text, out bearing);
			}
			place = null;
			bearing = 0.0;
			return false;
		}

		private string CreatePrivateWaypoint(string name, double lat, double lon)
		{
			return DataBase.instance.createPrivateWaypoint(lat, lon, name);
		}

		private string CreatePrivateWaypoint(string name, double lat, double lon, int stationId, double bearing, double distance)
		{
			return DataBase.instance.createPrivateWaypoint(lat, lon, name, stationId, bearing, distance, false);
		}

		/// <summary>
		/// Turns a waypoint entry into a leg, trying these forms in order. NAME/dist gives an
		/// along-track point from the leg at index, and PLACEbrg/dist a point from a station.
		/// PLACEbrg/PLACEbrg gives a radial intersection. Then comes a coordinate that
		/// FunctionService.SplitPage accepts, and finally a plain identifier. addDiscontinuity is
		/// false only for along-track points.
		/// </summary>
		private string ParseWaypointEntry(string entry, string key, ref int index, List<Leg> legs, out Leg leg, out bool addDiscontinuity)
		{
			leg = null;
			addDiscontinuity = true;
			if (entry.Contains("/"))
			{
				string[] parts = entry.Split('/');
				if (parts.Length != 2)
				{
					return "Invalid Input";
				}
				if (index < legs.Count && legs[index].displayString == parts[0] && float.TryParse(parts[1], out var alongDistance))
				{
					Leg current = legs[index];
					Leg previous = (index <= 1) ? null : legs[index - 1];
					Leg next = (index >= legs.Count - 1) ? null : legs[index + 1];
					bool valid = true;
					// A negative distance goes back along the current leg and a positive one
					// forward along the next. The neighbour on that side must have a fixed
					// position, and the leg must be long enough: a current leg of 10 accepts −8
					// but not −12.
					if (valid && alongDistance < 0f && previous != null && !previous.hasFixedPosition)
					{
						valid = false;
					}
					if (valid && alongDistance > 0f && next != null && !next.hasFixedPosition)
					{
						valid = false;
					}
					if (valid && alongDistance < 0f && current.distance < 0f - alongDistance)
					{
						valid = false;
					}
					if (valid && alongDistance > 0f && (next == null || next.distance < alongDistance))
					{
						valid = false;
					}
					if (!valid)
					{
						return "Invalid Input";
					}
					float course = (alongDistance < 0f) ? current.magneticCourse : next.magneticCourse;
					double trueCourse = MagDec.instance.magneticToTrue((double)course, current._calc_Lat, current._calc_Lon);
					util.translate(current._calc_Lat, current._calc_Lon, trueCourse, (double)alongDistance, out double lat, out double lon);
					leg = Leg.fromLatLon(lat, lon);
					leg.specialLabel = CreatePrivateWaypoint(current.displayString, lat, lon);
					leg.segmentKey = current.segmentKey;
					addDiscontinuity = false;
					// A point ahead goes in after the current leg, so the insert index moves on by
					// one.
					if (alongDistance > 0f)
					{
						index++;
					}
					return null;
				}
				if (!SplitPlaceBearing(parts[0], out var place, out var firstBearing))
				{
					return "Invalid Input";
				}
				// The selection header carries the bearing as three digits plus the rest of the
				// entry.
				string error = FindWaypoint(place, key, index, string.Concat(string.Format("{0:000}/", firstBearing), parts[1]), out Waypoint station);
				if (error != null)
				{
					return error;
				}
				if (float.TryParse(parts[1], out var distance))
				{
					leg = new Leg();
					float trueBearing = MagDec.instance.magneticToTrue(firstBearing, station.lat, station.lon);
					util.translate(station.lat, station.lon, (double)trueBearing, (double)distance, out leg.wptLat, out leg.wptLon);
					leg.specialLabel = CreatePrivateWaypoint(station.name, leg.wptLat, leg.wptLon, station.id, firstBearing, distance);
					if (station.navaidId.HasValue)
					{
						// pdbRadial is recorded only when the station is a navaid.
						leg.pdbRadial = firstBearing;
					}
					leg.trackCode = "TF";
					return null;
				}
				if (!SplitPlaceBearing(parts[1], out place, out var secondBearing))
				{
					return "Invalid Input";
				}
				error = FindWaypoint(place, key, index, string.Format("${0}:{1}:{2}", station.id, firstBearing, secondBearing), out Waypoint secondStation);
				if (error != null)
				{
					return error;
				}
				MagDec magDec = MagDec.instance;
				double firstTrue = magDec.magneticToTrue(firstBearing, station.lat, station.lon);
				double secondTrue = magDec.magneticToTrue(secondBearing, secondStation.lat, secondStation.lon);
				leg = new Leg();
				if (station.navaidId.HasValue)
				{
					leg.pdbRadial = firstBearing;
				}
				// Uses the intersection of the two true radials, and refuses the entry when they
				// do not meet.
				if (!util.intersect(station.lat, station.lon, firstTrue, secondStation.lat, secondStation.lon, secondTrue, ref leg.wptLat, ref leg.wptLon))
				{
					return "Cannot find fix intersection";
				}
				leg.specialLabel = CreatePrivateWaypoint(station.name, leg.wptLat, leg.wptLon);
				leg.trackCode = "TF";
				return null;
			}
			if (FunctionService.SplitPage(entry, out double latitude, out double longitude, out string _))
			{
				leg = Leg.fromLatLon(latitude, longitude);
				leg.specialLabel = CreatePrivateWaypoint(null, latitude, longitude);
				return null;
			}
			string lookupError = FindWaypoint(entry, key, index, "PLACE2", out Waypoint waypoint);
			if (lookupError != null)
			{
				return lookupError;
			}
			leg = Leg.fromWaypoint((string)null, waypoint);
			return null;
		}

		/// <summary>
		/// A single match is returned as is. Several return a selection list, ranked from the
		/// nearest leg waypoint before index, else from one at or after it. With no such waypoint,
		/// the ranking is from 0, 0.
		/// </summary>
		private string FindWaypoint(string ident, string key, int index, string header, out Waypoint waypoint)
		{
			Waypoint[] candidates = DataBase.instance.getWaypoint(ident);
			waypoint = null;
			if (candidates.Length == 0)
			{
				return "Waypoint not found";
			}
			if (candidates.Length == 1)
			{
				waypoint = candidates[0];
				return null;
			}
			double lat = 0.0;
			double lon = 0.0;
			if (ProcessDirectory.Count > 0)
			{
				Waypoint reference = null;
				int i = index - 1;
				while (i >= 0 && reference == null)
				{
					reference = ProcessDirectory[i--].waypoint;
				}
				i = index;
				while (i < ProcessDirectory.Count && reference == null)
				{
					reference = ProcessDirectory[i++].waypoint;
				}
				if (reference != null)
				{
					lat = reference.lat;
					lon = reference.lon;
				}
			}
			return ChangeStore(key, header, ident, candidates, lat, lon);
		}

		/// <summary>
		/// Sets or clears a fix slot; on an ambiguous or unknown ident the message is returned and
		/// the slot is left as it was.
		/// </summary>
		internal string ClearActivator(int fixIndex, string key, string ident)
		{
			if (ident == null)
			{
				fms.CDUFixes[fixIndex] = null;
				return null;
			}
			string text = FindWaypoint(ident, key, 0, "PLACE2", out Waypoint waypoint);
			if (text == null)
			{
				fms.CDUFixes[fixIndex] = new SolutionSet(waypoint);
			}
			return text;
		}

		/// <summary>
		/// Edits one direct entry of a fix, after setting the fix's parentVersion flag. Null clears
		/// the entry. A single integer, or one with a trailing slash, sets only the entry's
		/// parentVersion ("090/" → 90). radial/distance always sets the distance and also sets the
		/// radial when given ("/25" sets distance only).
		/// </summary>
		internal string SortStub(int fixIndex, int directIndex, string value)
		{
			if (fms.CDUFixes[fixIndex] == null)
			{
				return "Invalid Input";
			}
			SolutionSet fix = fms.CDUFixes[fixIndex];
			fix.parentVersion = true;
			if (value == null)
			{
				fix.keywordsMap[directIndex] = null;
				return null;
			}
			string[] parts = value.Split('/');
			if (parts.Length == 1 || value.EndsWith("/"))
			{
				if (!int.TryParse(parts[0], out var course))
				{
					return "Invalid Input";
				}
				fix.keywordsMap[directIndex] = new SolutionSet.ProcessProvider();
				fix.keywordsMap[directIndex].parentVersion = course;
			}
			else
			{
				double? radial = null;
				if (parts[0].Length > 0)
				{
					if (!double.TryParse(parts[0], out var parsedRadial))
					{
						return "Invalid Input";
					}
					radial = parsedRadial;
				}
				if (!double.TryParse(parts[1], out var distance))
				{
					return "Invalid Input";
				}
				fix.keywordsMap[directIndex] = new SolutionSet.ProcessProvider();
				fix.keywordsMap[directIndex].propStoreLength = distance;
				if (radial.HasValue)
				{
					fix.keywordsMap[directIndex].parentVersion = radial.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Formats a fix line: activePath as 00.0 and managerLength as 000.00, padded to 8, then an
		/// ETA whose last digit is seconds/6 (12:34:45 → 12:34:7). Then come the fix name and an
		/// ECHO DIST part with both values rounded to one decimal. Returns null unless both values
		/// exist.
		/// </summary>
		internal string LoadDatabase(int fixIndex)
		{
			if (fms.CDUFixes[fixIndex] == null)
			{
				return null;
			}
			SolutionSet fix = fms.CDUFixes[fixIndex];
			if (!fix.managerLength.HasValue || !fix.activePath.HasValue)
			{
				return null;
			}
			DateTime? eta = null;
			if (fix.namesAvailable != null)
			{
				eta = fix.namesAvailable.FindSelection();
			}
			string text = string.Format("{0:00.0}/{1:000.00}", fix.activePath.Value, fix.managerLength.Value).PadRight(8);
			string etaText = !eta.HasValue ? "" : string.Format("{0:00}:{1:00}:{2:0}", eta.Value.Hour, eta.Value.Minute, eta.Value.Second / 6);
			return string.Concat(text, etaText, string.Format("{0}\nECHO DIST {1:00.0}° {2:0000.00}", fix.propStoreLength.getName(), Math.Round(fix.activePath.Value, 1), Math.Round(fix.managerLength.Value, 1)));
		}

		/// <summary>
		/// Both outputs stay null without a fix or prediction.
		/// </summary>
		internal void FormatAction(int fixIndex, out int? altitude, out double? distance)
		{
			altitude = null;
			distance = null;
			if (fms.CDUFixes[fixIndex] == null)
			{
				return;
			}
			ConfigInfo prediction = fms.CDUFixes[fixIndex].namesAvailable;
			if (prediction == null)
			{
				return;
			}
			altitude = prediction.CloseDisk();
			distance = prediction.BatchBuildStub();
		}

		internal void SortMethod(int fixIndex, int directIndex, out int? altitude, out double? distance)
		{
			altitude = null;
			distance = null;
			if (fms.CDUFixes[fixIndex] == null)
			{
				return;
			}
			SolutionSet.ProcessProvider processProvider = fms.CDUFixes[fixIndex].keywordsMap[directIndex];
			if (processProvider == null || processProvider.parentNames == null)
			{
				return;
			}
			altitude = processProvider.parentNames.CloseDisk();
			distance = processProvider.parentNames.BatchBuildStub();
		}

		/// <summary>
		/// Builds the course/distance text for one direct entry, using entered values first, then
		/// computed ones, else FLY. Returns null unless a course or distance was entered. With both
		/// computed values present, the line is padded to 8 counted characters and followed by ETA,
		/// fix name and ECHO DIST; each computed part subtracts 7 from the count.
		/// </summary>
		internal string FormatProject(int fixIndex, int directIndex)
		{
			if (fms.CDUFixes[fixIndex] == null)
			{
				return null;
			}
			SolutionSet fix = fms.CDUFixes[fixIndex];
			SolutionSet.ProcessProvider processProvider = fix.keywordsMap[directIndex];
			if (processProvider == null || (!processProvider.parentVersion.HasValue && !processProvider.propStoreLength.HasValue))
			{
				return null;
			}
			int padding = 0;
			string distanceText;
			if (processProvider.propStoreLength.HasValue)
			{
				distanceText = processProvider.propStoreLength.Value.ToString();
			}
			else if (processProvider.dataAvailable.HasValue)
			{
				distanceText = string.Concat("ECHO DIST", util.formatDistance(processProvider.dataAvailable.Value), "nmi");
				padding -= 7;
			}
			else
			{
				distanceText = "FLY";
			}
			string courseText;
			if (processProvider.parentVersion.HasValue)
			{
				courseText = string.Format("{0:n1}°", processProvider.parentVersion);
			}
			else if (processProvider.keywordsMap.HasValue)
			{
				courseText = string.Format("{0:000}°", util.roundHeading(processProvider.keywordsMap.Value));
				padding -= 7;
			}
			else
			{
				courseText = "FLY";
			}
			string line = string.Concat(courseText, "/", distanceText);
			padding += line.Length;
			if (processProvider.dataAvailable.HasValue && processProvider.keywordsMap.HasValue)
			{
				DateTime? eta = (processProvider.parentNames != null) ? processProvider.parentNames.FindSelection() : null;
				string etaText = !eta.HasValue ? "" : string.Format("{0:00}:{1:00}:{2:0}", eta.Value.Hour, eta.Value.Minute, eta.Value.Second / 6);
				if (padding < 8)
				{
					line = string.Concat(line, "".PadRight(8 - padding));
				}
				line = string.Concat(line, etaText);
				return string.Concat(line, " ", fix.propStoreLength.getName(), string.Format("ECHO DIST {0:000}° {1:0.0}", processProvider.keywordsMap.Value, processProvider.dataAvailable.Value));
			}
			if (processProvider.parentVersion.HasValue && processProvider.propStoreLength.HasValue)
			{
				line = string.Concat(line, " ", fix.propStoreLength.getName(), string.Format("ECHO DIST {0:000}° {1:0.0}", processProvider.parentVersion.Value, processProvider.propStoreLength.Value));
			}
			return line;
		}

		/// <summary>
		/// Matches the first leg with that display string and returns its database waypoint, else a
		/// temporary waypoint at its computed position.
		/// </summary>
		private IVolatileWaypoint FindVolatileWaypoint(string ident)
		{
			Leg leg = ProcessDirectory.FirstOrDefault(item => item.displayString == ident);
			if (leg == null)
			{
				return null;
			}
			if (leg.waypoint != null)
			{
				return leg.waypoint;
			}
			return new VolatileWaypoint(leg._calc_Lat, leg._calc_Lon, MapItem.MapItemType.WPT, ident);
		}

		/// <summary>
		/// Takes the target from a plan leg, or from the database when no leg matches; on an
		/// ambiguous or unknown name the message is returned and neither vbaAlt nor vbaWaypoint
		/// changes.
		/// </summary>
		internal string UpdateSymbol(string ident, int altitude, string key)
		{
			IVolatileWaypoint target = FindVolatileWaypoint(ident);
			if (target == null)
			{
				string text = FindWaypoint(ident, key, 0, string.Concat("° FROM", altitude), out Waypoint waypoint);
				if (text != null)
				{
					return text;
				}
				target = waypoint;
			}
			fms.vbaAlt = altitude;
			fms.vbaWaypoint = target;
			return null;
		}

		/// <summary>
		/// A null speed clears it and also clears fixedSpeed.
		/// </summary>
		internal void ConnectCommand(int legIndex, int? speed)
		{
			Leg leg = GetModifiedPlan().namesInitialized[legIndex];
			leg.fixedSpeed = speed.HasValue;
			leg.speed = speed;
		}

		/// <summary>
		/// Null clears the leg's wind, and unparseable text is refused. The leg comes from the
		/// current list, which is the active plan's when nothing is pending.
		/// </summary>
		internal string PublishConfig(string key, int legIndex, string value)
		{
			Leg leg = ProcessDirectory[legIndex];
			if (value == null)
			{
				leg.wind = null;
			}
			else
			{
				WindVector wind = WindVector.parse(value);
				if (wind == null)
				{
					return "Invalid Input";
				}
				leg.wind = wind;
			}
			return null;
		}

		/// <summary>
		/// Sets a leg's speed and altitude. A single value is an altitude, and SPD/ALT with either
		/// part blank sets only the other. Landing legs refuse an altitude. Deleting is refused on
		/// CI and landing legs, and otherwise clears altitude, speed and fixedSpeed. Both parts are
		/// checked before anything is written.
		/// </summary>
		internal string PublishMenuItem(string key, int legIndex, string value)
		{
			Leg leg = ProcessDirectory[legIndex];
			if (value == null)
			{
				if (leg.trackCode.EndsWith("CI") || leg.isLanding)
				{
					return "Cannot delete last waypoint";
				}
				leg = GetModifiedPlan().namesInitialized[legIndex];
				leg.altType = AlttypeEnum.none;
				leg.fixedSpeed = false;
				leg.alt = (leg.speed = null);
				return null;
			}
			string[] parts = value.Split('/');
			string speedText = null;
			string altitudeText = null;
			if (parts.Length == 1)
			{
				altitudeText = parts[0];
			}
			else
			{
				if (parts[0].Length > 0)
				{
					speedText = parts[0];
				}
				if (parts[1].Length > 0)
				{
					altitudeText = parts[1];
				}
			}
			AlttypeEnum altitudeType = AlttypeEnum.none;
			int altitude = 0;
			int speed = 0;
			if (altitudeText != null && (leg.isLanding || !FunctionService.QuoteImage.ProcessDatabase(altitudeText, out altitude, out altitudeType)))
			{
				return "Invalid Input";
			}
			if (speedText != null && !int.TryParse(speedText, out speed))
			{
				return "Invalid Input";
			}
			// The leg is fetched again through GetModifiedPlan, so the write goes to the pending
			// plan's list.
			leg = GetModifiedPlan().namesInitialized[legIndex];
			if (altitudeText != null)
			{
				leg.altType = altitudeType;
				leg.alt = altitude;
			}
			if (speedText != null)
			{
				leg.speed = speed;
				leg.fixedSpeed = true;
			}
			return null;
		}

		/// <summary>
		/// Builds the selection text: a header, then every candidate nearest to lat/lon first. A
		/// navaid gets its type, its name on the first line only (cut to 24 characters), its
		/// frequency and its position; other waypoints get a NEW POINT line with their position.
		/// Each entry ends with the candidate id.
		/// </summary>
		internal string ChangeStore(string key, string header, string ident, Waypoint[] candidates, double lat, double lon)
		{
			bool isFirst = true;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("No Waypoint: ").Append(key).Append(" ")
				.Append(header)
				.Append(" ")
				.Append(ident);
			foreach (Waypoint item in candidates.OrderBy(candidate => util.distance(lat, lon, candidate.lat, candidate.lon)))
			{
				string content;
				string content2;
				if (item.navaidId.HasValue)
				{
					CyvoTor.Navaid navaid = DataBase.instance.getNavaid(item.navaidId.Value);
					content = string.Concat(" ", navaid.typeString.PadRight(7), isFirst ? navaid.name : "");
					if (content.Length > 24)
					{
						content = content.Substring(0, 24);
					}
					content2 = string.Concat(navaid.freqString.PadRight(7), util.formatLatLon(item.lat, item.lon, false));
				}
				else
				{
					content = "    {NEW POINT}  ";
					content2 = util.formatLatLon(item.lat, item.lon, false).PadLeft(24);
				}
				stringBuilder.Append(" ").Append(content).Append(" ")
					.Append(content2)
					.Append("\na")
					.Append(item.id)
					.Append("/o");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Runs only when the active plan's leg 1 is a hold. It sets the hold's best speed to the
		/// context value, or 220 when there is none, and processes the hold with the aircraft
		/// position and track; RegisterLine follows when process returns true.
		/// </summary>
		internal void PrintDirectory()
		{
			if (ToggleProject == null || ToggleProject.namesInitialized == null || ToggleProject.namesInitialized.Count <= 1 || !ToggleProject.namesInitialized[1].isHolding)
			{
				return;
			}
			PathTree instance = PathTree.EditClient;
			fms.RemoveOutline();
			double latitude = instance.latitude;
			double longitude = instance.longitude;
			Holding holding = ToggleProject.namesInitialized[1].holding;
			holding.bestSpeed = fms.RebuildDockingPane() ?? 220;
			if (holding.process(latitude, longitude, instance.trueTrack))
			{
				fms.RegisterLine();
			}
		}

		/// <summary>
		/// Sets approach, approach transition, arrival transition and arrival to empty strings
		/// through their setters, so every later read goes to the pending plan. It then removes
		/// legs from the end until it reaches one with no segment key; for example, keys [null, A,
		/// null, DP, DP] lose only the two DP legs.
		/// </summary>
		internal void DetachWindow()
		{
			FormatXmlFile = "";
			CopyImage = "";
			EditPane = "";
			DisconnectTextFile = "";
			lock (ProcessDirectory)
			{
				for (int i = ProcessDirectory.Count - 1; i >= 0; i--)
				{
					if (ProcessDirectory[i].segmentKey == null)
					{
						return;
					}
					ProcessDirectory.RemoveAt(i);
				}
			}
		}
	}
}
