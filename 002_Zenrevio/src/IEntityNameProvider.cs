/// <summary>
/// Maps a global entity id to a display name.
/// </summary>
public interface IEntityNameProvider
{
    string GetEntityName(BeldaLor.GlobalEntityId entityId);
}
