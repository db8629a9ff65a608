using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using AlteLin;

public partial class FailureSet
{
    public static FailureSource DefaultSource;
    private static FailureHandler _addedHandlers;
    private static FailureHandler _removedHandlers;
    private static FailureHandler _changedHandlers;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IEnumerable<FailureSet> GetAll() { return _allSets; }

    public delegate void FailureHandler(FailureSet failure);
    public static FailureFilter Filter = null;
    private static int _counter = 0;
    private static List<FailureSet> _allSets = new List<FailureSet>();
    public static Queue<FailureSet> PendingSets = new Queue<FailureSet>();
    public delegate bool FailureFilter(FailureSet failure);
    public DateTime ExpiresAt = DateTime.MinValue;
    public List<NetworkElement> Failures = new List<NetworkElement>();
    public FailureSet() { }
    /// <summary>
    /// Keys are read in dictionary order, and an empty value skips its key entirely, so "ias" with
    /// "" sets no limit.
    /// </summary>
    public FailureSet(Dictionary<string, string> options)
    {
        // With "random" present, registered failure keys given as option names are not added, but
        // the "failures" list is still read.
        RandomEnabled = options.ContainsKey("random");
        if (RandomEnabled) { Failures.Add(NetworkElement.FromProperty(Interop.GenerationMode.RANDOM)); }
        foreach (string key in options.Keys)
        {
            string value = options[key];
            if (value != "")
            {
                // int.Parse throws on non-numeric or overflowing text, which aborts the whole set.
                if (key == "ias") { IasLimit = int.Parse(value); }
                else if (key == "alt") { AltLimit = int.Parse(value); }
                else if (key == "altb") { AltBLimit = int.Parse(value); }
                else if (key == "min") { ExpiresAt = DateTime.Now.AddMinutes(double.Parse(value, CultureInfo.InvariantCulture)); }
                else if (!RandomEnabled && NetworkElement.IsRegistered(key)) { Failures.Add(NetworkElement.GetByKey(key)); }
                else if (key == "failures")
                {
                    // Entries are trimmed and unknown keys are dropped, so "a, b,,x" adds only the
                    // keys that resolve; duplicates are added again.
                    foreach (string failureKey in value.Split(','))
                    {
                        NetworkElement failure = NetworkElement.FindByKey(failureKey.Trim());
                        if (failure != null) { Failures.Add(failure); }
                    }
                }
            }
        }
        // A set with no failures is never announced, even if limits or an expiry were given.
        if (Failures.Count > 0) { Notify(); }
    }
    /// <summary>
    /// The element text is looked up with FindByKey, and nothing is announced when no failure
    /// matches.
    /// </summary>
    public FailureSet(XElement element)
    { NetworkElement failure = NetworkElement.FindByKey(element.Value); if (failure != null) { Failures.Add(failure); Notify(); } }
    public FailureSet(NetworkElement failure) { IsSingle = true; Failures.Add(failure); Notify(); }
    public static event FailureHandler FailureAdded { add { _addedHandlers += value; } remove { _addedHandlers -= value; } }
    public static event FailureHandler FailureRemoved { add { _removedHandlers += value; } remove { _removedHandlers -= value; } }
    public static event FailureHandler FailureChanged { add { _changedHandlers += value; } remove { _changedHandlers -= value; } }
    /// <summary>Lists the set and announces it to the FailureAdded handlers.</summary>
    private void Notify() { lock (_allSets) { _allSets.Add(this); } if (_addedHandlers != null) { _addedHandlers(this); } }
    public int? IasLimit;
    public int? AltLimit;
    public int? AltBLimit;
    public bool RandomEnabled = false;
    public bool IsSingle = false;
    public bool IsForced = false;
    public int Priority = 0;
}
