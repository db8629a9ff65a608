/*
 * Stores one radio aid's record and turns its integer frequency into fixed-width text during
 * construction, so later reads need no conversion. ToString is produced by a delegate fetched from
 * Module1.Invoke.
 */
using System;

public class FrequencyEntry
{
    public string Name;
    public string Description;
    public float Course;
    public float Range;
    public double Latitude;
    public double Longitude;
    public double Elevation;
    public double Tolerance;
    public double Distance;
    public double Declination;
    public double Slope;
    public int Category;
    public int Level;
    public int Rank;
    public string Frequency;
    public string Identifier;
    public string IcaoCode;

    public FrequencyEntry(string identifier, string name, string icaoCode, string description, float course, double latitude,
        double longitude, int frequency, float range, double elevation, double tolerance, double distance, int category, int level, double declination, double slope,
        int rank)
    {
        Identifier = identifier;
        Name = name;
        IcaoCode = icaoCode;
        Description = description;
        Course = course;
        Latitude = latitude;
        Longitude = longitude;
        Range = range;
        // Integer division drops the last four digits, so 110300000 becomes 11030.
        frequency /= 10000;
        // The remaining value is split into a whole part and hundredths, both zero-padded: 11030
        // gives "110.30", and 500 gives "005.00".
        Frequency = string.Format("{0:000}.{1:00}", frequency / 100, frequency % 100);
        Elevation = elevation;
        Tolerance = tolerance;
        Distance = distance;
        Category = category;
        Level = level;
        Rank = rank;
        Declination = declination;
        Slope = slope;
    }

    public override string ToString()
    {
        try
        {
            // The text comes from the delegate registered under this key, which is called with
            // this entry.
            return ((TextFormatter)Module1.Invoke.Invoke(12638)).Invoke(this);
        }
        catch
        {
            throw;
        }
    }

    private delegate string TextFormatter(FrequencyEntry entry);
}
