/// <summary>
/// Status holder that can be reset, read, or tested for a value.
/// </summary>
public interface IStatusReporter2
{
    void Reset();
    string GetStatus();
    bool HasStatus(string status);
}
