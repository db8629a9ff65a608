/// <summary>
/// Ties each unit to a shared ParentSystem. The constructor subscribes the unit's OnTick and
/// OnRefresh handlers to the context's TickRaised and RefreshRaised events. Speed reads and writes
/// the context's PrimaryValue, and Capacity reads and writes its SecondaryValue, so units sharing
/// one context also share those values. MovingUnit adds per-instance cruise and top speeds, which
/// HeavyUnit and LightUnit set in their constructors. UpdateAll runs tick then refresh for moving
/// units and flyers, but only tick for buildings.
/// </summary>
internal abstract class Unit
{
    internal uint Id;
    internal EhidClient World;
    internal ParentSystem Context;

    public abstract bool CanAct(uint id, int value);

    internal virtual int Speed {
        get {
            return Context.PrimaryValue;
        }
        set {
            Context.PrimaryValue = value;
        }
    }

    internal virtual int Capacity {
        get {
            return Context.SecondaryValue;
        }
        set {
            Context.SecondaryValue = value;
        }
    }

    internal virtual void UpdateAll()
    {
    }

    internal virtual void OnTick()
    {
    }

    internal virtual void OnRefresh()
    {
    }

    public Unit(EhidClient world, uint id, ParentSystem context)
    {
        this.World = world;
        this.Id = id;
        this.Context = context;
        // Subscribing through virtual methods means subclass overrides run when the context raises
        // its events; a null context throws here, after World and Id are already assigned.
        context.TickRaised += OnTick;
        context.RefreshRaised += OnRefresh;
    }
}

internal abstract partial class MovingUnit : Unit
{
    private int cruiseSpeed;
    private int topSpeed;

    /// <summary>
    /// Unlike Speed, these two speeds are stored per instance, so they differ between units sharing
    /// one context.
    /// </summary>
    internal int CruiseSpeed {
        get {
            return cruiseSpeed;
        }
        set {
            cruiseSpeed = value;
        }
    }

    internal int TopSpeed {
        get {
            return topSpeed;
        }
        set {
            topSpeed = value;
        }
    }

    public MovingUnit(EhidClient world, uint id, ParentSystem context)
        : base(world, id, context)
    {

    }

    /// <summary>
    /// Calls the handlers directly without raising the context events, so other units on the same
    /// context are not updated.
    /// </summary>
    internal override void UpdateAll()
    {
        OnTick();
        OnRefresh();
    }
}

internal class HeavyUnit : MovingUnit
{
    public HeavyUnit(EhidClient world, uint id, ParentSystem context)
        : base(world, id, context)
    {
        // A HeavyUnit starts with a top speed of 136000, above its cruise speed of 118000.
        TopSpeed = 136000;
        CruiseSpeed = 118000;
    }
}

internal class LightUnit : MovingUnit
{
    public LightUnit(EhidClient world, uint id, ParentSystem context)
        : base(world, id, context)
    {
        TopSpeed = 117000;
        CruiseSpeed = 108000;
    }
}

internal partial class Building : Unit
{
    public Building(EhidClient world, uint id, ParentSystem context)
        : base(world, id, context)
    {

    }

    /// <summary>
    /// OnRefresh is left out here, so a Building refreshes only when the context raises
    /// RefreshRaised.
    /// </summary>
    internal override void UpdateAll()
    {
        OnTick();
    }
}

internal partial class Flyer : Unit
{
    /// <summary>
    /// These overrides keep the base behaviour: the values still go to the shared context.
    /// </summary>
    internal override int Speed {
        get {
            return Context.PrimaryValue;
        }
        set {
            Context.PrimaryValue = value;
        }
    }

    internal override int Capacity {
        get {
            return Context.SecondaryValue;
        }
        set {
            Context.SecondaryValue = value;
        }
    }

    public Flyer(EhidClient world, uint id, ParentSystem context)
        : base(world, id, context)
    {

    }

    internal override void UpdateAll()
    {
        OnTick();
        OnRefresh();
    }
}
