/// <summary>
/// Resolves a display name for a given global entity id.
/// </summary>
public interface IEntityNameProvider
{
    string getName(BeldaLor.GlobalEntityId entityId);
}
