/// <summary>
/// Contract reporting whether an implementer is currently active or not.
/// </summary>
public interface IEnabledState
{
    bool IsActive();
}
