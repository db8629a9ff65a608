/*
 * Represents a node in a tree of weighted values, with a minimum and a maximum and a list of
 * attached Element objects. The Children list is created on the first AddChild call. SetWeight and
 * SetOffset write the weight and maximum fields, and the read-only properties expose them. The
 * Minimum setter is internal, so only code in the same assembly can change it. Attach and Contains
 * keep track of which elements belong to the node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlteLin;

public class ValueNode
{
    /// <summary>
    /// This stays null until the first AddChild call, so code that reads it must check for null
    /// before iterating.
    /// </summary>
    public List<ValueNode> Children;
    List<Element> elements = new List<Element>();
    private double weight;
    private double maximum;
    public bool IsVisible;
    public double ZoomFactor = 1.0;
    public int Level;
    public double Bottom;
    public double Top;
    private double minimum;
    /// <summary>
    /// Returns true only for a strictly positive weight, so 0, negative values and NaN all return
    /// false.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool HasWeight()
    {
        return this.Weight>0;
    }

    public double Weight
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return this.weight; }
    }

    public double Maximum
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return this.maximum; }
    }

    public double Minimum
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return this.minimum; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal set { this.minimum = value; }
    }


    public void Refresh()
    {
    }

    public double Progress
    {
        get
        {
            return 0;
        }
    }
    public double Scale
    {
        get
        {
            return 0;
        }
    }


    public void SetWeight(double value)
    {
        weight = value;
    }

    /// <summary>
    /// Writes the maximum field, so after SetOffset(5) the Maximum property returns 5.
    /// </summary>
    public void SetOffset(double value)
    {
        maximum = value;
    }

    /// <summary>
    /// The list is created only when the first child is added, and duplicates are not checked, so
    /// adding the same child twice stores it twice.
    /// </summary>
    public void AddChild(ValueNode child)
    {
        if (Children == null)
            Children = new List<ValueNode>();

        Children.Add(child);
    }
    /// <summary>
    /// Does not check for duplicates, and Contains tests membership with Element's default equality
    /// comparison.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Attach(Element element)
    {
        elements.Add(element);
    }

    public override string ToString()
    {
        return base.ToString();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Contains(Element element)
    {
        return elements.Contains(element);
    }

    internal void Recalculate()
    {
    }

}
