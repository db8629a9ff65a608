using System;
using System.Collections.Generic;
using System.Diagnostics;

public abstract class TrackedObject : object
{
  private bool isActive;

  internal bool isLoaded;

  private readonly string name;

  private readonly string category;

  private static Stopwatch stopwatch = Stopwatch.StartNew();

  private static TimeSpan lastElapsed = TimeSpan.Zero;

  protected static TimeSpan ElapsedTotal = TimeSpan.Zero;

  internal static Dictionary<object, Dictionary<string, TrackedObject>> Registry = new Dictionary<object, Dictionary<string, TrackedObject>>();

  internal static Dictionary<object, List<TrackedObject>> Bindings = new Dictionary<object, List<TrackedObject>>();

  internal static List<TrackedObject> Instances = new List<TrackedObject>();

  internal abstract void Apply();

  private object owner;

  public virtual bool IsActive
  {
    get
    {
      return isActive;
    }
    internal set
    {
      isActive = value;
    }
  }

  internal virtual string Name
  {
    get
    {
      return name;
    }
  }

  internal virtual string Category
  {
    get
    {
      return category;
    }
  }

  public TrackedObject()
  {
    // Construction may run on several threads, so each add to the shared list is serialized on the
    // list itself.
    lock (Instances)
      {
        // Every instance is appended here and nothing shown removes it, so the list keeps each
        // object alive for the process lifetime.
        Instances.Add(this);
      }
  }

  internal virtual void OnLoaded()
  {
  }

  public static IEnumerable<object> Keys
  {
    get
    {
      // Returns the live key collection, so enumerating it while the registry changes throws.
      return Registry.Keys;
    }
  }
}
