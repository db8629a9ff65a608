/// <summary>
/// An element known by its state index, category and name (MultiStateSwitch; CircuitSwitch forwards
/// these to its switch).
/// </summary>
public interface IIdentifiedElement
{
    int GetId();
    ElementCategory GetKind();
    string GetName();
}

/// <summary>A selector whose positions an indicator bus entry refers to by index.</summary>
public interface IIndexSelectable
{
}
