/*
 * Wraps a getter and/or setter delegate as a bindable value that adds itself to
 * HardwareRegistry.resources when constructed. Callers poll IsReady to learn whether the getter's
 * result changed since the last reported change, and read the value through GetSettings. Incoming
 * values go through Dispatch, which runs the optional refresh action and then converts the value
 * and forwards it to the setter. ReadElement tags an XML element with the subscription key and an
 * id built from the registration index.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using AlteLin;

public class BoundValue<T0> : IXmlConfigurable
{
    public delegate T0 ValueGetter();
    public delegate void ValueSetter(T0 value);
    public delegate void RefreshAction();

    /// <summary>
    /// Poll period; every constructor here defaults it to 1000.
    /// </summary>
    int interval;
    public int GetInterval()
    {
        return interval;
    }
    public void SetInterval(int value)
    {
        interval = value;
    }

    /// <summary>The whitespace mode of the bound text (IXmlConfigurable).</summary>
    public int SpacePreserve { private get; set; }

    ValueGetter valueGetter;
    ValueSetter valueSetter;
    RefreshAction refreshAction;

    /// <summary>
    /// Value from the last poll that reported a change; it starts at default(T0), so a first poll
    /// that returns default reports no change.
    /// </summary>
    T0 lastValue = default;
    /// <summary>
    /// Position in HardwareRegistry.resources at registration, used to build the element id.
    /// </summary>
    int index;

    public BoundValue(ValueGetter getter)
        : this(getter, null, 1000)
    {
    }
    public BoundValue(ValueSetter setter)
        : this(null, setter, 1000)
    {
    }
    public BoundValue(ValueGetter getter, RefreshAction refresh) : this(getter, null, 1000)
    {
        refreshAction = refresh;
    }
    public BoundValue(ValueGetter getter, ValueSetter setter, int interval = 1000)
    {
        SetInterval(interval);
        valueGetter = getter;
        valueSetter = setter;
        // Reading the count and adding under one lock stops two concurrent constructions from
        // getting the same index.
        lock (HardwareRegistry.resources)
        {
            index = HardwareRegistry.resources.Count;
            HardwareRegistry.resources.Add(this);
        }
    }

    public object GetSettings()
    {
        if(valueGetter == null)
        {
            return null;
        }
        return valueGetter();
    }

    public XElement ReadElement(string key, XElement element)
    {
        element.Add(new XAttribute("data-subscribe", key));
        // For example, the item registered third gets id "is_2".
        element.Add(new XAttribute("id", "is_" + index));
        if (refreshAction != null)
        {
            var classAttribute = element.Attribute("class");
            if (classAttribute != null)
            {
                classAttribute.Value += " rpc";
            }
            else
            {
                element.Add(new XAttribute("class", "rpc"));
            }
        }
        return element;
    }

    public virtual bool IsReady()
    {
        if (valueGetter != null)
        {
            var value = valueGetter();
            var unchanged = false;
            // Arrays are compared element by element, because Equals on an array only compares
            // references; a null on either side counts as changed.
            if (value is string[])
            {
                var current = (string[])Convert.ChangeType(value, typeof(string[]));
                var previous = (string[])Convert.ChangeType(lastValue, typeof(string[]));
                unchanged = value != null && lastValue != null && current.SequenceEqual(previous);
            } 
            else if(value is bool[])
            {
                var current = (bool[])Convert.ChangeType(value, typeof(bool[]));
                var previous = (bool[])Convert.ChangeType(lastValue, typeof(bool[]));
                unchanged = value != null && lastValue != null && current.SequenceEqual(previous);
            }
            else if (value is double[])
            {
                var current = (double[])Convert.ChangeType(value, typeof(double[]));
                var previous = (double[])Convert.ChangeType(lastValue, typeof(double[]));
                unchanged = value != null && lastValue != null && current.SequenceEqual(previous);
            }
            else
            {
                unchanged = (value == null && lastValue == null) || (value != null && value.Equals(lastValue));
            }
            if (!unchanged)
            {
                // Storing the value makes the next poll compare against it; e.g. getter returns
                // "a" twice: the first poll returns true, the second false.
                lastValue = value;
                return true;
            }
        }
        return false;
    }

    public ConditionInfo Dispatch(object value)
    {
        if (refreshAction != null)
        {
            refreshAction();
        }

        if (valueSetter != null)
        {
            // A null value for a bool binding toggles it: the current getter result is negated and
            // passed to the setter. For any other type a null value is ignored.
            if (typeof(T0) == typeof(bool) && value == null)
            {
                var toggled = !(bool)Convert.ChangeType(valueGetter(), typeof(bool));
                valueSetter((T0)Convert.ChangeType(toggled, typeof(T0)));
            }
            else if (value != null)
            {
                valueSetter((T0)Convert.ChangeType(value, typeof(T0)));
            }
        }
        return null;
    }
}
