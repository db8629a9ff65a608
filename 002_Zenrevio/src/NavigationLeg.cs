/*
 * Models a navigation leg: a named fix with kind, course, speed, fly-over flag and coordinates. It
 * also carries optional distance, turn radius, heading, track, duration and altitude data, plus
 * three integer limits. Distance and course to a point, creation from a FrequencyEntry or an
 * XElement, and conversion back to XML are each done by a delegate fetched from Module1.Invoke.
 */
using System;
using System.Xml.Linq;
using AlteLin;

public partial class NavigationLeg
{
    public string Identifier;
    public string Kind;

    public float Course;

    public float Speed;
    public bool IsFlyOver;
    public int? Index;
    public double Latitude;
    public double Longitude;

    /// <summary>
    /// With the short constructor these stay null. The long constructor fills Distance, TurnRadius,
    /// Heading, Track, Duration and Altitude, but still leaves Index, IsHoldingFix and Category
    /// null.
    /// </summary>
    public double? Distance;

    public double? TurnRadius;
    public double? Heading;
    public double? Track;
    public double? Duration;
    public bool? IsHoldingFix;
    public int? Category;
    public double? Altitude;

    /// <summary>
    /// Neither constructor sets these, so they stay null until assigned.
    /// </summary>
    public Airport Procedure;
    public Airport.Runway ProcedureLeg;

    /// <summary>
    /// All three default to 20000, and only the long constructor overwrites them.
    /// </summary>
    public int LowerLimit = 20000;
    public int UpperLimit = 20000;
    public int Precision = 20000;

    public double CalculateDistance(double latitude, double longitude)
    {
        try
        {
            // The result comes from the delegate for this key, given this leg and the target
            // point.
            return ((DistanceCalculator)Module1.Invoke.Invoke(12639)).Invoke(this, latitude, longitude);
        }
        catch
        {
            throw;
        }
    }

    public double CalculateCourse(double latitude, double longitude)
    {
        try
        {
            return ((CourseCalculator)Module1.Invoke.Invoke(12640)).Invoke(this, latitude, longitude);
        }
        catch
        {
            throw;
        }
    }

    public NavigationLeg(string identifier, string kind, float course, float speed, bool isFlyOver, double latitude,
        double longitude, double altitude, double distance, double turnRadius, double duration, int lowerLimit, int upperLimit, double heading, double track, int precision)
    {
        Identifier = identifier;
        // Kind is interned, so legs with the same kind text share one string instance;
        // string.Intern throws if kind is null.
        Kind = string.Intern(kind);
        Course = course;
        Speed = speed;
        IsFlyOver = isFlyOver;
        Latitude = latitude;
        Longitude = longitude;
        Altitude = altitude;
        Distance = distance;
        TurnRadius = turnRadius;
        Heading = heading;
        Track = track;
        Duration = duration;
        LowerLimit = lowerLimit;
        UpperLimit = upperLimit;
        Precision = precision;
    }

    /// <summary>
    /// This short form leaves the optional data null and the three limits at 20000.
    /// </summary>
    public NavigationLeg(string identifier, string kind, float course, float speed, bool isFlyOver, double latitude,
        double longitude)
    {
        Identifier = identifier;
        Kind = string.Intern(kind);
        Course = course;
        Speed = speed;
        IsFlyOver = isFlyOver;
        Latitude = latitude;
        Longitude = longitude;
    }

    public static NavigationLeg FromFrequency(FrequencyEntry entry)
    {
        try
        {
            // This is a static factory; the entry goes straight to the delegate, and no instance
            // is needed.
            return ((FromFrequencyFactory)Module1.Invoke.Invoke(12641)).Invoke(entry);
        }
        catch
        {
            throw;
        }
    }

    public static NavigationLeg FromXml(XElement element)
    {
        try
        {
            // The element is handed to the delegate unchanged, and any parse failure surfaces as
            // its exception.
            return ((FromXmlFactory)Module1.Invoke.Invoke(12642)).Invoke(element);
        }
        catch
        {
            throw;
        }
    }

    public XElement ToXml()
    {
        try
        {
            // Serialisation uses a different delegate key from FromXml.
            return ((ToXmlConverter)Module1.Invoke.Invoke(12643)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    private delegate double DistanceCalculator(NavigationLeg leg, double latitude, double longitude);

    private delegate double CourseCalculator(NavigationLeg leg, double latitude, double longitude);

    private delegate NavigationLeg FromFrequencyFactory(FrequencyEntry entry);

    private delegate NavigationLeg FromXmlFactory(XElement element);

    private delegate XElement ToXmlConverter(NavigationLeg leg);
}
