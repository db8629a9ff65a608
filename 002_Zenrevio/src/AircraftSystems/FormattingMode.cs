/*
 * Output layout choice: None is 0 and the default, Indented is 1.
 */
namespace AircraftSystems
{
    public enum FormattingMode
    {
        None,
        Indented
    }
}
