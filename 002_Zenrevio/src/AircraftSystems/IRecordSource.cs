/*
 * Public contract reporting a count, a ControlGroup kind and a label.
 */
namespace AircraftSystems
{
    public interface IRecordSource
    {
        int GetCount();

        ControlGroup GetKind();

        string GetLabel();
    }
}
