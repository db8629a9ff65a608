/// <summary>
/// Entity that exposes a numeric id, a kind and a name (MultiStateSwitch: its position; CircuitSwitch
/// forwards these to its switch).
/// </summary>
public interface INamedEntity
{
    int GetId();
    ElementCategory GetKind();
    string GetName();
}
