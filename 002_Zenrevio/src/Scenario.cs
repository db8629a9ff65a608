/*
 * Holds two wind sample series and an optional sample table keyed by height. GetSampleAt reads the
 * table entry nearest the requested height and otherwise falls back to the primary series.
 * ApplySample stores height as a negated Index in thousandths, so the descending-Index sort orders
 * samples by rising height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

public class Scenario
{
    public Dictionary<int, WindSeries> SeriesById;
    public WindSeries PrimarySeries;
    public WindSeries SecondarySeries;
    public Dictionary<double, WindSample> SamplesByHeight;
    public int? DefaultIndex;
    public Dictionary<int, Tuple<int, int>> RangeByIndex;

    public bool IsCalibrated
    {
        get
        {
            if (SamplesByHeight == null || SamplesByHeight.Count == 0)
            {
                return false;
            }

            return true;
        }
    }


    /// <summary>
    /// Deep-copies both series and copies RangeByIndex; SeriesById and SamplesByHeight stay null,
    /// so the copy reports IsCalibrated as false.
    /// </summary>
    public Scenario(Scenario other)
    {
        PrimarySeries = new WindSeries(other.PrimarySeries);
        SecondarySeries = new WindSeries(other.SecondarySeries);
        DefaultIndex = other.DefaultIndex;
        RangeByIndex = new Dictionary<int, Tuple<int, int>>(other.RangeByIndex);
    }

    public Scenario()
    {
        PrimarySeries = new WindSeries();
        SecondarySeries = new WindSeries();
        RangeByIndex = new Dictionary<int, Tuple<int, int>>();
        SamplesByHeight = null;
        DefaultIndex = null;
    }

    public Bearing GetSampleAt(double height)
    {
        if (SamplesByHeight == null || !IsCalibrated)
        {
            return PrimarySeries.SampleAt(height);
        }

        // Picks the key closest to height. For keys 10 and 30 and height 18 the distances are 8
        // and 12, so 10 wins. OrderBy is stable, so a tie goes to the key that comes first in
        // dictionary order.
        var sample = SamplesByHeight.OrderBy(entry => Math.Abs(entry.Key - height))
            .Select(entry => entry.Value)
            .First();

        if (sample == null)
        {
            return PrimarySeries.SampleAt(height);
        }

        return sample.Position;
    }
}

public partial class WindSeries
{
    public List<WindSample> Samples;

    public WindSeries(WindSeries other)
    {
        Samples = new List<WindSample>(other.Samples.Select(sample => new WindSample(sample)));
    }

    public WindSeries()
    {
        Samples = new List<WindSample>();
    }

    public void InsertSample(WindSample sample, bool sort)
    {
        Samples.Add(sample);

        if (sort)
        {
            // This assigns a new list, so any reference to the old Samples list no longer sees
            // later changes.
            Samples = Samples.OrderBy(item => -item.Index).ToList();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InsertSample(WindSample sample)
    {
        InsertSample(sample, true);
    }

    public void ClearSamples()
    {
        Samples.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveSample(int index)
    {
        // index is a position in the list, not a WindSample.Index value.
        Samples.RemoveAt(index);
    }

    internal void ApplySample(Bearing position, double height, bool sort)
    {
        // A height of 2.5 becomes Index -2500. Convert.ToInt32 rounds halves to even and throws
        // OverflowException when the magnitude of the height is above about 2,147,483.
        InsertSample(new WindSample(position, -Convert.ToInt32(height * 1000.0)), sort);
    }
}

public class WindSample
{
    public int Index;
    public Bearing Position;

    public bool IsActive => Index > 0;

    public WindSample(Bearing position, int index)
    {
        Position = position;
        Index = index;
    }

    public WindSample(WindSample other) : this(new Bearing(other.Position.Degrees, other.Position.Offset), other.Index) { }
}
