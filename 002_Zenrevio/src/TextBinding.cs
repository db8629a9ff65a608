using System.Collections.Generic;
using AlteLin;

public class TextBinding : BoundValue<string>
{
    public string Key;

    public string Title;

    public bool Enabled
    {
        get;
        set;
    }

    public float? Weight;

    /// <summary>
    /// Lazily walks the shared registry and yields only the TextBinding entries, in registration
    /// order.
    /// </summary>
    public static IEnumerable<TextBinding> CreateEnumerable()
    {
        foreach (var item in HardwareRegistry.resources)
        {
            if (item is TextBinding binding)
            {
                yield return binding;
            }
        }
    }


    /// <summary>
    /// Uses a poll interval of 100 instead of the base default of 1000.
    /// </summary>
    public TextBinding(string key, string title, ValueGetter getter, float? weight = null, bool enabled = false) : this(key, title, getter, 100, weight, enabled)
    { }



    /// <summary>
    /// The base constructor sets the interval to 1000 and registers the instance; SetInterval then
    /// replaces the interval with the given value.
    /// </summary>
    public TextBinding(string key, string title, ValueGetter getter, int interval, float? weight = null, bool enabled = false) : base(getter)
    {
        SetInterval(interval);
        Key = key;
        Title = title;
        Weight = weight;
        Enabled = enabled;
    }
}
