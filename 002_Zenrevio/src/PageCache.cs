/*
 * Holds a keyed cache entry with enabled, pinned and ready flags and an optional activation
 * callback, and records every constructed instance in one shared static list.
 */
using System.Collections.Generic;

class PageCache
{
    public string Key;
    private ActivationCondition _activationCondition;
    public PageCache(string key, bool enabled) : this(key, enabled, null) { }
    public PageCache(string key, bool enabled, ActivationCondition condition)
    {
        Key = key;
        _activationCondition = condition;
        _isEnabled = enabled;
        // Instances are added and never removed here, so the list keeps each one reachable.
        _instances.Add(this);
    }

    public delegate bool ActivationCondition();
    private static List<PageCache> _instances = new List<PageCache>();

    public bool IsPinned;
    public bool IsReady;

    internal bool _isEnabled;
}
