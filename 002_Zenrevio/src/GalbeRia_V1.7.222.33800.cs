using System;
using AlteLin;
using System.Collections.Generic;
using BeldaLor;

/// <summary>
/// Most computed members of RouteLeg do no work themselves. Each one passes an integer key to
/// Module1.Invoke.Invoke, casts the returned object to one of the private delegate types declared
/// at the bottom of the class, and calls it with this. If the returned object does not match that
/// delegate type, the cast throws InvalidCastException.
/// </summary>
public class RouteLeg
{

  public bool IsTerminal => ((IsTerminalGetter)Module1.Invoke.Invoke(13516)).Invoke(this);

  public bool IsHold => ((IsHoldGetter)Module1.Invoke.Invoke(13517)).Invoke(this);

  public bool IsProcedureTurn => ((IsProcedureTurnGetter)Module1.Invoke.Invoke(13518)).Invoke(this);

  public int SequenceNumber => ((SequenceNumberGetter)Module1.Invoke.Invoke(13519)).Invoke(this);

  public RouteLeg() { }

  /// <summary>
  /// The copy constructor copies each field by assignment, so the new leg shares the same Offsets
  /// array and the same Fix NavPoint as the source. Sequence, RouteItems and IsPublic are not
  /// assigned here, so the copy leaves them at their defaults: null, null and false.
  /// </summary>
  public
RouteLeg(
RouteLeg v
)
{
    // The parameter v is dereferenced without a check, so passing null throws
    // NullReferenceException on this first read.
    Latitude = v.Latitude;
    Longitude = v.Longitude;
    SpeedLimit = v.SpeedLimit;
    IsValid = v.IsValid;
    IsOverflight = v.IsOverflight;
    IsMissedApproach = v.IsMissedApproach;
    Speed = v.Speed;
    Offsets = v.Offsets;
    Distance = v.Distance;
    AltitudeRestriction = v.AltitudeRestriction;
    IsFlyBy = v.IsFlyBy;
    IsSelected = v.IsSelected;
    IsPending = v.IsPending;
    IsLocked = v.IsLocked;
    IsHidden = v.IsHidden;
    EstimatedTime = v.EstimatedTime;
    Comment = v.Comment;
    Transition = v.Transition;
    Fix = v.Fix;
    MapX = v.MapX;
    MapY = v.MapY;
    RouteIdentifier = v.RouteIdentifier;
    FixName = v.FixName;
    Priority = v.Priority;
    Rank = v.Rank;
    Scale = v.Scale;
    IsAltered = v.IsAltered;
    Index = v.Index;
    AltitudeType = v.AltitudeType;
    LegType = v.LegType;
    Procedure = v.Procedure;
    Weight = v.Weight;
    Duration = v.Duration;
    Airway = v.Airway;
    Elevation = v.Elevation;
    Remark = v.Remark;
    IsEnabled = v.IsEnabled;
    IsRequired = v.IsRequired;
    Heading = v.Heading;
    IsSpeedConstrained = v.IsSpeedConstrained;
    Gradient = v.Gradient;
    TrackCount = v.TrackCount;
    Approach = v.Approach;
    Altitude = v.Altitude;
    TrueBearing = v.TrueBearing;
    Note = v.Note;
    // HoldPattern is copied through the HoldingPattern copy constructor rather than shared, and a
    // null pattern stays null. After copying, HasHoldPattern gives the same answer on both legs.
    HoldPattern =
      v.HoldPattern == null ?
        null :
        new HoldingPattern(v.HoldPattern);
  }

  public
System.Nullable<Weight> AltitudeRestriction;

  public
double Latitude;

  public
double Longitude;

  public
System.Nullable<bool> IsOverflight;

  public
System.Nullable<bool> IsMissedApproach;

  public
System.Nullable<bool> IsFlyBy;

  public
System.Nullable<int> SpeedLimit;

  public System.Nullable<double>
Distance;

  public System.Nullable<DateTime>
EstimatedTime;

  public
System.Nullable<int> Sequence;

  public
double[] Offsets;

  public
System.Nullable<float> Speed;

  public System.Collections.Generic.List<RouteItem>
RouteItems;

  public
bool IsPending;

  public
bool IsSelected;

  public
bool IsValid;

  public
bool IsLocked;

  public
bool IsHidden;

  public
string Comment;

  public
Network Transition;

  public
NavPoint Fix;

  public
double MapX;

  public
double MapY;

  public
string FixName;

  public
string LegType;

  public
System.Nullable<int> Priority;

  public
System.Nullable<int> Rank;

  public
bool IsEnabled;

  public
bool IsRequired;

  public System.Nullable<float>
Heading;

  public
double Altitude;

  public
double TrueBearing;

  public
string Note;

  public
float Scale;

  public
float Weight;

  public
float Duration;

  public
float Elevation;

  public
bool IsAltered;

  public
System.Nullable<int> Index;

  public
string RouteIdentifier;

  public
AlttypeEnum AltitudeType;

  public
MapNavaidItem Procedure;

  public
string Airway;

  public
string Remark;

  public
bool IsSpeedConstrained;

  public System.Nullable<double>
Gradient;

  public
System.Nullable<int> TrackCount;

  public
Bearing Approach;

  public
bool IsPublic;

  public
HoldingPattern HoldPattern;

  /// <summary>
  /// This sets only LegType, to "DI", so IsDirectIntercept is true on the result. Every other field
  /// keeps its default: zero coordinates, null nullables and false flags.
  /// </summary>
  public static
RouteLeg CreateBlank() =>
    new RouteLeg
    {
      LegType = "DI"
    };

  /// <summary>
  /// The name and NavPoint are forwarded unchanged to the delegate fetched with key 13520, which
  /// builds the returned leg.
  /// </summary>
  public static
RouteLeg CreateFromFix(
    string v,
    NavPoint w) =>
      ((FixFactory)Module1.Invoke.Invoke(13520)).Invoke(v, w);

  public static
RouteLeg CreateFromCoordinates(
    double v,
    double w) =>
      ((CoordinateFactory)Module1.Invoke.Invoke(13521)).Invoke(v, w);

  public static
RouteLeg CreateEmpty() =>
    ((EmptyFactory)Module1.Invoke.Invoke(13522)).Invoke();

  /// <summary>
  /// This is an ordinal, case-sensitive comparison. A null or lowercase LegType gives false.
  /// CreateBlank is the only factory shown that sets "DI" directly.
  /// </summary>
  public
bool IsDirectIntercept =>
    LegType == "DI";

  public
bool IsTrackFromFix =>
    LegType == "FC";

  public
bool IsFlyOver => ((IsFlyOverGetter)Module1.Invoke.Invoke(13523)).Invoke(this);

  public
bool IsSequenced => ((IsSequencedGetter)Module1.Invoke.Invoke(13524)).Invoke(this);

  /// <summary>
  /// This checks only for a reference. An existing HoldingPattern counts as a hold pattern no
  /// matter what it contains.
  /// </summary>
  public
bool HasHoldPattern =>
    HoldPattern != null;

  public
string Identifier => ((IdentifierGetter)Module1.Invoke.Invoke(13525)).Invoke(this);

  public
string Remarks => ((RemarksGetter)Module1.Invoke.Invoke(13526)).Invoke(this);

  public
string Name => ((NameGetter)Module1.Invoke.Invoke(13527)).Invoke(this);

  public static
string FormatTime(
    System.DateTime v) =>
      ((TimeFormatter)Module1.Invoke.Invoke(13528)).Invoke(v);

  public static
string FormatTimeDetailed(
    System.DateTime v, bool w = false) =>
      ((DetailedTimeFormatter)Module1.Invoke.Invoke(13529)).Invoke(v, w);

  public
string Label => ((LabelGetter)Module1.Invoke.Invoke(13530)).Invoke(this);

  public
string Description => ((DescriptionGetter)Module1.Invoke.Invoke(13531)).Invoke(this);

  /// <summary>
  /// BuildRouteText returns the delegate's text and also writes two booleans through x and y. A
  /// caller must supply both out variables even when it reads only the string.
  /// </summary>
  public
string BuildRouteText(
    bool v,
    int? w,
    out bool x,
    out bool y) =>
      ((RouteTextBuilder)Module1.Invoke.Invoke(13532)).Invoke(this, v, w, out x, out y);

  /// <summary>
  /// BuildShortRouteText has the same shape as BuildRouteText but returns one out flag. It uses a
  /// separate delegate, key 13533, so its output may differ from BuildRouteText's.
  /// </summary>
  public
string BuildShortRouteText(
    bool v,
    int? w,
    out bool x) =>
      ((ShortRouteTextBuilder)Module1.Invoke.Invoke(13533)).Invoke(this, v, w, out x);

  public override
string ToString() =>
    ((ToStringFormatter)Module1.Invoke.Invoke(13534)).Invoke(this);

  public
bool IsSelectable => ((IsSelectableGetter)Module1.Invoke.Invoke(13535)).Invoke(this);

  public
RouteLeg GetLegAt(int v) => ((LegSelector)Module1.Invoke.Invoke(13536)).Invoke(this, v);

  /// <summary>
  /// These private delegate signatures define the exact shape each looked-up object must have.
  /// Changing a parameter list here without a matching change to the registered delegate breaks the
  /// cast at runtime.
  /// </summary>
  private delegate bool IsTerminalGetter(RouteLeg leg);
  private delegate bool IsHoldGetter(RouteLeg leg);
  private delegate bool IsProcedureTurnGetter(RouteLeg leg);
  private delegate int SequenceNumberGetter(RouteLeg leg);
  private delegate RouteLeg FixFactory(string name, NavPoint fix);
  private delegate RouteLeg CoordinateFactory(double latitude, double longitude);
  private delegate RouteLeg EmptyFactory();
  private delegate bool IsFlyOverGetter(RouteLeg leg);
  private delegate bool IsSequencedGetter(RouteLeg leg);
  private delegate string IdentifierGetter(RouteLeg leg);
  private delegate string RemarksGetter(RouteLeg leg);
  private delegate string NameGetter(RouteLeg leg);
  private delegate string TimeFormatter(System.DateTime time);
  private delegate string DetailedTimeFormatter(System.DateTime time, bool detailed = false);
  private delegate string LabelGetter(RouteLeg leg);
  private delegate string DescriptionGetter(RouteLeg leg);
  private delegate string RouteTextBuilder(RouteLeg leg, bool flag, System.Nullable<int> value, out bool first, out bool second);
  private delegate string ShortRouteTextBuilder(RouteLeg leg, bool flag, System.Nullable<int> value, out bool first);
  private delegate string ToStringFormatter(RouteLeg leg);
  private delegate bool IsSelectableGetter(RouteLeg leg);
  private delegate RouteLeg LegSelector(RouteLeg leg, int index);

}

/// <summary>
/// MapLocation is a fixed point for the map. Its four private fields are set once in the
/// constructor and exposed through the IMapItemInfo getters, with no setters.
/// </summary>
public class MapLocation : IMapItemInfo
{

  private
double latitude;

  private
double longitude;

  private
MapItem.MapItemType itemType;

  private
string label;

  public double GetLatitude() => latitude;
  public double GetLongitude() => longitude;
  public MapItem.MapItemType GetItemType() => itemType;
  public string GetLabel() => label;

  public
MapLocation(
double b, double c, MapItem.MapItemType d, string e)
{
    latitude = b;
    longitude = c;
    itemType = d;
    label = e;
  }

}

/// <summary>
/// NavPoint exposes its coordinates and name through IMapItemInfo. GetItemType is the only member
/// here resolved through a delegate.
/// </summary>
public
class NavPoint : IMapItemInfo
{

  public
enum NavPointKind : byte { Waypoint, Airport }

  public
double Longitude;

  public
double Latitude;

  public
string Name;

  public
int Id;

  public
int? Altitude;

  public
NavPointKind Kind;

  public
NavPoint(
string b, int c, double d, double e, int? f, NavPointKind g)
{
    Name = b;
    Longitude = d;
    Latitude = e;
    Altitude = f;
    Kind = g;
    // Passing -1 as the id asks the constructor to choose a free one. It starts at int.MaxValue -
    // 1000000, which is 2146483647, and counts up while Tiling.TilingGrid.FindPointById still
    // finds a point with that id. If 2146483647 and 2146483648 are taken, the new point gets
    // 2146483649.
    if (c == -1)
    {
      c = int.MaxValue - 1000000;
      while (Tiling.TilingGrid.FindPointById(
        c) != null) c++;
    }
    // Any id other than -1 is stored as given, with no lookup for duplicates.
    Id = c;
  }

  public double GetLatitude() => Latitude;
  public double GetLongitude() => Longitude;
  public string GetLabel() => Name;

  public
MapItem.MapItemType GetItemType() => ((ItemTypeGetter)Module1.Invoke.Invoke(13537)).Invoke(this);

  private delegate MapItem.MapItemType ItemTypeGetter(NavPoint point);

}

/// <summary>
/// Both UserWaypoint constructors pass -1 to the base constructor, so every user waypoint gets an
/// automatically chosen id from the search in NavPoint.
/// </summary>
public
class UserWaypoint : NavPoint
{

  public double? MagneticVariation;

  public double? Frequency;

  public double? Range;

  public int? Channel;

  public int? Tier;

  public
bool IsCustom;

  /// <summary>
  /// The d and e arguments reach the base constructor as longitude and latitude, in that order.
  /// This overload marks the waypoint as custom.
  /// </summary>
  public
UserWaypoint(string c, double d, double e) : base(c, -1, d, e, default(int?), NavPointKind.Waypoint)
  { IsCustom = true; }

  /// <summary>
  /// This overload places the waypoint at 0,0 with IsCustom false. The caller must set real
  /// coordinates afterward, for example through CopyFrom.
  /// </summary>
  public
UserWaypoint(string c) : base(c, -1, 0, 0, default(int?), NavPointKind.Waypoint)
  { IsCustom = false; }

  public void CopyFrom( UserWaypoint c) =>
    ((CopyFromAction)Module1.Invoke.Invoke(13538)).Invoke(this, c);

  internal string GetDisplayLabel() =>
    ((DisplayLabelGetter)Module1.Invoke.Invoke(13539)).Invoke(this);

  private delegate void CopyFromAction(UserWaypoint target, UserWaypoint source);
  private delegate string DisplayLabelGetter(UserWaypoint waypoint);

}

/// <summary>
/// MapShape holds a named set of coordinates and point indexes. Kind decides whether the shape is a
/// line.
/// </summary>
public class MapShape
{

  public string Name;

  /// <summary>
  /// The comparison is case-sensitive, so 'l' is not treated as a line. A new MapShape has Kind
  /// '\0', so IsLine is false until Kind is set.
  /// </summary>
  public
bool IsLine =>
          Kind == 'L';

  public
char Kind;

  public
double[] Coordinates;

  public
int[] PointIndexes;

  public
int Id;

  /// <summary>
  /// Length is recomputed by the delegate on every read, because no result is cached in the shape.
  /// </summary>
  public double Length => ((LengthGetter)Module1.Invoke.Invoke(13540)).Invoke(this);

  public
override
string ToString() =>
    ((LineToStringFormatter)Module1.Invoke.Invoke(13541)).Invoke(this);

  private delegate double LengthGetter(MapShape shape);
  private delegate string LineToStringFormatter(MapShape shape);
}
