using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("parameters")]
public class ParameterList
{
    [XmlElement("parameter")]
    public List<ParameterItem> Parameters
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return parameters;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            parameters = value;
        }
    }

    /// <summary>
    /// Starts as an empty list, so a document with no parameter elements deserializes to an empty
    /// list rather than null; the setter still accepts null.
    /// </summary>
    private List<ParameterItem> parameters = new List<ParameterItem>();
}

/// <summary>
/// XmlSerializer creates each item through the implicit public parameterless constructor, and any
/// attribute missing from the XML leaves its property null.
/// </summary>
public class ParameterItem
{
    private string name;
    private string value;
    private string min;
    private string max;

    [XmlAttribute("name")]
    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            name = value;
        }
    }

    [XmlAttribute("value")]
    public string Value
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // The this. prefix is needed because the setter's implicit parameter is also named
            // value.
            this.value = value;
        }
    }

    [XmlAttribute("min")]
    public string Min
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return min;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            min = value;
        }
    }

    [XmlAttribute("max")]
    public string Max
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return max;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            max = value;
        }
    }
}
