/*
 * Answers parameter requests by turning weather reports, routes, runways and route plans into
 * JSON, and builds an XML element that lists the page handles. Most handlers take a dictionary of
 * string parameters keyed by template strings and return a JObject. Some return null when a
 * required key is missing or a lookup fails. GenerateFile and InsertEditor share the key 25068:
 * GenerateFile writes its report array under it and InsertEditor reads its value from it.
 * DetachProject and GenerateTextFile both pass their legs through RegisterOptions, which grows a
 * bounding box. Only after that is the box used to query map objects. GenerateTextFile also
 * appends each planned route to the shared previousVersion list and returns its index.
 */
using log4net;
using Newtonsoft.Json.Linq;
using BeldaLor;
using CyvoTor;
using GalveVio.Weather;
using static CyvoTor.Webserver;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using Newtonsoft.Json;
using static CyvoTor.RoutePlanner;
namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        internal static pageContent parentVersion;
        public static IS2DataItem<bool> propStoreLength;
        public static IS2DataItem<bool> keywordsMap;
        public static IS2DataItem<bool> dataAvailable;
        public static IS2DataItem<bool> activePath;
        public static IS2DataItem<bool> managerLength;
        public static IS2DataItem<bool> parentNames;
        public static IS2DataItem<double> generatorAvailable;
        public static IS2DataItem<double> namesAvailable;
        public static IS2DataItem<string[]> namesInitialized;
        public static IS2DataItem<string[]> pathDisposed;
        public static IS2DataItem<string[]> childSession;
        public static IS2DataItem<string[]> activeMessage;
        public static IS2DataItem<bool[]> messageHandle;
        public static IS2DataItem<double> keywordsCount;
        public static IS2DataItem<double> syncObject;
        public static IS2DataItem<double> parentMessage;
        public static IS2DataItem<double> namesHandle;
        public static IS2DataItem<double> propStoreMap;
        public static IS2DataItem<bool> nodeAvailable;
        public static IS2DataItem<string[]> addressCollection;
        public static IS2DataItem<string[]> filterID;

        /// <summary>
        /// Keyed by ActivityProvider and declared without an initializer, so it is null until
        /// assigned; colorLength and generatorHeader instead start as empty dictionaries.
        /// </summary>
        static Dictionary<ActivityProvider, IS2DataItem<bool>> lastPropStore;

        public static IS2DataItem<string>[] uri;
        public static IS2DataItem<bool>[] logDisposed;
        public static IS2DataItem<string>[] nextValues;
        public static IS2DataItem<string[]> outputMap;

        public static IS2RPC logID;
        public static IS2DataItem<bool> queryEnabled;
        public static IS2RPC[] currentId;

        public static IS2DataItem<bool>[] containerHandle;
        /// <summary>
        /// Maps each time-period enum value to an RPC handle; starts empty.
        /// </summary>
        static Dictionary<PathTree.TimePeriodEnum, IS2RPC> colorLength = new Dictionary<PathTree.TimePeriodEnum, IS2RPC>();
        public static IS2DataItem<string>[] outputHandle;
        public static IS2DataItem<bool> firstLine;
        public static IS2DataItem<bool> queryHandle;
        public static IS2DataItem<string> syncObjectMap;
        public static IS2DataItem<string> nameAvailable;
        public static IS2DataItem<bool> variableCount;
        public static IS2DataItem<double[]> previousCancel;
        public static IS2DataItem<double> rootNode;
        public static IS2DataItem<double> cancelHandle;
        public static IS2DataItem<double> fontMap;
        public static IS2DataItem<string[]> lastGenerator;

        public static IS2RPC namePosition;
        public static IS2RPC parentQuery;
        public static IS2RPC urlCount;
        public static IS2RPC timerInstance;
        public static IS2RPC activeVariable;
        public static IS2RPC filterHandle;
        public static IS2RPC categoryMap;
        public static IS2RPC parentFilter;
        public static IS2RPC firstWindow;
        public static IS2RPC parentWrapper;
        public static IS2RPC childCancel;
        public static IS2RPC logCache;

        /// <summary>
        /// Maps radio IDs to boolean data items; starts empty.
        /// </summary>
        static Dictionary<RadioIDEnum, IS2DataItem<bool>> generatorHeader = new Dictionary<RadioIDEnum, IS2DataItem<bool>>();

        public static IS2RPC idHeader;

        public static IS2DataItem<string[]> queryCount;

        public static IS2RPC categoryCollection;
        public static IS2RPC nextLock;

        public static IS2RPC windowInitialized;

        public static IS2RPC syncObjectID;
        public static IS2RPC filterSet;
        public static IS2RPC uriInitialized;

        public static IS2RPC idPosition;

        public static IS2RPC generatorInstance;
        public static IS2RPC colorMap;
        public static IS2RPC dataHandle;
        public static IS2RPC addressHandle;
        public static IS2DataItem<string> queryInstance;
        public static IS2RPC containerSet;
        public static IS2RPC activeValues;
        public static IS2RPC idLength;
        public static IS2RPC lockCache;
        public static IS2RPC optionsHandle;
        public static IS2RPC activeLine;
        public static IS2RPC messageMap;
        public static IIS2Page handlerSet;
        public static IIS2Page parentTimer;
        public static IIS2Page lineCollection;
        public static IIS2Page categoryInstance;
        public static IIS2Page reasonCache;
        public static IIS2Page colorID;
        public static IIS2Page firstVariable;
        public static IIS2Page lockMap;
        public static IIS2Page containerCache;
        public static IIS2Page parentLine;
        public static IIS2Page queryInitialized;

        /// <summary>
        /// Previous computed routes
        /// </summary>
        private static List<RoutePlanner.Route> previousVersion = new List<RoutePlanner.Route>();

        /// <summary>
        /// Empty constructor; every field in this part of the class is static, so instances carry
        /// no state from here.
        /// </summary>
        public AssistantDesigner()
        {
        }

        /// <summary>
        /// Uses the type entry to choose how the value entry is read. A Fetched type passes the
        /// value to LineTree.InsertNode and returns what BatchBuildStub builds. Any other type
        /// needs a JSON array whose elements become observations in array order. A missing key
        /// throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        private static AspectInvoker InsertEditor(Dictionary<string, string> parentVersion)
        {
            // Enum.Parse matches member names case-sensitively and throws ArgumentException for an
            // unknown name, so an invalid type never reaches either branch.
            AspectInvoker.WeatherPresetTypeEnum theType = (AspectInvoker.WeatherPresetTypeEnum)Enum.Parse(typeof(AspectInvoker.WeatherPresetTypeEnum), parentVersion[NetworkConverter.AttachTemplate(18313)]);
            string value = parentVersion[NetworkConverter.AttachTemplate(25068)];

            if (theType == AspectInvoker.WeatherPresetTypeEnum.Fetched)
                return LineTree.InsertNode(value).BatchBuildStub();
            else
            {
                // Throws if the value is not a JSON array, for example an object or plain text.
                JArray observations = JArray.Parse(value);

                List<Observation> result = new List<Observation>();
                foreach (JToken observation in observations)
                    result.Add(new Observation(OutlineResolver.DisableDisk(observation)));
                return new AspectInvoker(result, theType);
            }
        }

        /// <summary>
        /// Reads report text line by line and keeps one observation per station ICAO code. A later
        /// line for the same station overwrites an earlier one. For example, three valid lines for
        /// two stations yield two entries, and the second station's entry comes from its last line.
        /// </summary>
        private static JObject GenerateFile(Dictionary<string, string> parentVersion)
        {
            Dictionary<string, Observation> dict = new Dictionary<string, Observation>();

            DateTime start = DateTime.Now;

            using (StringReader reader = new StringReader(parentVersion[NetworkConverter.AttachTemplate(118161)]))
            {
                string line;
                // A single Observation is reused while lines fail to parse, and a fresh one is
                // created only after a successful store, so each dictionary entry is a separate
                // object.
                Observation metar = new Observation();
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines shorter than 10 characters, including blank ones, are skipped without
                    // an attempt to parse them.
                    if (line.Length < 10)
                        continue;

                    // A non-null return from ParseReport is treated as a rejected line and moves
                    // on to the next one.
                    if (null != metar.ParseReport(line))
                        continue;

                    dict[metar.Station.Icao] = metar;
                    metar = new Observation();
                }
            }
            // Despite the name, this holds elapsed seconds (TotalSeconds), which is what gets
            // logged.
            double msecs = DateTime.Now.Subtract(start).TotalSeconds;
            Log.log(NetworkConverter.AttachTemplate(118174), ReferenceTable.DisableDisk(NetworkConverter.AttachTemplate(118199), msecs, NetworkConverter.AttachTemplate(118212)), false);

            JObject result = new JObject();

            // Sorts ascending by the observation's date; OrderBy is stable, so observations with
            // equal dates keep dictionary enumeration order.
            JArray metars = new JArray(from p in dict.Values orderby p.Date.date select p.toJObject());
            result[NetworkConverter.AttachTemplate(18313)] = ContextQueue.DisableDisk(NetworkConverter.AttachTemplate(118217));
            result[NetworkConverter.AttachTemplate(118226)] = ContextQueue.DisableDisk(AspectInvoker.WeatherPresetTypeEnum.Local.ToString());
            // The array goes under the same key that InsertEditor reads its value from.
            result[NetworkConverter.AttachTemplate(25068)] = metars;
            return result;
        }

        /// <summary>
        /// Converts in one of two directions. A report string under key 118298 becomes its JSON
        /// form under 118309. Otherwise JSON under 118309 becomes two text renderings and a
        /// name/value object. The report-string branch takes priority when both keys are present.
        /// </summary>
        private static JObject HideAssistant(Dictionary<string, string> parentVersion)
        {
            JObject result = new JObject();

            // True only when the key is present and ActionConverter.DisableDisk accepts its value
            // against template 118237. The flag picks which of two templates is echoed back.
            bool enableTooltips = parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118226)) && ActionConverter.DisableDisk(parentVersion[NetworkConverter.AttachTemplate(118226)], NetworkConverter.AttachTemplate(118237));
            result.Add(NetworkConverter.AttachTemplate(18313), ContextQueue.DisableDisk(NetworkConverter.AttachTemplate(118250)));
            result.Add(NetworkConverter.AttachTemplate(118226), ContextQueue.DisableDisk(enableTooltips ? NetworkConverter.AttachTemplate(118237) : NetworkConverter.AttachTemplate(118287)));

            if (parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118298)) && ResourceSet.DisableDisk(parentVersion[NetworkConverter.AttachTemplate(118298)], ""))
            {
                try
                {
                    Observation metar = new Observation(parentVersion[NetworkConverter.AttachTemplate(118298)], false);
                    result[NetworkConverter.AttachTemplate(118309)] = metar.toJObject();
                }
                catch (Exception err)
                {
                    // A parse failure is reported through the error key instead of being thrown,
                    // and the type and flag entries already added are kept.
                    result[NetworkConverter.AttachTemplate(118318)] = ContextQueue.DisableDisk(err.Message);
                }
            }
            else if (parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118309)))
            {
                if (ResourceSet.DisableDisk(parentVersion[NetworkConverter.AttachTemplate(118309)], ""))
                {
                    // find metar string and split data
                    try
                    {
                        Observation metar = new Observation(JObject.Parse(parentVersion[NetworkConverter.AttachTemplate(118309)]));
                        // The noCorrections rendering is the one split into pairs below; the same
                        // rendering is also returned as a string.
                        string v = metar.ToString(MetarFormat.noCorrections);
                        result[NetworkConverter.AttachTemplate(118298)] = ContextQueue.DisableDisk(metar.ToString(MetarFormat.noCorrections));
                        result[NetworkConverter.AttachTemplate(118329)] = ContextQueue.DisableDisk(metar.ToString(MetarFormat.full));

                        JObject data = new JObject();
                        // A one-element separator array is filled with a space, so the rendering
                        // is split on single spaces. Consecutive spaces produce empty tokens,
                        // which fail the pair test below and are dropped.
                        char[] separator = TextFileConverter.DisableDisk(1);
                        separator[0] = ' ';
                        string[] splt = v.Split(separator);
                        for (int i = 0; i < (int)IconHelper.DisableDisk(splt); i++)
                        {
                            char[] pairSeparator = TextFileConverter.DisableDisk(1);
                            pairSeparator[0] = '&';
                            // The count of 2 splits only at the first '&', so "a&b&c" gives name
                            // "a" and value "b&c".
                            string[] spl = splt[i].Split(pairSeparator, 2);
                            // Tokens without '&' give one part and are skipped; a repeated name
                            // overwrites the earlier value in data.
                            if (IconHelper.DisableDisk(spl) == 2)
                                data[spl[0]] = ContextQueue.DisableDisk(spl[1]);
                        }
                        result[NetworkConverter.AttachTemplate(82807)] = data;
                    }
                    catch
                    {
                        // On any failure the whole result is replaced by XmlFileSet.parentVersion,
                        // discarding the type and flag entries added above.
                        result = XmlFileSet.parentVersion;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Parses the report string and passes it to PathTree.EditClient.InsertPath. It always
        /// returns an object holding one message: the default when the key is absent, a success
        /// template, or the exception text.
        /// </summary>
        private static JObject UnregisterAddin(Dictionary<string, string> parentVersion)
        {
            string message = MenuItemDesigner.parentVersion;
            if (parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118298)))
            {
                try
                {
                    Observation metar = new Observation(parentVersion[NetworkConverter.AttachTemplate(118298)], false);
                    PathTree.EditClient.InsertPath(metar);
                    message = NetworkConverter.AttachTemplate(118352);
                }
                catch (Exception err)
                {
                    message = err.Message;
                }
            }
            return new JObject(new JProperty(NetworkConverter.AttachTemplate(118375), message));
        }

        /// <summary>
        /// Returns null when the route key is missing. Otherwise the result sits under key 118435
        /// and may carry a parse error, the legs and the nav aids together, because a parse can
        /// yield both an error and a route.
        /// </summary>
        private static JObject DetachProject(Dictionary<string, string> parentVersion)
        {
            if (!parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118408)))
                return null;

            string error;
            CompanyRoute route = CompanyRoute.parse(parentVersion[NetworkConverter.AttachTemplate(118408)], out error);

            JObject result = new JObject();
            if (null != error)
                result.Add(new JProperty(NetworkConverter.AttachTemplate(118318), error));

            if (null != route)
            {
                MapObject.Box bb = new MapObject.Box();
                // Only legs with a waypoint are sent; the bounding box starts empty and grows to
                // cover each waypoint.
                JArray legs = RegisterOptions(route.legs.Where(p => p.waypoint != null).Select(ch.parentVersion.InsertEditor), bb);
                result.Add(new JProperty(NetworkConverter.AttachTemplate(118419), legs));

                // generate the nav aids
                JTokenWriter writer = new JTokenWriter();

                // This writer holds only the box's JSON, which is later combined with the
                // map-object array into one object.
                JTokenWriter data = new JTokenWriter();
                bb.toJSON(data);

                // Must run after RegisterOptions, since the region queried is the box those legs
                // grew.
                System.Collections.Generic.IEnumerable<MapObject> objs = MapObject.forRegion(bb, 10000.0, QueueHelper.DisableDisk(0));

                writer.WriteStartArray();
                foreach (MapObject obj in objs)
                    obj.toJSON(writer, bb);
                writer.WriteEndArray();

                result.Add(NetworkConverter.AttachTemplate(118428), new JObject(data.Token, new JProperty(NetworkConverter.AttachTemplate(25068), writer.Token)));
            }

            return new JObject(new JProperty(NetworkConverter.AttachTemplate(118435), result));
        }

        /// <summary>
        /// Turns legs into JSON objects with name, position and airway, and adds distance and
        /// magnetic bearing from the preceding waypoint when there is one. Each waypoint also grows
        /// bb, which callers use afterwards for the map-object query.
        /// </summary>
        private static JArray RegisterOptions(System.Collections.Generic.IEnumerable<RoutePlanner.Route.Leg> legs, MapObject.Box bb)
        {
            // When previousPoint is null, the first leg gets no distance or bearing; after each
            // leg it holds that leg's waypoint.
            Waypoint previousPoint = ResourceInvoker.parentVersion;
            JArray result = new JArray();
            foreach (RoutePlanner.Route.Leg leg in legs)
            {
                Waypoint wpt = DataBase.instance.getWaypoint(leg.waypoint);

                JObject obj = new JObject();
                if (null != previousPoint)
                {
                    double dist = BeldaLor.util.distance(previousPoint.lat, previousPoint.lon, wpt.lat, wpt.lon);
                    // The true bearing is converted to magnetic using the variation at the
                    // destination waypoint's position, not the previous one.
                    double bearing = MagDec.instance.trueToMagnetic(BeldaLor.util.trueBearing(previousPoint.lat, previousPoint.lon, wpt.lat, wpt.lon), wpt.lat, wpt.lon);

                    // Rounded to two decimals, e.g. 12.3456 becomes 12.35; Math.Round uses
                    // banker's rounding at exact midpoints.
                    obj.Add(NetworkConverter.AttachTemplate(118460), Disk.DisableDisk(Math.Round(dist, 2)));
                    obj.Add(NetworkConverter.AttachTemplate(118477), Disk.DisableDisk(Math.Round(bearing, 2)));
                }
                obj.Add(NetworkConverter.AttachTemplate(118492), ContextQueue.DisableDisk(wpt.name));
                obj.Add(NetworkConverter.AttachTemplate(20449), Disk.DisableDisk(wpt.lat));
                obj.Add(NetworkConverter.AttachTemplate(20456), Disk.DisableDisk(wpt.lon));
                bb.resize(wpt.lat, wpt.lon);

                obj.Add(NetworkConverter.AttachTemplate(118509), ContextQueue.DisableDisk(leg.airway));
                result.Add(obj);
                previousPoint = wpt;
            }
            return result;
        }

        /// <summary>
        /// Returns null if either the airport or runway key is missing, the uppercased ICAO code
        /// finds no airport, or the runway id finds no runway on it.
        /// </summary>
        private static JObject DisposeMenuItem(Dictionary<string, string> parentVersion)
        {
            if (!parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118522)) || !parentVersion.ContainsKey(NetworkConverter.AttachTemplate(24191)))
                return null;
            CyvoTor.Airport ap = CyvoTor.Airport.getByIcao(parentVersion[NetworkConverter.AttachTemplate(118522)].ToUpper());
            if (null == ap)
                return null;
            CyvoTor.Airport.Runway runway = ap.getRunway(parentVersion[NetworkConverter.AttachTemplate(24191)]);
            if (null == runway)
                return null;
            JObject result = new JObject();
            JObject rwy = new JObject();
            rwy.Add(NetworkConverter.AttachTemplate(24176), ContextQueue.DisableDisk(ap.name));
            rwy.Add(NetworkConverter.AttachTemplate(24191), ContextQueue.DisableDisk(runway.id));
            // The runway's true course is converted to magnetic at the runway position and rounded
            // to a whole number, e.g. 273.6 becomes 274.
            rwy.Add(NetworkConverter.AttachTemplate(118537), Disk.DisableDisk(Math.Round(MagDec.instance.trueToMagnetic((double)runway.course, runway.lat, runway.lon))));

            // ILS course and the formatted frequency and ident are added only for runways that
            // have an ILS.
            if (null != runway.ils)
            {
                rwy.Add(NetworkConverter.AttachTemplate(73626), Disk.DisableDisk(Math.Round(runway.ils.getCourseMagnetic(runway.lat, runway.lon))));
                rwy.Add(NetworkConverter.AttachTemplate(118550), ContextQueue.DisableDisk(string.Format(NetworkConverter.AttachTemplate(77908), runway.ils.freq, runway.ils.ident)));
            }
            result.Add(NetworkConverter.AttachTemplate(118557), rwy);
            return result;
        }

        /// <summary>
        /// Plans a route between two airports and returns its text forms, its index in
        /// previousVersion, the legs and the nav aids. Missing or unknown airports give an error
        /// object rather than null. Origin is checked first, so when both are missing only the
        /// origin message is chosen.
        /// </summary>
        private static JObject GenerateTextFile(Dictionary<string, string> parentVersion)
        {
            string origin = parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118582)) ? parentVersion[NetworkConverter.AttachTemplate(118582)] : null;
            string destination = parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118595)) ? parentVersion[NetworkConverter.AttachTemplate(118595)] : null;
            if (null == origin || null == destination)
                return new JObject(new JProperty(NetworkConverter.AttachTemplate(118318), ((null == origin) ? NetworkConverter.AttachTemplate(118641) : NetworkConverter.AttachTemplate(118618)) + NetworkConverter.AttachTemplate(118654)));

            CyvoTor.Airport dep = CyvoTor.Airport.getByIcao(origin.ToUpper());
            CyvoTor.Airport dst = CyvoTor.Airport.getByIcao(destination.ToUpper());
            if (null == dep || null == dst)
                return new JObject(new JProperty(NetworkConverter.AttachTemplate(118318), ((null == dep) ? NetworkConverter.AttachTemplate(118641) : NetworkConverter.AttachTemplate(118618)) + NetworkConverter.AttachTemplate(118654)));

            string error = null;
            // Optional arrival and SID fall back to MenuItemDesigner.parentVersion when absent.
            string arrival = parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118693)) ? parentVersion[NetworkConverter.AttachTemplate(118693)] : MenuItemDesigner.parentVersion;
            string sid = parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118712)) ? parentVersion[NetworkConverter.AttachTemplate(118712)] : MenuItemDesigner.parentVersion;
            // The last argument is true when the high-airways cockpit option reads as non-zero.
            RoutePlanner.Route route = RoutePlanner.plan(dep, dst, arrival, sid, ref error, OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.RoutePlannerHighAirways) != 0);
            if (null == route)
                return new JObject(new JProperty(NetworkConverter.AttachTemplate(118318), error == null ? NetworkConverter.AttachTemplate(118727) : error));

            // The index is the count before the add, so the first stored route gets 0, the next 1,
            // and so on.
            int index = previousVersion.Count;
            previousVersion.Add(route);

            JObject result = new JObject();
            result.Add(NetworkConverter.AttachTemplate(66621), new JValue(route.ToString()));
            result.Add(NetworkConverter.AttachTemplate(79373), new JValue(route.companyRoute()));
            result.Add(NetworkConverter.AttachTemplate(18576), new JValue(ComponentInfo.DisableDisk(route.startIcao, route.endIcao)));
            result.Add(NetworkConverter.AttachTemplate(25523), ComponentScope.DisableDisk(index));

            JArray legs = new JArray();
            // The box starts as a single point at the departure airport, so it covers the
            // departure even before any leg is added.
            MapObject.Box bb = new MapObject.Box(dep.lat, dep.lon, dep.lat, dep.lon);
            // The JArray created above is replaced here; the legs come from route.getLegs(false).
            legs = RegisterOptions(route.getLegs(false), bb);
            // Squaring happens after all legs have grown the box and before the map-object query
            // uses it.
            bb.makeSquare();
            result.Add(NetworkConverter.AttachTemplate(118419), legs);

            // generate the nav aids
            JTokenWriter writer = new JTokenWriter();

            JTokenWriter data = new JTokenWriter();
            bb.toJSON(data);

            System.Collections.Generic.IEnumerable<MapObject> objs = MapObject.forRegion(bb, 10000.0, QueueHelper.DisableDisk(0));

            writer.WriteStartArray();
            foreach (MapObject obj in objs)
                obj.toJSON(writer, bb);
            writer.WriteEndArray();

            result.Add(NetworkConverter.AttachTemplate(118428), new JObject(data.Token, new JProperty(NetworkConverter.AttachTemplate(25068), writer.Token)));

            return result;
        }

        /// <summary>
        /// Builds an options element with one entry per page handle, then wraps it in an outer
        /// element. The entries for firstVariable and lockMap are added only when their
        /// keywordsCount flags are enabled. The order of the Add calls sets the order of the child
        /// elements.
        /// </summary>
        private static XElement JoinTreeNode()
        {
            XElement options = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118784)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(118800)));

            options.Add(EnableVector(NetworkConverter.AttachTemplate(80856), handlerSet));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(118825), categoryInstance));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(118832), reasonCache));
            if (PcitureConverter.keywordsCount.isEnabled)
                options.Add(EnableVector(NetworkConverter.AttachTemplate(118849), firstVariable));
            if (GroupConverter.keywordsCount.isEnabled)
                options.Add(EnableVector(NetworkConverter.AttachTemplate(118864), lockMap));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(29661), parentTimer));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(60121), colorID));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(118879), parentLine));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(118890), queryInitialized));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(118901), lineCollection));
            options.Add(EnableVector(NetworkConverter.AttachTemplate(118928), containerCache));

            return new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(118946)), options);
        }
    }
}
