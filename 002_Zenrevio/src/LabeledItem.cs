/*
 * Each constructed item adds itself to a shared static list, and the two static runners walk that
 * list in insertion order, calling each item's first or second overridable hook.
 */
using System.Collections.Generic;

public class LabeledItem
{
    public string Label;
    public LabeledItem(string label)
    {
        Label = label;
        Registry.Add(this);
    }

    protected virtual string BuildLabel()
    {
        return null;
    }

    internal static void RunStartHandler()
    {
        try
        {
            // An exception from one hook is rethrown and ends the loop, so the items after it are
            // not called.
            foreach (var d in Registry)
            {
                d.OnFirstHook();
            }
        }
        catch { throw; }
    }

    internal static void RunStopHandler()
    {
        try
        {
            foreach (var d in Registry)
            {
                d.OnSecondHook();
            }
        }
        catch { throw; }
    }

    internal virtual void OnFirstHook() { }

    internal virtual void OnSecondHook() { }
    public static List<LabeledItem> Registry = new List<LabeledItem>();
}
