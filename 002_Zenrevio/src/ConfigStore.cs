/*
 * Holds a caller's string array with its creation time; a static string-keyed map is shared by
 * every instance.
 */
using System;
using System.Runtime.CompilerServices;

public class ConfigStore
{
    string[] _values;
    private DateTime _created = DateTime.Now;
    public ConfigStore(string[] values)
    {
        _values = values;
    }
    private static System.Collections.Generic.Dictionary<string, ConfigStore> _entries = new System.Collections.Generic.Dictionary<string, ConfigStore>();
}
