/*
 * Three camera distance settings, Near, Center and Far, coded 0 to 2.
 */
namespace Dispatch
{
    public enum ViewDistance
    {
        Near = 0,
        Center = 1,
        Far = 2
    }
}
