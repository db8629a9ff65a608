using AlteLin;
/// <summary>
/// Entity that exposes a numeric id, a kind and a name.
/// </summary>
public interface INamedEntity
{
    int GetId();
    ElementCategory GetKind();
    string GetName();
}
