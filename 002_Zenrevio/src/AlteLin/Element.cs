/*
 * Defines a tree node that registers every new instance in a shared static list and can hold child
 * elements, an optional threshold, a per-instance scale and an active layer. Subclasses override
 * the empty virtual hooks and GetBaseValue to supply behaviour. Static state includes a registry
 * object, a default scale of 0.1 and a creation lock flag. Constructors log a message when
 * CreationLockedDefault is set, but they still register the element.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace AlteLin
{
  public partial class Element
  {
    /// <summary>
    /// When true, each constructor logs an attempt-to-create message and then registers the element
    /// anyway. It is separate from the private locked flag that LockCreation sets.
    /// </summary>
    public static bool CreationLockedDefault = false;
    public string Name;
    public double? Threshold;
    public List<Element> Children;
    private List<Element> parents;
    private List<NetworkElement> annotations;
    public ValueNode ActiveLayer;
    private double scale;
    private static double defaultScale;
    public static _y3OGvNR1U5l7o9XiSlyutBMPq0D ElementRegistry;
    /// <summary>
    /// Each constructor path adds the new instance exactly once, because chained constructors end
    /// in a single body that adds it. Nothing shown removes entries.
    /// </summary>
    private static List<Element> allElements = new List<Element>();
    private static List<Element> pendingElements = new List<Element>();
    private static Dictionary<Element, ValueNode> layerByElement = new Dictionary<Element, ValueNode>();
    public static List<ValueNode> AllLayers = new List<ValueNode>();
    private static Stopwatch stopwatch = new Stopwatch();
    private static DateTime startTime = DateTime.Now;
    private static bool locked = true;
    private static List<ValueNode> layerBuffer = new List<ValueNode>();
    private static List<ValueNode> layerQueue = new List<ValueNode>();
    private static List<Element> elementBuffer = new List<Element>();
    private static List<Element> elementQueue = new List<Element>();
    private static Dictionary<ValueNode, int> layerDepths = new Dictionary<ValueNode, int>();
    private static HashSet<ValueNode> visitedLayers = new HashSet<ValueNode>();

    /// <summary>
    /// Runs before Element is first used, so DefaultScale already reads 0.1 before any instance
    /// exists.
    /// </summary>
    static Element()
    {
      Element.ElementRegistry = new _y3OGvNR1U5l7o9XiSlyutBMPq0D();
      Element.DefaultScale = 0.1;
    }

    /// <summary>
    /// The backing field starts at 0.0 for each instance, and the constructors shown do not copy
    /// DefaultScale into it.
    /// </summary>
    public virtual double Scale
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.scale;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] private set
      {
        this.scale = value;
      }
    }

    public static double DefaultScale
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Element.defaultScale;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] private set
      {
        Element.defaultScale = value;
      }
    }

    /// <summary>
    /// Duplicates in items are ignored by the set; a null items argument throws.
    /// </summary>
    private static void AddAll<T0>(HashSet<T0> set, IEnumerable<T0> items)
    {
      foreach (T0 item in items)
        set.Add(item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LockCreation()
    {
      // locked already starts true, so this call only changes anything if the flag was cleared
      // elsewhere. The constructors read CreationLockedDefault, not this flag.
      Element.Locked = true;
    }

    public Element(string name)
    {
      this.Name = name;
      // A null name concatenates as empty text, so the message still builds.
      if (CreationLockedDefault)
        Logger.Current.Log("System", "Attempt to create element " + name + " outside of initialisation", false);
      Element.allElements.Add(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Element(params Element[] children)
      : this((string) null, children)
    {
    }

    public Element(
      string name,
      params Element[] children)
    {
      this.Name = name;
      if (CreationLockedDefault)
        Logger.Current.Log("System", "Attempt to create element " + name + " outside of initialisation", false);
      Element.allElements.Add(this);
      // Children are attached in argument order after the element is registered. A null array
      // makes foreach throw.
      foreach (Element child in children)
        this.AddChild(child);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Element()
      : this((string) null)
    {
    }

    /// <summary>
    /// Subclasses that do not override this contribute 0.0, and the lifecycle hooks below likewise
    /// do nothing by default.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual double GetBaseValue()
    {
      return 0.0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnLoad()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnUpdate()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnRender()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void OnClose()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void FlushBuffers(double value)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetThreshold(double threshold)
    {
      // Threshold stays null until this is called, and each call replaces the previous value.
      this.Threshold = new double?(threshold);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void ScaleTo(double offset)
    {
      // The value goes straight to the active layer, so calling this before ActiveLayer is
      // assigned throws NullReferenceException.
      this.ActiveLayer.SetOffset(offset);
    }

    private static bool Locked
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Element.locked;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        Element.locked = value;
      }
    }
  }
}
